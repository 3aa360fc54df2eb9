using TorbetixOriginal;
using Xunit;

namespace ShopInfoGetter.Tests
{
	public class StringCtrlTests
	{
		private StringCtrl sc = new StringCtrl();

		[Fact]
		public void StringIndexOfFindsTheEndAfterTheStartAndKeepsPositionsWhenMissing()
		{
			string str = "<p class=\"elCount\">該当件数 <span>1,234</span>件</p>";
			int nFrom = 0;
			int nTo = 0;
			Assert.Equal(" <span>1,234</span>", sc.StringIndexOf(str, "該当件数", "件", ref nFrom, ref nTo, true, false));
			Assert.Equal(str.IndexOf("該当件数"), nFrom);
			Assert.Equal(str.LastIndexOf("件"), nTo);
			Assert.Equal("1234", sc.DeleteTag(" <span>1,234</span>").Replace(",", "").Trim());

			nFrom = 0;
			Assert.Equal("<span>1,234</span>", sc.StringIndexOf(str, "<span>", "</span>", ref nFrom, ref nTo, false, false));

			nFrom = 3;
			nTo = 7;
			Assert.Equal("", sc.StringIndexOf(str, "<span>", "<b>", ref nFrom, ref nTo, true, false));
			Assert.Equal("", sc.StringIndexOf(str, "<b>", "</span>", ref nFrom, ref nTo, true, false));
			Assert.Equal(3, nFrom);
			Assert.Equal(7, nTo);
		}

		[Fact]
		public void StringIndexOf2ReadsTheCellAfterTheKey()
		{
			string str = "<tr><th>郵便番号</th><td>150-0001</td></tr><tr><th>住所</th><td>東京都</td></tr>";
			int nFrom = 0;
			int nTo = 0;
			Assert.Equal("東京都", sc.StringIndexOf2(str, "<th>住所", "<td>", "</td>", ref nFrom, ref nTo, true, false));
			nFrom = nTo + 1;
			Assert.Equal("", sc.StringIndexOf2(str, "<th>郵便番号", "<td>", "</td>", ref nFrom, ref nTo, true, false));
			Assert.Equal(0, sc.ConvertToInt32("abc"));
			Assert.Equal(0, sc.ConvertToInt32(null));
			Assert.Equal("", sc.ConvertToString(null));
		}
	}
}
