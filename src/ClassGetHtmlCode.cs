/*
 * Fetches web pages as text, either by GET through WebClient or by POST through HttpWebRequest,
 * with headers taken from the instance's public fields. GetHtmlCode picks the path: an empty
 * sPostString means GET, and anything else is posted as the request body. Callers set the cookie,
 * referer, user-agent and post fields before calling. A failed GET yields an empty string, while a
 * failed POST yields the exception message.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using StringResources;

namespace 备案批量查询
 {
	internal class ClassGetHtmlCode
	{
		/// <summary>
		/// Cookie header value sent on both paths; GET adds the header only when this is non-empty.
		/// </summary>
		public string sPostCookies;

		/// <summary>
		/// Request body; leaving it empty makes GetHtmlCode issue a GET instead.
		/// </summary>
		public string sPostString;

		public string sReferer;

		public string sUserAgent;

		public string GetHtmlCode(string url, string charSet)
		{
			string result;
			if (sPostString == "")
			{
				result = GetHtml(url, charSet);
			}
			else
			{
				result = PostContent(url, charSet);
			}
			return result;
		}

		public string GetHtml(string url, string charSet)
		{
			// When the lowercased URL lacks a lookup string, a lookup prefix is prepended; two
			// further lookup strings are then removed throughout the URL.
			if (url.ToLower().IndexOf(StringLookup.GetString(3422)) < 0)
			{
				url = StringLookup.GetString(3440) + url;
			}
			url = url.Replace(StringLookup.GetString(3458), "");
			url = url.Replace(StringLookup.GetString(3464), "");
			WebClient webClient = null;
			string result;
			try
			{
				webClient = new WebClient();
				if (sPostCookies.ToString() != "")
				{
					webClient.Headers.Add(StringLookup.GetString(3470), sPostCookies);
				}
				// A blank or whitespace-only sUserAgent falls back to a built-in agent string from
				// the lookup table.
				if (sUserAgent.Trim() == "")
				{
					webClient.Headers.Add(StringLookup.GetString(3486), StringLookup.GetString(3510));
				}
				else
				{
					webClient.Headers.Add(StringLookup.GetString(3620), sUserAgent);
				}
				webClient.Headers.Add(StringLookup.GetString(3644), StringLookup.GetString(3660));
				webClient.Headers.Add(StringLookup.GetString(3738), sReferer);
				webClient.Credentials = CredentialCache.DefaultCredentials;
				byte[] bytes = webClient.DownloadData(url);
				// The bytes are first decoded with the system default encoding, so that a charset
				// declaration can be read from the markup when no charSet was passed.
				string text = Encoding.Default.GetString(bytes);
				try
				{
					if (charSet == null || charSet == "")
					{
						Match match = Regex.Match(text, StringLookup.GetString(3756), RegexOptions.IgnoreCase | RegexOptions.Multiline);
						// Group 2 of the lookup pattern supplies the charset name; on no match it
						// is empty, and the default-decoded text is kept.
						charSet = match.Groups[2].Value;
					}
				}
				catch
				{
				}
				// An unknown charset name makes GetEncoding throw, which the outer catch turns
				// into an empty result after releasing the client.
				if (charSet != null && charSet != "" && Encoding.GetEncoding(charSet) != Encoding.Default)
				{
					text = Encoding.GetEncoding(charSet).GetString(bytes);
				}
				webClient.Dispose();
				if (text.Length <= 0)
				{
					result = "";
				}
				else
				{
					result = text;
				}
			}
			catch
			{
				webClient?.Dispose();
				result = "";
			}
			return result;
		}

		public string PostContent(string url, string charSet)
		{
			HttpWebResponse httpWebResponse = null;
			string result;
			try
			{
				// charSet is required here: it encodes the body, completes the Content-Type value
				// and decodes the response, so a null or unknown name ends in the catch.
				byte[] bytes = Encoding.GetEncoding(charSet).GetBytes(sPostString);
				HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
				request.ContentType = StringLookup.GetString(3816) + charSet;
				request.Accept = StringLookup.GetString(3904);
				request.Headers[StringLookup.GetString(4378)] = StringLookup.GetString(4412);
				request.Headers[StringLookup.GetString(4426)] = sPostCookies;
				if (sUserAgent != "")
				{
					request.UserAgent = sUserAgent;
				}
				else
				{
					request.UserAgent = StringLookup.GetString(4442);
				}
				if (sReferer != "")
				{
					request.Referer = sReferer;
				}
				request.Method = StringLookup.GetString(4554);
				request.KeepAlive = true;
				request.AllowAutoRedirect = true;
				request.ContentLength = bytes.Length;
				Stream requestStream = request.GetRequestStream();
				requestStream.Write(bytes, 0, bytes.Length);
				requestStream.Close();
				httpWebResponse = (HttpWebResponse)request.GetResponse();
				// Only a 200 status returns the body; any other status that GetResponse does not
				// throw on gives an empty string.
				if (httpWebResponse.StatusCode != HttpStatusCode.OK)
				{
					httpWebResponse.Close();
					result = "";
				}
				else
				{
					StreamReader streamReader = new StreamReader(httpWebResponse.GetResponseStream(), Encoding.GetEncoding(charSet));
					result = streamReader.ReadToEnd();
					streamReader.Close();
					requestStream.Close();
					httpWebResponse.Close();
					streamReader.Dispose();
					requestStream.Dispose();
				}
			}
			catch (Exception ex)
			{
				httpWebResponse?.Close();
				// A failure returns the exception text, so a caller cannot tell it from page
				// content by checking for an empty result.
				result = ex.Message;
			}
			return result;
		}

		/// <summary>
		/// Encodes every byte of str in CharSet, so letters and digits are escaped too: "ab" in an
		/// ASCII-compatible charset gives the prefixed pairs "61" and "62".
		/// </summary>
		public string UrlEncode(string str, string CharSet)
		{
			StringBuilder stringBuilder = new StringBuilder();
			byte[] bytes = Encoding.GetEncoding(CharSet).GetBytes(str);
			int num = 0;
			while (num < bytes.Length)
			{
				// Each byte becomes a prefixed two-digit lowercase hex value: 0xE4 gives "e4", 0x0A
				// gives "0a".
				stringBuilder.Append(StringLookup.GetString(4566) + bytes[num].ToString("x2"));
				num++;
			}
			return stringBuilder.ToString();
		}

		public ClassGetHtmlCode()
		{
			sPostString = "";
			sReferer = "";
			// The user agent gets a lookup default, while the other fields start empty, so GET is
			// the default path.
			sUserAgent = StringLookup.GetString(4572);
			sPostCookies = "";
		}
	}
}
