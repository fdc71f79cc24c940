/*
 * Runs real service calls, taken from the program's service container and transform managers,
 * against an HttpListener on a free local port that answers as the SOAP server. The constructor
 * points the terminal's server URL at that port and starts Serve on a background task. Serve
 * records each request's operation element and answers with the text a test registered under the
 * operation name. Tests read what was sent through Requests and check both the parsed reply and
 * the XML the proxies produced. Dispose cancels the loop, closes the listener and resets the
 * terminal settings.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Xml.Linq;
using BriviRen.Framework;
using BriviRen.Procurement.Infrastructure.VO.PurchasingPlanning;
using BriviRen.Services.MasterDataServices;
using BriviRen.Services.PurchaseServices;
using BriviRen.ServicesInterface.MDITab;
using BriviRen.Transformer;
using BriviRen.Transformer.Procurement.Manager;
using BriviRen.WSProxy.WcfPurchaseService;
using Xunit;

namespace BriviRen.Procurement.Tests
{
    /// <summary>
    /// The purchase plans and the schedulers' settings go to the server through the services as
    /// the program resolves them (App.config maps the services and their proxies, the terminal's
    /// server URL replaces the endpoints' "https:/"); a local HTTP listener plays the SOAP server.
    /// </summary>
    public class ServerCallTests : IDisposable
    {
        /// <summary>
        /// Operation elements are matched in this namespace by Requests, and replies wrap their
        /// content in it.
        /// </summary>
        private const string ServiceNamespace = "http://webservices.rms.briviren.ralvoria.com/";
        private static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/";

        private readonly HttpListener listener = new HttpListener();
        /// <summary>
        /// Serve adds to requests and reads replies under a lock on requests. Tests register their
        /// replies before making the call that needs them.
        /// </summary>
        private readonly List<XElement> requests = new List<XElement>();
        private readonly Dictionary<string, string> replies = new Dictionary<string, string>();
        private readonly CancellationTokenSource stop = new CancellationTokenSource();
        private readonly Task server;

        public ServerCallTests()
        {
            // Binding to port 0 makes the system pick a free port; the probe is stopped at once so
            // the HttpListener can take it.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();

            // Reset first clears settings left by earlier tests, then the server URL is set before
            // any service in a test is resolved.
            Config.GetInstance.Reset();
            ((Config.TerminalInfo)Config.GetInstance.Terminal).ServerURL = "http://localhost:" + port;
            // HttpListener prefixes must end in a slash, and only paths under /services/ are
            // answered.
            listener.Prefixes.Add("http://localhost:" + port + "/services/");
            listener.Start();
            server = Task.Run(() => Serve());
        }

        public void Dispose()
        {
            // Cancelling alone does not wake Serve from a blocked GetContext. Closing the listener
            // makes GetContext throw, which ends the loop.
            stop.Cancel();
            listener.Close();
            Config.GetInstance.Reset();
        }

        /// <summary>
        /// Answers every call with the body registered under its operation name and keeps the
        /// request's wrapper element.
        /// </summary>
        private void Serve()
        {
            while (!stop.IsCancellationRequested)
            {
                HttpListenerContext context;
                try
                {
                    // Any exception here, including the one raised when Dispose closes the
                    // listener, makes Serve return.
                    context = listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                XElement wrapper;
                using (var reader = new StreamReader(context.Request.InputStream))
                {
                    // The SOAP body must hold exactly one element, the operation wrapper, or
                    // Single throws and the Serve task ends.
                    wrapper = XDocument.Parse(reader.ReadToEnd()).Root.Element(Soap + "Body").Elements().Single();
                }
                string body;
                lock (requests)
                {
                    requests.Add(wrapper);
                    // With no reply registered, body stays null. Concatenating null adds nothing,
                    // so the response element is empty, which is enough for calls such as
                    // updatePoPlanning whose results go unchecked.
                    replies.TryGetValue(wrapper.Name.LocalName, out body);
                }
                // The response element is the operation name plus "Response", in the service
                // namespace, matching the request it answers.
                var reply = Encoding.UTF8.GetBytes(
                    "<S:Envelope xmlns:S=\"http://schemas.xmlsoap.org/soap/envelope/\"><S:Body><ns2:" + wrapper.Name.LocalName
                    + "Response xmlns:ns2=\"" + ServiceNamespace + "\">" + body + "</ns2:" + wrapper.Name.LocalName + "Response></S:Body></S:Envelope>");
                context.Response.ContentType = "text/xml; charset=utf-8";
                context.Response.OutputStream.Write(reply, 0, reply.Length);
                // Closing the response sends it to the client waiting on the call.
                context.Response.Close();
            }
        }

        /// <summary>
        /// Filters the recorded wrappers by operation name in the service namespace, under the same
        /// lock Serve uses, and copies them to an array.
        /// </summary>
        private XElement[] Requests(string operation)
        {
            lock (requests)
            {
                return requests.Where(x => x.Name == XName.Get(operation, ServiceNamespace)).ToArray();
            }
        }

        [Fact]
        public void ThePlanningListCountsAndSearchesThePlansOnTheServer()
        {
            // PagingFunction gets a page size of 20 and the names of the search and count methods
            // it calls on IPurchaseService. LoadData is expected to call both and raise Change
            // with the page it found.
            replies["countPoPlanning"] = "<return>1</return>";
            replies["searchPoPlanning"] = "<return><poPlanningId>7</poPlanningId><poPlanningNumber>PP0007</poPlanningNumber></return>";
            poPlanningVO[] page = null;

            // The list screen pages through the purchase service by these method names.
            var paging = new PagingFunction<poPlanningVO, IPurchaseService, poPlanningSCO>(20, "searchPoPlanning", "countPoPlanning");
            paging.Change += list => page = list as poPlanningVO[];
            paging.LoadData(new poPlanningSCO { poPlanningNumber = new searchTextVO { eq = "PP0007" } });

            Assert.Equal("PP0007", page.Single().poPlanningNumber);
            Assert.Equal(7, page.Single().poPlanningId);
            var search = Requests("searchPoPlanning").Single().Element("searchCriteria");
            Assert.Equal("PP0007", search.Element("poPlanningNumber").Element("eq").Value);
            // The criteria sent are expected to carry deleteFlag false, page 1, and the page size
            // 20 as maxResult.
            Assert.Equal("false", search.Element("deleteFlag").Value);
            Assert.Equal("1", search.Element("currentPage").Value);
            Assert.Equal("20", search.Element("maxResult").Value);
            Assert.NotEmpty(Requests("countPoPlanning"));
            // One counted record at 20 per page gives a single page, numbered 1.
            Assert.Equal(new[] { 1 }, paging.PageList.ToArray());
        }

        [Fact]
        public void ASavedPlanGoesToTheServerWithItsLines()
        {
            var plan = new PPItemVO
            {
                poPlanningId = 7,
                poPlanningNumber = "PP0007",
                plannerCode = "ST01",
                details = new List<PPItemDetailVO> { new PPItemDetailVO { sku = "S1", orderedQty = 12 } }
            };
            // Taken from the container so that the service mapping and endpoint configured for the
            // program are the ones used.
            IPurchaseService service = CALDAVIOUnityContainer.Current.GetInstance<IPurchaseService>();

            // What the planning screen's Save sends.
            service.updatePoPlanning(PPTransformManagerExt.TransformBackPP(ObjectTransformManager<GenericTransformManager>.Instance, plan));

            // The plan goes out as PoPlanningVO with its lines as poPlanningDetailVOs elements.
            // orderedQty is parsed so that 12 matches however the decimal is written.
            var sent = Requests("updatePoPlanning").Single().Element("PoPlanningVO");
            Assert.Equal("PP0007", sent.Element("poPlanningNumber").Value);
            Assert.Equal("ST01", sent.Element("plannerCode").Value);
            Assert.Equal("S1", sent.Element("poPlanningDetailVOs").Element("sku").Value);
            Assert.Equal(12, decimal.Parse(sent.Element("poPlanningDetailVOs").Element("orderedQty").Value));
        }

        [Fact]
        public void TheReceiveDialogGetsTheLinesOfTheOrdersTheServerFinds()
        {
            // Three orders come back, and the second, PO2, has no lines.
            replies["searchPurchaseOrder"] = "<return><orderNumber>PO1</orderNumber><purchaseOrderDetailVOs><sku>S1</sku></purchaseOrderDetailVOs>"
                + "<purchaseOrderDetailVOs><sku>S2</sku></purchaseOrderDetailVOs></return><return><orderNumber>PO2</orderNumber></return>"
                + "<return><orderNumber>PO3</orderNumber><purchaseOrderDetailVOs><sku>S3</sku></purchaseOrderDetailVOs></return>";
            IPurchaseService service = CALDAVIOUnityContainer.Current.GetInstance<IPurchaseService>();
            var search = new purchaseOrderSCO { poNumber = new searchTextVO { like = "PO" } };

            // What the receive dialog loads and pages by.
            Assert.Equal(new[] { "S1", "S2", "S3" }, service.searchPurchaseOrderItem(search).Select(x => x.sku));
            // searchPurchaseOrderItem flattens the lines of the orders found, with PO2 adding
            // none, and the count is expected to be those 3 lines. Every searchPurchaseOrder call
            // made must carry the like filter.
            Assert.Equal(3, service.countPurchaseOrderItem(search));
            Assert.All(Requests("searchPurchaseOrder"), x => Assert.Equal("PO", x.Element("searchCriteria").Element("poNumber").Element("like").Value));
        }

        [Fact]
        public void AnItemLookedUpWithoutACounterIsAskedOfTheServer()
        {
            replies["getDetailItem"] = "<return><sku>S1</sku><upc>8930001</upc></return>";
            IPurchaseService service = CALDAVIOUnityContainer.Current.GetInstance<IPurchaseService>();

            // What the purchase request screen asks when no counter is chosen yet.
            var item = service.getDetailItem(new string[] { "S1", null });

            // The second element of the lookup, the counter, is null, so only the SKU is expected
            // as arg0.
            Assert.Equal("8930001", item.upc);
            Assert.Equal("S1", Requests("getDetailItem").Single().Element("arg0").Value);
        }

        [Fact]
        public void ASchedulerReadsItsSettingsAndAppliesNewOnesOnTheServer()
        {
            replies["getSchedulerConfig"] = "<return><configKey>scheduler_stock_check_time</configKey><runable>true</runable>"
                + "<runningTimeVOs><day>2</day><hour>6</hour><minute>30</minute></runningTimeVOs></return>";
            // This service is built directly rather than taken from the container.
            var service = new CALDAVIOMasterDataService();

            // What the stock scheduler dialog loads, then what its Apply sends.
            var stored = service.GetSchedulerConfig("scheduler_stock_check_time");
            // The loaded settings are changed and sent back. The update is expected to carry
            // runable false and keep the running time from the reply, including day 2.
            stored.runable = false;
            service.UpdateSchedulerConfig(stored);

            Assert.Equal("scheduler_stock_check_time", Requests("getSchedulerConfig").Single().Element("arg0").Value);
            Assert.Equal("30", stored.runningTimeVOs.Single().minute);
            var sent = Requests("updateSchedulerConfig").Single().Element("arg0");
            Assert.Equal("false", sent.Element("runable").Value);
            Assert.Equal("2", sent.Element("runningTimeVOs").Element("day").Value);
        }
    }
}
