/*
 * A WebClient whose requests time out after Timeout milliseconds, which is 3000 unless changed,
 * applied to each request it creates.
 */
using System.Net;
namespace DataServiceEventLog
{
	public class NXWebClient : WebClient
	{
		public int Timeout
		{
			get { return _timeout; }
			set { _timeout = value; }
		}

		protected override WebRequest GetWebRequest(System.Uri address)
		{
			WebRequest webRequest = base.GetWebRequest(address);
			webRequest.Timeout = Timeout;
			return webRequest;
		}

		private int _timeout = 3000;
	}
}
