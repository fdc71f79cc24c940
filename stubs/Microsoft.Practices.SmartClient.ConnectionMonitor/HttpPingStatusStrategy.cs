// Stand-in for the Smart Client Software Factory Connection Monitor Application Block: only the members this code base calls.
using System;
using System.Net;

namespace Microsoft.Practices.SmartClient.ConnectionMonitor
{
    /// <summary>
    /// Probes an http(s) address with a HEAD request (5 second timeout). Any HTTP answer, even an
    /// error status, means the server is reachable; no answer (refused, timed out, name or TLS
    /// failure) means it is not.
    /// </summary>
    public class HttpPingStatusStrategy : INetworkStatusStrategy
    {
        private const int TimeoutMilliseconds = 5000;

        public bool IsNetworkAvailable(string address)
        {
            HttpWebRequest request;
            try
            {
                request = WebRequest.Create(address) as HttpWebRequest;
            }
            catch (Exception ex) when (ex is UriFormatException || ex is NotSupportedException || ex is ArgumentException)
            {
                return false;
            }
            if (request == null)
            {
                return false;
            }

            request.Method = "HEAD";
            request.Timeout = TimeoutMilliseconds;
            request.ReadWriteTimeout = TimeoutMilliseconds;
            request.AllowAutoRedirect = false;
            request.KeepAlive = false;
            try
            {
                using (request.GetResponse())
                {
                    return true;
                }
            }
            catch (WebException ex)
            {
                if (ex.Response != null)
                {
                    ex.Response.Close();
                    return true;
                }
                return false;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
