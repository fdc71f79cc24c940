using System;
using System.IO;
using System.Xml.Serialization;
using MivoLix.Views.Sale.Objects;
using MivoLix.Views.Sale.SaleOrder;
using Xunit;

namespace BriviRen.Shell.Tests
{
    /// <summary>
    /// Sale and return orders: the order files that ship beside the program, in the layouts the
    /// order screens read them with.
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

        /// <summary>
        /// The order list and the order screens read SavedSaleOrder.xml, the return screens
        /// ReturnSaleOrder.xml; a return order whose type the serializer refuses (a member hiding
        /// another of the same name) fails here as it would on the screen.
        /// </summary>
        [Fact]
        public void TheShippedOrderFilesLoadEmptyIntoTheTypesTheScreensRead()
        {
            string folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "XmlData");

            Assert.Empty(Read<XmlSaleOrder>(Path.Combine(folder, "SavedSaleOrder", "SavedSaleOrder.xml")).SaleOrderList);
            Assert.Empty(Read<ReturnSaleOrderXml>(Path.Combine(folder, "ReturnSaleOrder.xml")).ListReturnSaleOrder);
        }
    }
}
