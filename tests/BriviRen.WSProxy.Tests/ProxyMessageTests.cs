using System;
using System.Xml.Linq;
using BriviRen.Tests.Shared;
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

        [Fact]
        public void GetCustomerSendsTheWrappedIdAndReadsTheReturnedCustomer()
        {
            customerVO customer = null;
            var wrapper = SoapExchange.Run(
                "<ns2:getCustomerResponse xmlns:ns2=\"" + ServiceNamespace + "\"><return>" +
                "<customerCode>C0042</customerCode><firstName>Lan</firstName></return></ns2:getCustomerResponse>",
                (binding, address) => new CustomerWSClient(binding, address),
                client => customer = client.getCustomer(42));

            Assert.Equal(XName.Get("getCustomer", ServiceNamespace), wrapper.Name);
            Assert.Equal("42", wrapper.Element("id").Value);
            Assert.Equal("C0042", customer.customerCode);
            Assert.Equal("Lan", customer.firstName);
        }
    }
}
