// Stand-in for the TimeSync library's NTPClient, which is not in the repository: one SNTP
// request over UDP port 123 to the host, with a one-second timeout, keeping the time that the
// server gives. It leaves this machine's clock alone, and a failure (no server, no network) is
// swallowed so that the program starts offline.
using System;
using System.Net.Sockets;

namespace TimeSync
{
	public class NTPClient
	{
		private string strHost;
		public DateTime dtServerTime = DateTime.MinValue;

		public NTPClient(string strHost)
		{
			this.strHost = strHost;
		}

		public void Connect(bool bUpdateSystemTime)
		{
			try
			{
				using (UdpClient udp = new UdpClient())
				{
					byte[] szData = new byte[48];
					// LI 0, version 3, mode 3 (client)
					szData[0] = 0x1B;
					udp.Client.ReceiveTimeout = 1000;
					udp.Connect(strHost, 123);
					udp.Send(szData, szData.Length);
					System.Net.IPEndPoint ep = null;
					szData = udp.Receive(ref ep);
					// Transmit timestamp: seconds and fraction since 1900-01-01 (UTC), big-endian.
					ulong nSec = ((ulong)szData[40] << 24) | ((ulong)szData[41] << 16) | ((ulong)szData[42] << 8) | szData[43];
					ulong nFrac = ((ulong)szData[44] << 24) | ((ulong)szData[45] << 16) | ((ulong)szData[46] << 8) | szData[47];
					dtServerTime = new DateTime(1900, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(nSec + nFrac / 4294967296.0).ToLocalTime();
				}
			}
			catch
			{
			}
		}
	}
}
