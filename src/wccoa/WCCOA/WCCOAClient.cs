using System;
using System.Collections;
using System.IO;
using System.Net.Sockets;
using System.Threading;

namespace Roc.WCCOA
{
	public delegate void WCCOACallback (object sender, ArrayList args);

	public class WCCOAClient
	{
		string host;
		int dataPort;
		StreamWriter writer;
		WCCOACallback callbacks;

		public WCCOAClient (string Host, int DataPort, int XmlPort)
		{
			host = Host;
			dataPort = DataPort;
		}

		/// <summary>
		/// Must run before Connect or DpQueryConnectSingle, because it creates the writer they use.
		/// </summary>
		public void Start ()
		{
			NetworkStream stream = new TcpClient(host, dataPort).GetStream();
			StreamReader reader = new StreamReader(stream);
			writer = new StreamWriter(stream) { AutoFlush = true };
			// A background thread splits each received line on tabs and passes the fields to every
			// registered callback; it stops at end of stream or on an IOException.
			new Thread(() => {
				string line;
				try {
					while ((line = reader.ReadLine()) != null)
						callbacks?.Invoke(this, new ArrayList(line.Split('\t')));
				} catch (IOException) { }
			}).Start();
		}

		public bool Connect ()
		{
			writer.WriteLine("Connect");
			return true;
		}

		public int DpQueryConnectSingle (WCCOACallback cb, string query, bool answer)
		{
			// Callbacks accumulate in one shared delegate, so each registered callback sees every
			// incoming line, not only answers to this query.
			callbacks += cb;
			writer.WriteLine(query);
			return 1;
		}
	}

	public static class WCCOAXmlRpc
	{
		/// <summary>
		/// Writes each element on its own line, prefixed with indent.
		/// </summary>
		public static void PrintArrayList (ArrayList ar, string indent)
		{
			foreach (object item in ar)
				Console.WriteLine(indent + item);
		}
	}
}
