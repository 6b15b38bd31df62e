/*
 * A WebClient whose requests get a settable timeout in milliseconds, 120000 (two minutes) by
 * default, applied in GetWebRequest to each request it creates.
 */
namespace BrinoRen
{
    using System;
    using System.Net;

    public class NXWebClient : WebClient
    {
        private int _timeout = 120000;

        public int Timeout
        {
            get
            {
                return _timeout;
            }
            set
            {
                _timeout = value;
            }
        }

        protected override WebRequest GetWebRequest(Uri address)
        {
            var result = base.GetWebRequest(address);
            result.Timeout = Timeout;
            return result;
        }
    }
}
