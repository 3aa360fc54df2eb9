// Stand-in for ProcessObj of the maker's TorbetixOriginal library, which is not in the
// repository: opens a path or URL with the desktop's handler. Mono's shell execute fails on a
// URL here, so the path is handed to xdg-open (Debian's xdg-utils).
using System;
using System.Diagnostics;

namespace TorbetixOriginal
{
	public class ProcessObj : IDisposable
	{
		private Process p = null;

		// nWindowStyle is a ProcessWindowStyle value (3 = Maximized); bWait waits for the handler.
		public void ProcessStart(string strPath, int nWindowStyle, bool bWait)
		{
			ProcessStartInfo psi = new ProcessStartInfo("xdg-open", "\"" + strPath.Replace("\"", "\\\"") + "\"");
			psi.UseShellExecute = false;
			psi.WindowStyle = (ProcessWindowStyle)nWindowStyle;
			p = Process.Start(psi);
			if (bWait)
			{
				p.WaitForExit();
			}
		}

		public void Dispose()
		{
			if (p != null)
			{
				p.Dispose();
				p = null;
			}
		}
	}
}
