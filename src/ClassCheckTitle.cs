using System;

namespace 备案批量查询
{
	internal class ClassCheckTitle
	{
		/// <summary>
		/// Fetches the domain's home page and gives its title, or a status text when there is no
		/// page or no title.
		/// </summary>
		public static string CheckTitle(object sDomain)
		{
			return GetTitle(new ClassGetHtmlCode().GetHtmlCode("http://" + sDomain, ""));
		}

		internal static string GetTitle(string sHtml)
		{
			if (sHtml.Trim() == "")
				return "无法访问";
			string sTitle = ClassRegExp.GetExpString(sHtml, "<title[^>]*>(.*?)</title>").Trim();
			return sTitle == "" ? "无标题" : sTitle;
		}
	}
}
