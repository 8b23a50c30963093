/*
 * Looks up a domain's status by fetching a page for it through ClassGetHtmlCode, trying a second
 * address when the first yields only whitespace, and mapping the page text to one of several
 * result strings held in StringResources. Each helper below wraps a single fetch or string
 * operation behind object parameters that it casts back, so CheckReg must pass strings and a
 * ClassGetHtmlCode.
 */
using System;
using System.Runtime.CompilerServices;

namespace 备案批量查询
{
	internal class ClassCheckReg
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string CheckReg(object sDomain)
		{
			// One fetcher, given its user agent once, serves both requests.
			ClassGetHtmlCode classGetHtmlCode = new ClassGetHtmlCode();
			classGetHtmlCode.sUserAgent = StringResources.StringLookup.GetString(12230);
			// The domain is appended to a fixed prefix, and the third argument is the character
			// set handed to GetHtmlCode.
			string text = (string)ClassCheckReg.FetchHtml(classGetHtmlCode, ClassCheckReg.ConcatStrings(StringResources.StringLookup.GetString(12372), sDomain), StringResources.StringLookup.GetString(12484));
			if (ClassCheckReg.AreStringsEqual(ClassCheckReg.TrimText(text), ""))
			{
				// Runs only when the first page trims to empty, so a non-blank first response is
				// never replaced.
				text = (string)ClassCheckReg.FetchHtml(classGetHtmlCode, ClassCheckReg.ConcatStrings(StringResources.StringLookup.GetString(12500), sDomain), StringResources.StringLookup.GetString(12612));
			}
			if (ClassCheckReg.AreStringsEqual(ClassCheckReg.TrimText(text), ""))
			{
				// Both fetches came back blank, so a distinct result is returned before any marker
				// test.
				return StringResources.StringLookup.GetString(12628);
			}
			// Markers are tested in this order and the first match wins, so reordering changes the
			// result for pages holding more than one marker.
			if (ClassCheckReg.IndexOfText(text, StringResources.StringLookup.GetString(12636)) >= 0)
			{
				return StringResources.StringLookup.GetString(12650);
			}
			if (ClassCheckReg.IndexOfText(text, StringResources.StringLookup.GetString(12660)) >= 0)
			{
				return StringResources.StringLookup.GetString(12674);
			}
			if (ClassCheckReg.IndexOfText(text, StringResources.StringLookup.GetString(12684)) >= 0)
			{
				return StringResources.StringLookup.GetString(12696);
			}
			if (ClassCheckReg.IndexOfText(text, StringResources.StringLookup.GetString(12706)) >= 0)
			{
				return StringResources.StringLookup.GetString(12718);
			}
			// Result when the page holds none of the four markers.
			return StringResources.StringLookup.GetString(12728);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ConcatStrings(object first, object second)
		{
			// Both arguments are cast to string, so a non-string domain passed to CheckReg throws
			// InvalidCastException here.
			return string.Concat((string)first, (string)second);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object FetchHtml(object htmlCode, object url, object charSet)
		{
			return ((ClassGetHtmlCode)htmlCode).GetHtmlCode((string)url, (string)charSet);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object TrimText(object text)
		{
			return ((string)text).Trim();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool AreStringsEqual(object first, object second)
		{
			// The string operator compares by value and ordinally, so only an exactly empty
			// trimmed page counts as blank.
			return (string)first == (string)second;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int IndexOfText(object text, object value)
		{
			return ((string)text).IndexOf((string)value);
		}
	}
}
