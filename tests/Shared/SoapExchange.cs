/*
 * Stands in for a SOAP server for one proxy call and returns the element the client sent. A
 * loopback HTTP listener is started before the client call, a background task serves exactly one
 * request, and the captured request is read only after that task finishes.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Text;
using System.Threading.Tasks;
using System.Xml.Linq;

namespace BriviRen.Tests.Shared
{
    /// <summary>
    /// Plays the SOAP server for one call of a proxy: a local HTTP listener answers with the given
    /// body, and the element the client sent in the request's body comes back.
    /// </summary>
    public static class SoapExchange
    {
        private static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/";

        public static XElement Run<TClient>(string body, Func<Binding, EndpointAddress, TClient> client, Action<TClient> call)
        {
            // Port 0 lets the OS choose a free loopback port; the probe is stopped so HttpListener
            // can claim it.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            string url = "http://localhost:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/services/";
            probe.Stop();
            var listener = new HttpListener();
            listener.Prefixes.Add(url);
            listener.Start();
            XDocument request = null;
            var server = Task.Run(() =>
            {
                // Blocks until the first request arrives; no later request is served.
                var context = listener.GetContext();
                using (var reader = new StreamReader(context.Request.InputStream))
                {
                    request = XDocument.Parse(reader.ReadToEnd());
                }
                // BasicHttpBinding uses SOAP 1.1, so the reply uses the matching envelope
                // namespace.
                var reply = Encoding.UTF8.GetBytes(
                    "<S:Envelope xmlns:S=\"http://schemas.xmlsoap.org/soap/envelope/\"><S:Body>" + body + "</S:Body></S:Envelope>");
                context.Response.ContentType = "text/xml; charset=utf-8";
                context.Response.OutputStream.Write(reply, 0, reply.Length);
                context.Response.Close();
            });
            try
            {
                call(client(new BasicHttpBinding(), new EndpointAddress(url)));
                // Waiting guarantees request is assigned, and rethrows server-task failures
                // wrapped in AggregateException.
                server.Wait();
                // Single throws unless the body holds exactly one element.
                return request.Root.Element(Soap + "Body").Elements().Single();
            }
            finally
            {
                // Runs even when the call fails, releasing the URL prefix.
                listener.Close();
            }
        }
    }
}
