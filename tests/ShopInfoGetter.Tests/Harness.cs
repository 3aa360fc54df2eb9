using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using ShopInfoGetter;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ShopInfoGetter.Tests
{
	/// <summary>
	/// The stand-in shopping site on a loopback port of the tests' own, a recorder that
	/// MONO_HELP_VIEWER and xdg-open's BROWSER point at, and the trial file kept aside.
	/// </summary>
	public sealed class Site : IDisposable
	{
		public string strURL;
		public string strRecorded;
		private Process p;
		private string strTrialFile = new TrialLimit(false, false).strInfoFileName;
		private byte[] szTrialFile;

		public Site()
		{
			TcpListener l = new TcpListener(IPAddress.Loopback, 0);
			l.Start();
			int nPort = ((IPEndPoint)l.LocalEndpoint).Port;
			l.Stop();
			string strDir = AppDomain.CurrentDomain.BaseDirectory;
			while (!File.Exists(Path.Combine(strDir, "stubs/shopping-site/site.py")))
			{
				strDir = Path.GetDirectoryName(strDir);
			}
			p = Process.Start(new ProcessStartInfo("python3", "\"" + Path.Combine(strDir, "stubs/shopping-site/site.py") + "\" " + nPort) { UseShellExecute = false });
			strURL = "http://127.0.0.1:" + nPort + "/";
			for (int i = 0; i < 100; i++)
			{
				try
				{
					new WebClient().DownloadString(strURL + "category/");
					break;
				}
				catch (WebException)
				{
					Thread.Sleep(100);
				}
			}

			string strTemp = Path.Combine(Path.GetTempPath(), "ShopInfoGetter.Tests");
			Directory.CreateDirectory(strTemp);
			string strScript = Path.Combine(strTemp, "record.sh");
			strRecorded = Path.Combine(strTemp, "recorded.txt");
			File.WriteAllText(strScript, "#!/bin/sh\necho \"$1\" >> '" + strRecorded + "'\n");
			Process.Start("chmod", "+x \"" + strScript + "\"").WaitForExit();
			Environment.SetEnvironmentVariable("MONO_HELP_VIEWER", strScript);
			Environment.SetEnvironmentVariable("BROWSER", strScript);

			if (File.Exists(strTrialFile))
			{
				szTrialFile = File.ReadAllBytes(strTrialFile);
			}
		}

		public void Dispose()
		{
			p.Kill();
			File.Delete(strTrialFile);
			if (szTrialFile != null)
			{
				File.WriteAllBytes(strTrialFile, szTrialFile);
			}
		}

		// What the recorder was handed since the last call, waiting up to five seconds for it.
		public string[] Recorded(bool bWait = true)
		{
			for (int i = 0; bWait && i < 50 && !File.Exists(strRecorded); i++)
			{
				Thread.Sleep(100);
			}
			string[] strLines = File.Exists(strRecorded) ? File.ReadAllLines(strRecorded) : new string[0];
			File.Delete(strRecorded);
			return strLines;
		}

		public void FreshTrial()
		{
			File.Delete(strTrialFile);
		}
	}

	[CollectionDefinition("gui")]
	public class GuiCollection : ICollectionFixture<Site>
	{
	}

	/// <summary>
	/// Answers each modal dialog once as it appears: a message box with Yes (or OK), the
	/// registration dialog with 閉じる, unless the test hands its own answer. Records their texts.
	/// </summary>
	public sealed class Dialogs : IDisposable
	{
		public List<string> Texts = new List<string>();
		private Action<Form> answer;
		private HashSet<Form> seen = new HashSet<Form>();
		private System.Windows.Forms.Timer t = new System.Windows.Forms.Timer();

		public Dialogs(Action<Form> answer = null)
		{
			this.answer = answer ?? Default;
			t.Interval = 50;
			t.Tick += Tick;
			t.Start();
		}

		public static void Default(Form f)
		{
			f.DialogResult = f is frm_UserInfoReg ? DialogResult.Cancel : DialogResult.Yes;
		}

		private void Tick(object sender, EventArgs e)
		{
			foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
			{
				if (f.Modal && f.Visible && seen.Add(f))
				{
					FieldInfo fi = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
					Texts.Add(fi != null ? (string)fi.GetValue(f) : f.Text + ":" + string.Join(",", f.Controls.OfType<Label>().Select(l => l.Text)));
					// Answered after this tick, so that a dialog that the answer opens is answered too.
					f.BeginInvoke(answer, f);
				}
			}
		}

		public void Dispose()
		{
			t.Dispose();
		}
	}

	/// <summary>
	/// frmMain started as the program starts it (frmMain_Load in trial), pointed at the site,
	/// with its private members reached by name; tlTrial, if given, writes the trial file first.
	/// </summary>
	public sealed class Main : IDisposable
	{
		public frmMain f = new frmMain();
		public List<string> StartTexts;

		public Main(Site site, TrialLimit tlTrial = null)
		{
			site.FreshTrial();
			if (tlTrial != null)
			{
				tlTrial.UserInfoFileCreate();
			}
			Set("strYahooShoppingURL", site.strURL);
			using (Dialogs d = new Dialogs())
			{
				f.Show();
				StartTexts = d.Texts;
			}
		}

		public static object Get(object o, string strName)
		{
			Type t = o.GetType();
			while (t.GetField(strName, BindingFlags.NonPublic | BindingFlags.Instance) == null)
			{
				t = t.BaseType;
			}
			return t.GetField(strName, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
		}

		public T Get<T>(string strName)
		{
			return (T)Get(f, strName);
		}

		public void Set(string strName, object value)
		{
			f.GetType().GetField(strName, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(f, value);
		}

		public object Call(string strName, params object[] args)
		{
			return f.GetType().GetMethod(strName, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f, args);
		}

		public static int Col(string strEnum, string strName)
		{
			return (int)Enum.Parse(typeof(frmMain).GetNestedType(strEnum, BindingFlags.NonPublic), strName);
		}

		public TreeNode Node(string strText)
		{
			return Get<TreeView>("treeViewPref").Nodes.Cast<TreeNode>().SelectMany(n => new[] { n }.Concat(n.Nodes.Cast<TreeNode>())).First(n => n.Text == strText);
		}

		public void DoubleClick(TreeNode node)
		{
			Call("treeViewPref_NodeMouseDoubleClick", null, new TreeNodeMouseClickEventArgs(node, MouseButtons.Left, 2, 0, 0));
		}

		// Shows a listing in the browser tab, as typing its address there does, and queues it.
		public void Queue(string strURL)
		{
			Get<AxSHDocVw.AxWebBrowser>("axWebBrowser1").Navigate(strURL);
			Call("ControlEnable", true);
			Get<Button>("btn_SelectAdd").PerformClick();
		}

		public void Dispose()
		{
			f.Dispose();
		}
	}
}
