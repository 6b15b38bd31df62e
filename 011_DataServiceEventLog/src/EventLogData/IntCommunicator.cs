/*
 * Posts data as JSON to REST endpoints named in APIData. InsertUpdateInformation first stamps a
 * MetaStats with the public and local IP and then posts it. InsertInAppMessage posts a ContactArgs
 * unchanged. Both build the same HttpWebRequest: a POST with Basic authorization, no keep-alive,
 * no 100-continue and no chunking. Both report success as a bool, writing any exception's message
 * to the console instead of throwing.
 */
using System;
using System.Linq;
using System.Text;
using DataEvvarenMain;
using static DataServiceEventLog.DSEventLog;
using Newtonsoft.Json;
using System.Net;
using System.IO;
using DataServiceEventLog.REST;
using static DataServiceEventLog.REST.APIData;
using AldaLix;
using System.Net.NetworkInformation;
using System.Net.Sockets;

namespace DataServiceEventLog
{
	class IntCommunicator
	{
		public IntCommunicator()
		{

		}
		/// <summary>
		/// Returns the body of the public-IP server's response. On any failure it returns a fixed
		/// marker text instead of throwing, and that text is then stored as the IP.
		/// </summary>
		public static string InternetIPLocation()
		{
			try
			{
				using (var client = new NXWebClient())
				{
					return client.DownloadString(APIData.PublicIpServer);
				}
			}
			catch
			{
				return "nepoznato (catch block)";
			}
		}

		/// <summary>
		/// Returns null when no network is available. Otherwise it returns the first IPv4 address
		/// of this host's DNS entry.
		/// </summary>
		public static string GetLocalIPAddress()
		{
			if (!NetworkInterface.GetIsNetworkAvailable())
			{
				return null;
			}

			return Dns.GetHostEntry(Dns.GetHostName()).AddressList.FirstOrDefault(ip => ip.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork).ToString();
		}

		public bool InsertUpdateInformation(MetaStats item)
		{
			try
			{
				// Both lookups run before serialization so that the IPs are included in the posted
				// JSON.
				item.PublicIP = IntCommunicator.InternetIPLocation();
				item.LocalIP = IntCommunicator.GetLocalIPAddress();

				string jsonItem = JsonConvert.SerializeObject(item, Newtonsoft.Json.Formatting.Indented);
				HttpWebRequest request = null;
				request = (HttpWebRequest)HttpWebRequest.Create(APIData.InsertMetaStats);
				// The 3-second limit applies to GetRequestStream and GetResponse. A timeout
				// throws, so the method returns false.
				request.Timeout = 3000;
				request.ContentType = "application/json";
				request.Method = "POST";
				// Basic credentials are the ASCII bytes of "username:pass", Base64-encoded.
				var authString = Convert.ToBase64String(System.Text.Encoding.ASCII.GetBytes(APIData.username + ":" + APIData.pass));
				request.Headers["Authorization"] = "Basic " + authString;
				request.ProtocolVersion = HttpVersion.Version11;
				request.KeepAlive = false;
				request.ServicePoint.Expect100Continue = false;
				request.SendChunked = false;
				request.Accept = "application/json";

				using (var streamWriter = new StreamWriter(request.GetRequestStream()))
				{
					streamWriter.Write(jsonItem);
				}
				// Only the status matters. A non-success status makes GetResponse throw a
				// WebException, which becomes false.
				request.GetResponse().Dispose();

				return true;
			}
			catch (Exception ex)
			{
				Console.WriteLine(ex.Message);
				return false;
			}
		}
		public bool InsertInAppMessage(ContactArgs item)
		{
			try
			{
				string jsonItem = JsonConvert.SerializeObject(item, Newtonsoft.Json.Formatting.Indented);
				HttpWebRequest request = null;
				request = (HttpWebRequest)HttpWebRequest.Create(APIData.InsertInAppMessage);
				// The longer 20-second limit leaves time for a body that may carry a Base64
				// attachment of several megabytes.
				request.Timeout = 20000;
				request.ContentType = "application/json";
				request.Method = "POST";
				var authString = Convert.ToBase64String(System.Text.Encoding.ASCII.GetBytes(APIData.username + ":" + APIData.pass));
				request.Headers["Authorization"] = "Basic " + authString;
				request.ProtocolVersion = HttpVersion.Version11;
				request.KeepAlive = false;
				request.ServicePoint.Expect100Continue = false;
				request.SendChunked = false;
				request.Accept = "application/json";

				using (var streamWriter = new StreamWriter(request.GetRequestStream()))
				{
					streamWriter.Write(jsonItem);
				}
				request.GetResponse().Dispose();

				return true;
			}
			catch (Exception ex)
			{
				Console.WriteLine(ex.Message);
				return false;
			}
		}
	}
}
