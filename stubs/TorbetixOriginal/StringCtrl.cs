// Stand-in for StringCtrl of the maker's TorbetixOriginal library, which is not in the
// repository: the string helpers that frmMain parses every page with, written from its callers.
using System;
using System.Text.RegularExpressions;

namespace TorbetixOriginal
{
	public class StringCtrl
	{
		// strStart at or after nFrom, then strEnd after the end of strStart. b1 true gives the text
		// between the two, false the text from strStart to the end of strEnd. nFrom and nTo are set
		// to where strStart and strEnd were found; when either is missing they stay and "" is given.
		public string StringIndexOf(string str, string strStart, string strEnd, ref int nFrom, ref int nTo, bool b1, bool b2)
		{
			int nStart = str.IndexOf(strStart, Math.Max(nFrom, 0), StringComparison.Ordinal);
			if (nStart < 0)
			{
				return "";
			}
			int nEnd = str.IndexOf(strEnd, nStart + strStart.Length, StringComparison.Ordinal);
			if (nEnd < 0)
			{
				return "";
			}
			nFrom = nStart;
			nTo = nEnd;
			if (b1)
			{
				return str.Substring(nStart + strStart.Length, nEnd - nStart - strStart.Length);
			}
			return str.Substring(nStart, nEnd + strEnd.Length - nStart);
		}

		// strKey at or after nFrom, then StringIndexOf from there.
		public string StringIndexOf2(string str, string strKey, string strStart, string strEnd, ref int nFrom, ref int nTo, bool b1, bool b2)
		{
			int nKey = str.IndexOf(strKey, Math.Max(nFrom, 0), StringComparison.Ordinal);
			if (nKey < 0)
			{
				return "";
			}
			nFrom = nKey + strKey.Length;
			return StringIndexOf(str, strStart, strEnd, ref nFrom, ref nTo, b1, b2);
		}

		public string DeleteTag(string str)
		{
			return Regex.Replace(str, "<[^>]*>", "");
		}

		public int ConvertToInt32(object o)
		{
			try
			{
				return Convert.ToInt32(o);
			}
			catch
			{
				return 0;
			}
		}

		public string ConvertToString(object o)
		{
			return o == null ? "" : o.ToString();
		}
	}
}
