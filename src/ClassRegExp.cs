/*
 * Wraps .NET Regex with case-insensitive, single-line matching, where a dot also matches newlines,
 * to pull text out of a string: one helper collects every match's full text, the other returns the
 * first match or its first capture group.
 */
using System;
using System.Collections;
using System.Text.RegularExpressions;

//正则表达式
namespace 备案批量查询
{
	internal class ClassRegExp
	{
		/*
		'=============================================================
		'取正则表达式式返回结果字串数组
		'参数：
		'sString 原始字串
		'sExpStr 正则表达式式
		'返回值：正则表达式式返回结果数组
		'=============================================================
		*/
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static ArrayList GetExpStringArray(object sString, object sExpStr)
		{
			// Both arguments are cast to string, so a non-string object throws
			// InvalidCastException.
			Regex MyRegExp = new Regex((string)sExpStr, RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.Singleline);
			MatchCollection MyMatchCollection = MyRegExp.Matches((string)sString);
			ArrayList MyRArray = new ArrayList();
			for (int I = 0; I < MyMatchCollection.Count; I++)
			{
				// Only whole-match text is kept and capture groups are ignored; no match gives an
				// empty list.
				MyRArray.Add(MyMatchCollection[I].Value);
			}
			return MyRArray;
		}
		
		
		/*
		'=============================================================
		'取正则表达式式返回结果字串
		'参数：
		'sString 原始字串
		'sExpStr 正则表达式式
		'返回值：正则表达式式返回结果
		'=============================================================
		*/
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static string GetExpString(object sString, object sExpStr)
		{
			Regex MyRegExp = new Regex((string)sExpStr, RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.Singleline);
			Match MyMather = MyRegExp.Match((string)sString);
			
			if (!MyMather.Success)
			{
				return "";
			}
			else if (MyMather.Groups.Count <= 1)
			{
				return MyMather.Value;
			}
			else
			{
				// Any capture group makes Groups.Count exceed 1, so for example pattern a(\d+) on
				// "a42" returns "42".
				return MyMather.Groups[1].Value;
			}
		}
	}
}
