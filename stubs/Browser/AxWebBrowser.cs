// Stand-in for the Internet Explorer ActiveX control (AxSHDocVw.AxWebBrowser, SHDocVw and the
// mshtml document types), Windows COM interop that cannot be had. Navigate fetches the page
// over HTTP (see WebBrowser.cs) and holds it as a document whose inputs are parsed with
// HtmlAgilityPack. It renders no page: it shows the loaded address in an editable box, and
// Enter there navigates to the address typed, in place of following the page's links and form.
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace AxSHDocVw
{
	public class AxWebBrowser : Control, ISupportInitialize
	{
		private TextBox txt_URL;
		private SHDocVw.tagREADYSTATE nReadyState = SHDocVw.tagREADYSTATE.READYSTATE_UNINITIALIZED;
		private string strLocationURL = null;
		private mshtml.HTMLDocument doc = null;
		public bool Silent = false;
		public AxHost.State OcxState = null;

		public AxWebBrowser()
		{
			txt_URL = new TextBox();
			txt_URL.Dock = DockStyle.Top;
			txt_URL.KeyDown += new KeyEventHandler(txt_URL_KeyDown);
			Controls.Add(txt_URL);
		}

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}

		public SHDocVw.tagREADYSTATE ReadyState
		{
			get { return nReadyState; }
		}

		public string LocationURL
		{
			get { return strLocationURL; }
		}

		public object Document
		{
			get { return doc; }
		}

		public void Navigate(string URL)
		{
			object obj = null;
			Navigate(URL, ref obj, ref obj, ref obj, ref obj);
		}

		public void Navigate(string URL, ref object Flags, ref object TargetFrameName, ref object PostData, ref object Headers)
		{
			nReadyState = SHDocVw.tagREADYSTATE.READYSTATE_LOADING;
			strLocationURL = URL;
			txt_URL.Text = URL;
			doc = new mshtml.HTMLDocument(WebPage.Load(URL));
			nReadyState = SHDocVw.tagREADYSTATE.READYSTATE_COMPLETE;
		}

		private void txt_URL_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter)
			{
				Navigate(txt_URL.Text.Trim());
			}
		}
	}
}

namespace SHDocVw
{
	public enum tagREADYSTATE
	{
		READYSTATE_UNINITIALIZED = 0,
		READYSTATE_LOADING = 1,
		READYSTATE_COMPLETE = 4,
	}
}

namespace mshtml
{
	public class HTMLDocument
	{
		private HtmlAgilityPack.HtmlDocument hd;
		public HTMLBody body;

		public HTMLDocument(HtmlAgilityPack.HtmlNode node)
		{
			hd = node.OwnerDocument;
			body = new HTMLBody();
			body.innerHTML = node.InnerHtml;
		}

		public List<HTMLInputElement> getElementsByTagName(string v)
		{
			List<HTMLInputElement> list = new List<HTMLInputElement>();
			foreach (HtmlAgilityPack.HtmlNode node in hd.DocumentNode.Descendants(v))
			{
				HTMLInputElement inp = new HTMLInputElement();
				inp.name = node.GetAttributeValue("name", "");
				inp.value = HtmlAgilityPack.HtmlEntity.DeEntitize(node.GetAttributeValue("value", ""));
				inp.@checked = node.Attributes["checked"] != null;
				list.Add(inp);
			}
			return list;
		}
	}

	public class HTMLBody
	{
		public string innerHTML;
	}

	public class HTMLInputElement
	{
		public string name;
		public string value;
		public bool @checked;
	}
}
