using System;
using System.Security.Cryptography;
using System.Text;

namespace 备案批量查询
{
	internal class stockClass
	{
		/// <summary>
		/// True when the text holds a character that would break the sign-in request's query
		/// string it is put into.
		/// </summary>
		public bool validate(string text)
		{
			return text.IndexOfAny("&=?#%+/\\'\"<> \t\r\n".ToCharArray()) >= 0;
		}

		/// <summary>
		/// The text's MD5 digest as lowercase hex.
		/// </summary>
		public string MD5(string text)
		{
			using (MD5 md5 = System.Security.Cryptography.MD5.Create())
			{
				return BitConverter.ToString(md5.ComputeHash(Encoding.UTF8.GetBytes(text))).Replace("-", "").ToLower();
			}
		}
	}
}
