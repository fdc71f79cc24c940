using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Caliburn.Micro;
using BriviRen.Common.PoS;

namespace MivoLix.Views.Sale.SaleOrder
{
    /// <summary>
    /// One sale order as the order screens keep it in the saved order file (XmlSaleOrder), and
    /// the base of a returned order (ReturnSaleOrderVO), which adds the return figures below.
    /// </summary>
    public class OrderInfo : PropertyChangedBase
    {
        /// <summary>
        /// For the XML serializer.
        /// </summary>
        public OrderInfo()
        {
            Items = new List<ItemWrapper>();
        }

        public OrderInfo(decimal p_subtotal, decimal p_quantity, string p_customerCode)
            : this()
        {
            Subtotal = p_subtotal;
            TotalQuantity = p_quantity;
            CustomerCode = p_customerCode;
        }

        public string OrderNumber { get; set; }
        public DateTime CreatedDate { get; set; }
        public DateTime DeliveryDate { get; set; }
        public DateTime? CancelDate { get; set; }

        public string CustomerCode { get; set; }
        public string CustomerName { get; set; }
        public string SalesmanCode { get; set; }
        public string SalesmanName { get; set; }

        public string Status { get; set; }
        public string ShippingMethod { get; set; }
        public string PaymentTerm { get; set; }
        public string PaymentBy { get; set; }
        public string Description { get; set; }

        public List<ItemWrapper> Items { get; set; }
        public decimal TotalQuantity { get; set; }
        public decimal Subtotal { get; set; }
        public decimal BillDiscount { get; set; }
        public decimal VAT { get; set; }
        public decimal TransportFee { get; set; }
        public decimal OtherFee { get; set; }
        public decimal Total { get; set; }

        // Figures of a returned order (set through ReturnSaleOrderVO).
        public string ReceiptNo { get; set; }
        public string InventoryCode { get; set; }
        public string InventoryName { get; set; }
        public decimal CurrentDebt { get; set; }
        /// <summary>
        /// Left to ReturnSaleOrderVO.Deadline, which hides it with an element of its own: the
        /// serializer refuses a hiding member whose element differs from the hidden one.
        /// </summary>
        [XmlIgnore]
        public DateTime? Deadline { get; set; }
        public decimal ClaimAmount { get; set; }
        public decimal PromptPaymentAmount { get; set; }
        public decimal Tax { get; set; }
        public decimal TotalPaymentAmount { get; set; }
        public decimal RemainingAmount { get; set; }
    }
}
