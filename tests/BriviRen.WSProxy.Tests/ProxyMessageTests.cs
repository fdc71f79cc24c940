using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using System.Text;
using System.Threading.Tasks;
using System.Xml.Linq;
using BriviRen.WSProxy.WcfCustomerService;
using Xunit;

namespace BriviRen.WSProxy.Tests
{
    /// <summary>
    /// Runs a proxy against a local HTTP listener that plays the SOAP server: the request the
    /// client sends and the response it reads must have the element names that the contract's
    /// attributes give.
    /// </summary>
    public class ProxyMessageTests
    {
        private const string ServiceNamespace = "http://webservices.rms.briviren.ralvoria.com/";
        private static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/";

        private static int FreePort()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        /// <summary>
        /// Answers one SOAP call with the given body and hands back the request
        /// envelope.
        /// </summary>
        private static XDocument Exchange(string body, Action<CustomerWSClient> call)
        {
            string url = "http://localhost:" + FreePort() + "/services/CustomerWS/";
            var listener = new HttpListener();
            listener.Prefixes.Add(url);
            listener.Start();
            XDocument request = null;
            var server = Task.Run(() =>
            {
                var context = listener.GetContext();
                using (var reader = new StreamReader(context.Request.InputStream))
                {
                    request = XDocument.Parse(reader.ReadToEnd());
                }
                var reply = Encoding.UTF8.GetBytes(
                    "<S:Envelope xmlns:S=\"http://schemas.xmlsoap.org/soap/envelope/\"><S:Body>" + body + "</S:Body></S:Envelope>");
                context.Response.ContentType = "text/xml; charset=utf-8";
                context.Response.OutputStream.Write(reply, 0, reply.Length);
                context.Response.Close();
            });
            try
            {
                call(new CustomerWSClient(new BasicHttpBinding(), new EndpointAddress(url)));
                server.Wait();
                return request;
            }
            finally
            {
                listener.Close();
            }
        }

        [Fact]
        public void GetCustomerSendsTheWrappedIdAndReadsTheReturnedCustomer()
        {
            customerVO customer = null;
            var request = Exchange(
                "<ns2:getCustomerResponse xmlns:ns2=\"" + ServiceNamespace + "\"><return>" +
                "<customerCode>C0042</customerCode><firstName>Lan</firstName></return></ns2:getCustomerResponse>",
                client => customer = client.getCustomer(42));

            var wrapper = request.Root.Element(Soap + "Body").Elements().Single();
            Assert.Equal(XName.Get("getCustomer", ServiceNamespace), wrapper.Name);
            Assert.Equal("42", wrapper.Element("id").Value);
            Assert.Equal("C0042", customer.customerCode);
            Assert.Equal("Lan", customer.firstName);
        }
    }
}
