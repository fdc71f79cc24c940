/*
 * Builds a new customer payment out of existing receipts. Receipts come from
 * XmlData/CustomerReceipt.xml into LstReceipts. AddReceipt puts a copy of the selected receipt
 * into gridListReceipts and adds its amounts to two private running totals, which
 * NotifyDiscount_Payment copies to the bound totals. An edited PaymentAmount cell changes the
 * total by the difference from its value when the cell was selected. Save appends a Payment
 * element with the next ReceiptID to CustomerPayment.xml, rewrites each grid receipt in
 * CustomerReceipt.xml, reloads the receipt list and resets the form. The customer fields are
 * filled from the advance-search dialog's callback.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using Caliburn.Micro;
using BriviRen.UserCtrls.DialogHelper;
using BriviRen.Framework;
using BriviRen.ServicesInterface.MDITab;
using MivoLix.Views.AdvanceSearch;
using MivoLix.Views;
using MivoLix.ViewModels;
using BriviRen.WSProxy.WcfCustomerService;
using Microsoft.Practices.EnterpriseLibrary.Logging;

namespace MivoLix.Views
{
    public class CustomerPayment_ViewModel
        : MDITabViewBase<BriviRen.Services.UserServices.IUserService>, ICustomerSelectionChanged
    {
        /// <summary>
        /// Source list for the receipt picker; it is replaced after each save, and because this
        /// auto-property raises no change notice, Save notifies for it explicitly.
        /// </summary>
        public ObservableCollection<CustomerReceipts> LstReceipts { get; set; }

        #region Biến dùng trong form nhập

        private CustomerReceipts m_SelectedReceipt;
        public CustomerReceipts SelectedReceipt
        {
            get { return m_SelectedReceipt; }
            set
            {
                m_SelectedReceipt = value;
                this.NotifyOfPropertyChange(() => SelectedReceipt);
            }
        }

        /// <summary>
        /// Receipts added to the payment; Save reads every row and writes its values.
        /// </summary>
        private ObservableCollection<CustomerReceipts> m_gridListReceipts;
        public ObservableCollection<CustomerReceipts> gridListReceipts
        {
            get { return m_gridListReceipts; }
            set
            {
                m_gridListReceipts = value;
                this.NotifyOfPropertyChange(() => gridListReceipts);
            }
        }

        public CustomerReceipts SelectedCellReceipt { get; set; }

        private decimal m_TotalDiscountAmount;
        public decimal TotalDiscountAmount
        {
            get { return m_TotalDiscountAmount; }
            set
            {
                m_TotalDiscountAmount = value;
                this.NotifyOfPropertyChange(() => TotalDiscountAmount);
            }
        }

        private decimal m_TotalPaymentAmount;
        public decimal TotalPaymentAmount
        {
            get { return m_TotalPaymentAmount; }
            set
            {
                m_TotalPaymentAmount = value;
                this.NotifyOfPropertyChange(() => TotalPaymentAmount);
            }
        }
        #endregion

        /// <summary>
        /// Caliburn.Micro guard for AddReceipt; the null test short-circuits before IsRowExisting,
        /// which reads SelectedReceipt.ReceiptNo.
        /// </summary>
        public bool CanAdd
        {
            get
            {
                return (SelectedReceipt != null) && !IsRowExisting();
            }
        }

        /// <summary>
        /// Caliburn.Micro guard for Save; it is true when at least one receipt is in the grid.
        /// </summary>
        public bool CanSave
        {
            get
            {
                return 0 < gridListReceipts.Count;
            }
        }

        public string CustomerCode { get; set; }
        public string CustomerName { get; set; }
        public DateTime SelectedPaymentDate { get; set; }
        public string PayerName { get; set; }
        public string Note { get; set; }

        public CustomerPayment_ViewModel()
        {
            string xmlReceiptFilePath = "XmlData/CustomerReceipt.xml";
            LstReceipts = LoadReceipt(xmlReceiptFilePath);
            gridListReceipts = new ObservableCollection<CustomerReceipts>();
            ClearData();            
        }

        /// <summary>
        /// Expects a Receipts root with Receipt children, each holding the six child elements read
        /// below; the amounts are parsed with the current culture, and a missing element or bad
        /// number throws.
        /// </summary>
        protected ObservableCollection<CustomerReceipts> LoadReceipt(string xmlReceiptFilePath)
        {
            var xReceipts = new ObservableCollection<CustomerReceipts>();
            var xDoc = XDocument.Load(xmlReceiptFilePath);
            var query = from c in xDoc.Element("Receipts").Elements("Receipt")
                        select c;
            foreach (XElement c in query)
            {
                CustomerReceipts receipt = new CustomerReceipts();
                receipt.ReceiptNo = c.Element("ReceiptNo").Value;
                receipt.TotalAmount = decimal.Parse(c.Element("TotalAmount").Value);
                receipt.DiscountPercent = c.Element("DiscountPercent").Value;
                receipt.DiscountAmount = decimal.Parse(c.Element("DiscountAmount").Value);
                receipt.DebtAmount = decimal.Parse(c.Element("DebtAmount").Value);
                receipt.PaymentAmount = decimal.Parse(c.Element("PaymentAmount").Value);
                xReceipts.Add(receipt);                
            }
            return xReceipts;
        }

        #region Method
        /// <summary>
        /// Thêm receipt mới vào grid bên dưới
        /// </summary>
        public void AddReceipt()
        {
            // A new grid row is built from the string forms of the selected receipt's values, so
            // the grid holds its own CustomerReceipts object and not the picker's item.
            if (SelectedReceipt == null) return;
            string receiptNo = SelectedReceipt.ReceiptNo;
            string totalAmount = SelectedReceipt.TotalAmount.ToString();
            string percent = SelectedReceipt.DiscountPercent.ToString();
            string discountAmount = SelectedReceipt.DiscountAmount.ToString();
            string debtAmount = SelectedReceipt.DebtAmount.ToString();
            string paymentAmount = SelectedReceipt.PaymentAmount.ToString();
            
            var newReceipt = new CustomerReceipts(receiptNo, totalAmount, percent, discountAmount, debtAmount, paymentAmount);
            gridListReceipts.Add(newReceipt);
            this.NotifyOfPropertyChange(() => CanAdd);

            // The running totals use the new row's parsed values; for example, discounts 50 and 30
            // across two added rows give a TotalDiscountAmount of 80.
            totalDiscountAmount += newReceipt.DiscountAmount;
            totalPaymentAmount += newReceipt.PaymentAmount;
            NotifyDiscount_Payment();
            this.NotifyOfPropertyChange(() => CanSave);
            // Clearing the selection means the same receipt has to be picked again before the next
            // add.
            SelectedReceipt = null;           
        }

        /// <summary>
        /// Copies the private running totals into the bound properties so the view shows them.
        /// </summary>
        protected void NotifyDiscount_Payment()
        {
            TotalDiscountAmount = totalDiscountAmount;
            TotalPaymentAmount = totalPaymentAmount;
        }

        /// <summary>
        /// Kiểm tra xem giá trị của cbo Receipt vừa chọn đã tồn tại trong grid chưa?
        /// </summary>
        protected bool IsRowExisting()
        {
            // Matches by ReceiptNo only, one row at a time in a linear scan.
            for(int i=0;i<gridListReceipts.Count;i++)
            {
                if (SelectedReceipt.ReceiptNo.Equals(gridListReceipts[i].ReceiptNo))
                    return true;
            }
            return false;
        }
        public void cboReceiptSelectionChanged()
        {
            if (SelectedReceipt != null)
                this.NotifyOfPropertyChange(() => CanAdd);
        }

        /// <summary>
        /// PaymentAmount of the grid row when its cell was selected; gridCellEditEnding takes this
        /// as the value before the edit.
        /// </summary>
        private decimal paymentAmountSelected;
        public void gridSelectedCellsChanged()
        {
            if(SelectedCellReceipt != null)
            {
                paymentAmountSelected = SelectedCellReceipt.PaymentAmount;
            }
        }

        /// <summary>
        /// Running totals kept apart from the bound properties; AddReceipt and gridCellEditEnding
        /// add to them, and ClearData resets both pairs.
        /// </summary>
        private decimal totalDiscountAmount;
        private decimal totalPaymentAmount;

        public void gridCellEditEnding()
        {
            if (SelectedCellReceipt != null)
            {
                // Adds only the change; for example, a payment of 300 edited to 500 raises the
                // total by 200, and the baseline then becomes 500 for the next edit.
                totalPaymentAmount += SelectedCellReceipt.PaymentAmount - paymentAmountSelected;
                TotalPaymentAmount = totalPaymentAmount;
                paymentAmountSelected = SelectedCellReceipt.PaymentAmount;
            }
        }

        #region Save
        public void Save()
        {
            try
            {
                string xmlPaymentFilePath = "XmlData/CustomerPayment.xml";
                XDocument xDocPayment = XDocument.Load(xmlPaymentFilePath);
                // The new ID is the ReceiptID of the last Payment in document order plus one, or 1
                // when none exists; for example, a last ID of 7 gives 8.
                XElement lastPayment = xDocPayment.Descendants("Payment").LastOrDefault<XElement>();
                int currentId = 1;
                if (lastPayment != null)
                {
                    currentId = int.Parse(lastPayment.Attribute("ReceiptID").Value) + 1;
                }
                XElement newPayment = new XElement("Payment");
                newPayment.SetAttributeValue("ReceiptID", currentId.ToString());
                newPayment.SetElementValue("CustomerCode", string.IsNullOrEmpty(CustomerCode) ? "" : CustomerCode);
                newPayment.SetElementValue("CustomerName", string.IsNullOrEmpty(CustomerName) ? "" : CustomerName);
                newPayment.SetElementValue("PaymentDate", SelectedPaymentDate.ToString());

                decimal currentDebt = default(decimal);

                decimal totalAmount = default(decimal);
                for (int i = 0; i < gridListReceipts.Count; i++)
                {
                    totalAmount += gridListReceipts[i].DebtAmount;
                }

                // Debt remaining after this payment, summed over all grid rows. For example,
                // outstanding debts of 900 + 500, with 800 paid, give 600.
                currentDebt = totalAmount - TotalPaymentAmount;
                
                newPayment.SetElementValue("CurrentDebt", currentDebt.ToString());
                newPayment.SetElementValue("PayerName", string.IsNullOrEmpty(PayerName) ? "" : PayerName);
                newPayment.SetElementValue("Note", string.IsNullOrEmpty(Note) ? "" : Note); 
                newPayment.SetElementValue("TotalDiscountAmount", string.IsNullOrEmpty(TotalDiscountAmount.ToString()) ? "" : TotalDiscountAmount.ToString()); 
                newPayment.SetElementValue("TotalPaymentAmount", string.IsNullOrEmpty(TotalPaymentAmount.ToString()) ? "" : TotalPaymentAmount.ToString());

                // Each receipt in the grid is also stored inside the payment, with its number,
                // debt and payment as attributes.
                var xReceipts = new XElement("Receipts");
                for (int i = 0; i < gridListReceipts.Count; i++)
                {
                    var xReceipt = new XElement("Receipt");
                    xReceipt.SetAttributeValue("ReceiptNo", gridListReceipts[i].ReceiptNo);
                    xReceipt.SetAttributeValue("DebtAmount", gridListReceipts[i].DebtAmount.ToString());
                    xReceipt.SetAttributeValue("PaymentAmount", gridListReceipts[i].PaymentAmount.ToString());
                    xReceipts.Add(xReceipt);
                }
                
                newPayment.Add(xReceipts);
                // Requires a Payments root element in the payment file.
                xDocPayment.Element("Payments").Add(newPayment);
                xDocPayment.Save(xmlPaymentFilePath);

                #region Update Debts / Payment amounts of each receipts in CustomerReceipt.xml file

                string xmlReceiptFilePath = "XmlData/CustomerReceipt.xml";
                XDocument xReceiptDoc = XDocument.Load(xmlReceiptFilePath);
                // Each grid receipt's element in the receipt file is rebuilt and replaces the
                // first element with the same ReceiptNo.
                for (int i = 0; i < gridListReceipts.Count; i++)
                {
                    var receiptInGrid = new XElement("Receipt");
                    receiptInGrid.SetElementValue("ReceiptNo", gridListReceipts[i].ReceiptNo);
                    receiptInGrid.SetElementValue("TotalAmount", gridListReceipts[i].TotalAmount);
                    receiptInGrid.SetElementValue("DiscountPercent", gridListReceipts[i].DiscountPercent);
                    receiptInGrid.SetElementValue("DiscountAmount", gridListReceipts[i].DiscountAmount);
                    decimal debtAmount = default(decimal);
                    // A row paid exactly its debt is stored with zero debt. Otherwise debt is
                    // recomputed as outstanding debt minus payment. For example, 900 -
                    // 300 gives 600.
                    if (gridListReceipts[i].DebtAmount != gridListReceipts[i].PaymentAmount)
                    {
                        debtAmount = gridListReceipts[i].DebtAmount - gridListReceipts[i].PaymentAmount;
                    }
                    receiptInGrid.SetElementValue("DebtAmount", debtAmount.ToString());
                    // Both DebtAmount and PaymentAmount are written with the remaining debt
                    // computed above.
                    receiptInGrid.SetElementValue("PaymentAmount", debtAmount.ToString());
                    // FirstOrDefault runs the Where immediately, so the lambda reads the current
                    // value of i.
                    xReceiptDoc.Descendants("Receipt").Where(r => r.Element("ReceiptNo").Value.Equals(gridListReceipts[i].ReceiptNo)).FirstOrDefault().ReplaceWith(receiptInGrid);
                }
                xReceiptDoc.Save(xmlReceiptFilePath);
                // Reloaded from disk so the picker shows the updated debts.
                LstReceipts = LoadReceipt(xmlReceiptFilePath);
                this.NotifyOfPropertyChange(() => LstReceipts);
                #endregion

                this.ClearData();
                this.gridListReceipts.Clear();
                this.NotifyOfPropertyChange(() => CanSave);
            }
            catch(Exception ex)
            {
                DialogHelper.ShowErrorMessage("Cannot save this Customer payment, please double check\n" + ex.Message);                
            }
        }
        #endregion

        /// <summary>
        /// Only the totals have notifying setters, so the plain properties below are announced one
        /// by one; grid rows are not touched here.
        /// </summary>
        protected void ClearData()
        {
            CustomerCode = "";
            CustomerName = "";
            PayerName = "";
            Note = "";
            // Payment date defaults to the current UTC time.
            SelectedPaymentDate = DateTime.UtcNow;
            totalDiscountAmount = decimal.Zero;
            totalPaymentAmount = decimal.Zero;
            TotalDiscountAmount = decimal.Zero;
            TotalPaymentAmount = decimal.Zero;
            this.NotifyOfPropertyChange(() => CustomerCode);
            this.NotifyOfPropertyChange(() => CustomerName);
            this.NotifyOfPropertyChange(() => PayerName);
            this.NotifyOfPropertyChange(() => Note);
            this.NotifyOfPropertyChange(() => SelectedPaymentDate);
        }
        #endregion

        #region CRM

        public void OnCustomer_SelectionChanged(
            object sender,
            string p_strCode,
            ref bool p_bolCloseMe)
        {
            // The sender is expected to be the customer advance-search dialog; its selected row
            // supplies the code, and the name is formed as last name, a space, then first name.
            var _dlgCus = sender as CustomerAdvanceSearch_DlgModel;

            customerVO _obj = _dlgCus.SelectedRow;

            CustomerCode = _obj.customerCode;
            CustomerName = _obj.lastName + " " + _obj.firstName;
            this.NotifyOfPropertyChange(() => CustomerCode);
            this.NotifyOfPropertyChange(() => CustomerName);

            // The dialog closes itself once the customer fields are filled.
            _dlgCus.TryClose();
        }

        #endregion
    }
}
