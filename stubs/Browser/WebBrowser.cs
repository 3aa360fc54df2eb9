// Stand-in for System.Windows.Forms.WebBrowser, which Mono ships with no engine here (it stays
// Uninitialized with no Document). Same full name, so frmMain compiles against this one
// (warning CS0436). Navigate fetches the address over HTTP and holds the page's body; a page
// that fails to load gives an empty body. It shows nothing.
using System.IO;
using System.Net;
using System.Text;

namespace System.Windows.Forms
{
	public enum WebBrowserReadyState
	{
		Uninitialized = 0,
		Loading = 1,
		Complete = 4,
	}

	public class WebBrowser : Control
	{
		private WebBrowserReadyState nReadyState = WebBrowserReadyState.Uninitialized;
		private HtmlDocument doc = null;

		public WebBrowserReadyState ReadyState
		{
			get { return nReadyState; }
		}

		public HtmlDocument Document
		{
			get { return doc; }
		}

		public void Navigate(string strURL)
		{
			nReadyState = WebBrowserReadyState.Loading;
			doc = new HtmlDocument(WebPage.Load(strURL).OuterHtml);
			nReadyState = WebBrowserReadyState.Complete;
		}
	}

	public class HtmlDocument
	{
		private HtmlElement body;

		public HtmlDocument(string strBodyHtml)
		{
			body = new HtmlElement(strBodyHtml);
		}

		public HtmlElement Body
		{
			get { return body; }
		}
	}

	public class HtmlElement
	{
		private string strOuterHtml;

		public HtmlElement(string strOuterHtml)
		{
			this.strOuterHtml = strOuterHtml;
		}

		public string OuterHtml
		{
			get { return strOuterHtml; }
		}
	}

	// Fetches a page, decodes it by the response's charset (UTF-8 when none is given) and gives
	// its body (the whole page when it has none).
	internal static class WebPage
	{
		public static HtmlAgilityPack.HtmlNode Load(string strURL)
		{
			HtmlAgilityPack.HtmlDocument hd = new HtmlAgilityPack.HtmlDocument();
			string strHTML = "";
			try
			{
				HttpWebRequest req = (HttpWebRequest)WebRequest.Create(strURL);
				req.Timeout = 30000;
				using (HttpWebResponse res = (HttpWebResponse)req.GetResponse())
				{
					Encoding enc = Encoding.UTF8;
					try
					{
						enc = Encoding.GetEncoding(res.CharacterSet);
					}
					catch
					{
					}
					using (StreamReader sr = new StreamReader(res.GetResponseStream(), enc))
					{
						strHTML = sr.ReadToEnd();
					}
				}
			}
			catch
			{
			}
			hd.LoadHtml(strHTML);
			return hd.DocumentNode.SelectSingleNode("//body") ?? hd.DocumentNode;
		}
	}
}
