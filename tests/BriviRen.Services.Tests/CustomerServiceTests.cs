/*
 * Checks that the customer duplicate check throws when its SOAP call gets no reply, rather than
 * returning a result. A loopback listener is set as the terminal's server URL; it takes one
 * request and then resets the connection.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using BriviRen.Framework;
using BriviRen.Services.CustomerServices;
using BriviRen.WSProxy.WcfCustomerService;
using Xunit;

namespace BriviRen.Services.Tests
{
    /// <summary>
    /// The customer service over its SOAP proxy, against a local server.
    /// </summary>
    public class CustomerServiceTests
    {
        [Fact]
        public void AFailedDuplicateCheckIsNotReadAsNoDuplicates()
        {
            // Port 0 lets the system pick a free port, which is read back from LocalEndpoint to
            // build the URL.
            var server = new TcpListener(IPAddress.Loopback, 0);
            server.Start();
            Config.GetInstance.Reset();
            ((Config.TerminalInfo)Config.GetInstance.Terminal).ServerURL = "http://localhost:" + ((IPEndPoint)server.LocalEndpoint).Port;
            // The server takes the request and drops the connection without a reply.
            var drop = Task.Run(() =>
            {
                using (var client = server.AcceptTcpClient())
                {
                    client.GetStream().Read(new byte[1024], 0, 1024);
                    // Linger with a zero timeout makes the dispose reset the connection instead of
                    // closing it normally.
                    client.LingerState = new LingerOption(true, 0);
                }
            });
            try
            {
                var service = new CALDAVIOCustomerService();

                Assert.ThrowsAny<Exception>(() => service.checkDuplicatedCustomer(new[] { "tel2" }, new customerVO { tel2 = "0901234567" }));
            }
            finally
            {
                // The wait is bounded so a listener that never got a connection cannot hang the
                // test, and Reset clears the server URL set above.
                drop.Wait(5000);
                server.Stop();
                Config.GetInstance.Reset();
            }
        }
    }
}
