/*
 * Connects a WCCOA client to an XML service and a data service, then subscribes to a query over
 * every datapoint's online value and source time. Each callback prints its rows and feeds
 * Statistics, which shares a static counter and start time to report callbacks per second.
 */
using System;
using System.Collections;
using System.Threading;
using Roc.WCCOA;

namespace WCCOAClientExample2
{
	class MainClass
	{	
		public static Roc.WCCOA.WCCOAClient client;
		static int counter = 0;
		static DateTime tStart;
		static WCCOACallback b;
		public static void Main (string[] args)
		{
			string xml_srvcIpName;
			string data_srvcIpName;
			
			System.Net.NetworkCredential mycred = new System.Net.NetworkCredential("root", "");
			
			xml_srvcIpName = "localhost";
			data_srvcIpName = "localhost";

			// With three or more arguments, the first two are the XML and data hosts, the third is
			// the user name, and an optional fourth is the password, which is empty when absent.
			if (args.Length >= 3) {
				xml_srvcIpName = args[0];
				data_srvcIpName = args[1];
				mycred = new System.Net.NetworkCredential(args[2], args.Length == 3?"":args[3]);						
			}
			
			int xml_port = 8091;
			int data_port = 8092;
			
			client = new Roc.WCCOA.WCCOAClient(data_srvcIpName, data_port, xml_port);

			client.Start();

			client.Connect();

			Thread.Sleep(1000);
			client.DpQueryConnectSingle(
				(object sender, ArrayList ar) => { WCCOAXmlRpc.PrintArrayList(ar, " "); Statistics(); },
				"SELECT '_online.._value', '_online.._stime' FROM '*.**'",
				false);
		}

		public static void Statistics()
		{
			// A static DateTime defaults to MinValue, so the first callback starts the timing
			// window.
			if (tStart == DateTime.MinValue)
				tStart = DateTime.Now;

			counter++;

			if (DateTime.Now.Subtract(tStart).TotalSeconds >= 5)
			{
				// Dividing by milliseconds and multiplying by 1000 gives callbacks per second: 50
				// callbacks over 5000 ms prints 10.
				Console.WriteLine(counter / DateTime.Now.Subtract(tStart).TotalMilliseconds * 1000.0);
				tStart = DateTime.Now;
				counter = 0;
			}
		}
	}
}
