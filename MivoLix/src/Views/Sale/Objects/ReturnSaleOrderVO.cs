/*
 * Defines the data for returning a sale order. ReturnSaleOrderVO re-declares receipt, inventory
 * and money properties of OrderInfo with XML element names, and ReturnSaleOrderXml groups a
 * customer code with a list of such orders. Each re-declared property stores its value in a field
 * of this class, then raises the inherited change notification on set. The members hide the base
 * ones with new rather than override them, so code that reaches an instance through an OrderInfo
 * reference reads and writes the base members, not these.
 */
using System;
using System.Xml.Serialization;
using MivoLix.Views.Sale.SaleOrder;

// ReSharper disable once CheckNamespace
namespace MivoLix.Views.Sale.Objects
{
    #region Return Point of Sale
    public class ReturnSaleOrderVO : OrderInfo
    {
        /// <summary>
        /// Setting this raises a notification under the name ReceiptNo, the same name the base
        /// member carries, so bindings by that name pick up the change.
        /// </summary>
        [XmlElement("ReceiptNo")]
        public new string ReceiptNo
        {
            get { return receiptNo; }
            set
            {
                receiptNo = value;
                NotifyOfPropertyChange(() => ReceiptNo);
            }
        }

        [XmlElement("InventoryCode")]
        public new string InventoryCode
        {
            get { return inventoryCode; }
            set
            {
                inventoryCode = value;
                NotifyOfPropertyChange(() => InventoryCode);
            }
        }

        [XmlElement("InventoryName")]
        public new string InventoryName
        {
            get { return inventoryName; }
            set
            {
                inventoryName = value; 
                NotifyOfPropertyChange(() => InventoryName);
            }
        }

        [XmlElement("CurrentDebt", typeof(decimal))]
        public new decimal CurrentDebt
        {
            get { return currentDebt; }
            set
            {
                currentDebt = value;
                NotifyOfPropertyChange(() => CurrentDebt);
            }
        }

        /// <summary>
        /// Deadline is nullable, so a return without a deadline keeps null rather than a default
        /// date.
        /// </summary>
        [XmlElement("Deadline", typeof(DateTime))]
        public new DateTime? Deadline
        {
            get { return deadline; }
            set
            {
                deadline = value;
                NotifyOfPropertyChange(() => Deadline);
            }
        }

        [XmlElement("ClaimAmount", typeof(decimal))]
        public new decimal ClaimAmount
        {
            get { return claimAmount; }
            set
            {
                claimAmount = value;
                NotifyOfPropertyChange(() => ClaimAmount);
            }
        }

        [XmlElement("PromptPaymentAmount", typeof(decimal))]
        public new decimal PromptPaymentAmount
        {
            get { return promptPaymentAmount; }
            set
            {
                promptPaymentAmount = value;
                NotifyOfPropertyChange(() => PromptPaymentAmount);
            }
        }

        [XmlElement("Tax", typeof(decimal))]
        public new decimal Tax
        {
            get { return tax; }
            set
            {
                tax = value;
                NotifyOfPropertyChange(() => Tax);
            }
        }

        [XmlElement("TotalPaymentAmount", typeof(decimal))]
        public new decimal TotalPaymentAmount
        {
            get { return totalPaymentAmount; }
            set
            {
                totalPaymentAmount = value;
                NotifyOfPropertyChange(() => TotalPaymentAmount);
            }
        }

        [XmlElement("RemainingAmount", typeof(decimal))]
        public new decimal RemainingAmount
        {
            get { return remainingAmount; }
            set
            {
                remainingAmount = value;
                NotifyOfPropertyChange(() => RemainingAmount);
            }
        }
        #region Field
        /// <summary>
        /// These backing fields for the hiding properties are separate from any storage in
        /// OrderInfo, so the two sets of values can differ on one object.
        /// </summary>
        private string receiptNo;
        private string inventoryCode;
        private string inventoryName;
        private decimal currentDebt;
        private DateTime? deadline;
        private decimal claimAmount;
        private decimal promptPaymentAmount;
        private decimal tax;
        private decimal totalPaymentAmount;
        private decimal remainingAmount;
        #endregion
    }
    #endregion

}

// ReSharper disable once CheckNamespace
namespace MivoLix.Views.Sale.Objects
{
    /// <summary>
    /// Groups returned orders under one customer; unlike ReturnSaleOrderVO it raises no change
    /// notifications.
    /// </summary>
    public class ReturnSaleOrderXml
    {
        public string CustomerCode
        {
            get { return customerCode; }
            set
            {
                customerCode = value;
            }
        }

        /// <summary>
        /// The list is not created here, so it stays null until a caller assigns one.
        /// </summary>
        public System.Collections.Generic.List<ReturnSaleOrderVO> ListReturnSaleOrder { get; set; }

        #region Field
        private string customerCode;
        #endregion
    }
}
