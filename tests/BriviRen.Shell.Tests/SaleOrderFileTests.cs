using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using BriviRen.Common.PoS;
using MivoLix.Views.Sale.Objects;
using MivoLix.Views.Sale.SaleOrder;
using Xunit;

namespace BriviRen.Shell.Tests
{
    /// <summary>
    /// Sale and return orders: the order files that ship beside the program, in the layouts the
    /// order screens read and write them with.
    /// </summary>
    public class SaleOrderFileTests
    {
        private static T Read<T>(string p_strPath)
        {
            using (var file = File.OpenRead(p_strPath))
            {
                return (T)new XmlSerializer(typeof(T)).Deserialize(file);
            }
        }

        private static T RoundTrip<T>(T p_Value)
        {
            var serializer = new XmlSerializer(typeof(T));
            using (var stream = new MemoryStream())
            {
                serializer.Serialize(stream, p_Value);
                stream.Position = 0;
                return (T)serializer.Deserialize(stream);
            }
        }

        [Fact]
        public void TheShippedOrderFileStartsEmptyAndKeepsASavedOrderWithItsLines()
        {
            var orders = Read<XmlSaleOrder>(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "XmlData", "SavedSaleOrder", "SavedSaleOrder.xml"));
            Assert.Empty(orders.SaleOrderList);

            var order = new OrderInfo(250000, 2, "C001") { OrderNumber = "SO0000000001", CustomerName = "Ann Tran" };
            order.Items.Add(new ItemWrapper { SKU = "A", LotNo = "L1", Quantity = 2 });
            orders.SaleOrderList = new[] { order };

            OrderInfo saved = RoundTrip(orders).SaleOrderList[0];
            Assert.Equal("SO0000000001", saved.OrderNumber);
            Assert.Equal("C001", saved.CustomerCode);
            Assert.Equal(250000m, saved.Subtotal);
            Assert.Equal("L1", saved.Items[0].LotNo);
            Assert.Equal(2m, saved.Items[0].Quantity);
        }

        [Fact]
        public void AReturnWithItsDeadlineAndAmountsGoesIntoTheShippedReturnFileAndComesBack()
        {
            var returns = Read<ReturnSaleOrderXml>(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "XmlData", "ReturnSaleOrder.xml"));
            Assert.Empty(returns.ListReturnSaleOrder);

            var returned = new ReturnSaleOrderVO { ReceiptNo = "RS00000000001", OrderNumber = "SO0000000001", Deadline = new DateTime(2026, 3, 15) };
            returned.ClaimAmount = 20000;
            returned.Items = new List<ItemWrapper> { new ItemWrapper { SKU = "A" } };
            returns.ListReturnSaleOrder.Add(returned);

            ReturnSaleOrderVO saved = RoundTrip(returns).ListReturnSaleOrder[0];
            Assert.Equal("RS00000000001", saved.ReceiptNo);
            Assert.Equal(new DateTime(2026, 3, 15), saved.Deadline);
            Assert.Equal(20000m, saved.ClaimAmount);
            Assert.Equal("A", saved.Items[0].SKU);
        }
    }
}
