using System.Xml;
using BriviRen.ServicesInterface.MDITab;
using MivoLix.Views.Common;

namespace MivoLix.Views.Sale.SaleOrder
{
    /// <summary>
    /// The saved sale order list. The view loads the orders of
    /// XmlData/SavedSaleOrder/SavedSaleOrder.xml (written by AddSaleOrderModel.SaveSaleOrder)
    /// into its grid, one SaleOrder element a row; this model narrows the grid to a customer and
    /// opens the selected order for editing, or a new order.
    /// </summary>
    internal class ListSaleOrderModel : MDITabViewBase
    {
        private ListSaleOrder m_View;

        public string CustomerCode { get; set; }

        public string CustomerName { get; set; }

        /// <summary>
        /// The SaleOrder element of the selected row.
        /// </summary>
        public XmlElement SelectedOrder { get; set; }

        public void Loaded(object obj)
        {
            m_View = obj as ListSaleOrder;
        }

        /// <summary>
        /// Keeps the rows whose customer code and name contain the typed texts, ignoring case; an
        /// empty box matches every row.
        /// </summary>
        public void Search()
        {
            if (m_View == null)
            {
                return;
            }
            m_View.gird.Items.Filter = row =>
            {
                XmlElement order = row as XmlElement;
                return order != null
                    && StringHelper.ContainsText(order["CustomerCode"]?.InnerText, CustomerCode)
                    && StringHelper.ContainsText(order["CustomerName"]?.InnerText, CustomerName);
            };
        }

        public void EditOrder()
        {
            if (SelectedOrder != null && SelectedOrder["OrderNumber"] != null)
            {
                MainView.Open_EditSaleOrder(SelectedOrder["OrderNumber"].InnerText);
            }
        }

        public void AddOrder()
        {
            MainView.Open_AddSaleOrder();
        }
    }
}
