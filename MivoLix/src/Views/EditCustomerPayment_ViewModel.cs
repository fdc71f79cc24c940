/*
 * Edits one stored customer payment kept in local XML files. The constructor loads every receipt
 * from the receipt file as the choices for adding. InitDataGrid builds the grid rows for the
 * payment whose ReceiptID matches Payment.ReceiptNo, taking debt and payment amounts from the
 * payment file and totals and discounts from the receipt file. Adding a receipt or editing a row's
 * payment amount updates the running totals held in Payment, and Save writes the payment fields,
 * the computed current debt and the rebuilt receipt list back to the payment file. Payment must be
 * set before InitDataGrid, and InitDataGrid must run before CanAdd, CanSave or AddReceipt because
 * it creates gridListReceipts.
 */
using Caliburn.Micro;
using BriviRen.Framework;
using BriviRen.ServicesInterface.MDITab;
using BriviRen.UserCtrls.DialogHelper;
using BriviRen.Services.LocalService;
using BriviRen.Services.MasterDataServices;
using BriviRen.WSProxy.WcfMasterDataService;
using MivoLix.Views.Common;
using System;
using System.Collections.ObjectModel;
using System.Windows;
using DevExpress.Xpf.Grid;
using System.Xml.Linq;
using System.Linq;
using System.Xml.XPath;
using MivoLix.Views.AdvanceSearch;
using BriviRen.WSProxy.WcfCustomerService;

namespace MivoLix.Views
{
    public class EditCustomerPayment_ViewModel : MDITabViewBase<BriviRen.Services.UserServices.IUserService>, ICustomerSelectionChanged
    {
        /// <summary>
        /// Relative paths, resolved against the process's current directory when loaded.
        /// </summary>
        private static string xmlReceiptFilePath = "XmlData/CustomerReceipt.xml";
        private static string xmlPaymentFilePath = "XmlData/CustomerPayment.xml";
        private CustomerPayments m_Payment;
        public CustomerPayments Payment
        {
            get { return m_Payment; }
            set
            {
                m_Payment = value;
                NotifyOfPropertyChange(() => Payment);
            }
        }

        /// <summary>
        /// Choices for adding, loaded once in the constructor and not refreshed.
        /// </summary>
        public ObservableCollection<CustomerReceipts> LstReceipts { get; set; }

        private CustomerReceipts m_SelectedReceipt;
        public CustomerReceipts SelectedReceipt
        {
            get { return m_SelectedReceipt; }
            set
            {
                m_SelectedReceipt = value;
                NotifyOfPropertyChange(() => SelectedReceipt);
            }
        }

        /// <summary>
        /// Rows belonging to the payment being edited; created in InitDataGrid and rewritten to the
        /// file by Save.
        /// </summary>
        private ObservableCollection<CustomerReceipts> m_gridListReceipts;
        public ObservableCollection<CustomerReceipts> gridListReceipts
        {
            get { return m_gridListReceipts; }
            set
            {
                m_gridListReceipts = value;
                NotifyOfPropertyChange(() => gridListReceipts);
            }
        }

        /// <summary>
        /// The grid's current row; the cell-edit handlers use it to track payment amount changes.
        /// </summary>
        public CustomerReceipts SelectedCellReceipt { get; set; }

        public bool CanAdd
        {
            get
            {
                // Blocks adding a receipt whose ReceiptNo is already in the grid.
                return SelectedReceipt != null && !IsRowExisting();
            }
        }

        public bool CanSave
        {
            get
            {
                return gridListReceipts.Count > 0;
            }
        }

        /// <summary>
        /// Parsed from Payment.PaymentDate in InitDataGrid and written back as text in Save.
        /// </summary>
        public DateTime SelectedPaymentDate { get; set; }

        #region Payment

        public EditCustomerPayment_ViewModel()
        {
            var resourceLanguage = (System.Windows.Data.XmlDataProvider)Application.Current.Resources["Language"];
            DisplayName = BriviRen.Framework.LanguageDOM.GetLanguageInstance(resourceLanguage).GetLanguageByTagName("EditCustomerPayment");

            this.LstReceipts = LoadReceipt(xmlReceiptFilePath);
        }

        /// <summary>
        /// Each Receipt element must have all six child elements; a missing element or an amount
        /// that decimal.Parse cannot read makes the whole load throw.
        /// </summary>
        protected ObservableCollection<CustomerReceipts> LoadReceipt(string xmlReceiptFilePath)
        {
            ObservableCollection<CustomerReceipts> returnDataList = new ObservableCollection<CustomerReceipts>();
            var CustomerReceiptFile = XDocument.Load(xmlReceiptFilePath);
            foreach (var customerReceipt in CustomerReceiptFile.Element("Receipts").Elements("Receipt"))
            {
                CustomerReceipts cusReceipt = new CustomerReceipts();

                cusReceipt.ReceiptNo = customerReceipt.Element("ReceiptNo").Value;
                cusReceipt.TotalAmount = decimal.Parse(customerReceipt.Element("TotalAmount").Value);
                cusReceipt.DiscountPercent = customerReceipt.Element("DiscountPercent").Value;
                cusReceipt.DiscountAmount = decimal.Parse(customerReceipt.Element("DiscountAmount").Value);
                cusReceipt.DebtAmount = decimal.Parse(customerReceipt.Element("DebtAmount").Value);
                cusReceipt.PaymentAmount = decimal.Parse(customerReceipt.Element("PaymentAmount").Value);

                returnDataList.Add(cusReceipt);
            }

            return returnDataList;
        }

        public void AddReceipt()
        {
            if (SelectedReceipt == null)
                return;

            // The values are turned into strings and passed to the constructor, giving a separate
            // row object, so later grid edits do not alter the LstReceipts entry.
            string id = SelectedReceipt.ReceiptNo;
            string totalAmount = SelectedReceipt.TotalAmount.ToString();
            string discountPercent = SelectedReceipt.DiscountPercent.ToString();
            string discountAmount = SelectedReceipt.DiscountAmount.ToString();
            string debtAmount = SelectedReceipt.DebtAmount.ToString();
            string paymentAmount = SelectedReceipt.PaymentAmount.ToString();

            CustomerReceipts row = new CustomerReceipts(id, totalAmount, discountPercent,
                                                        discountAmount, debtAmount, paymentAmount);

            gridListReceipts.Add(row);

            // CanAdd is refreshed because the selected receipt is now in the grid and cannot be
            // added twice.
            NotifyOfPropertyChange(() => CanAdd);

            // The totals grow by the new row's amounts: adding a receipt with discount 50 and
            // payment 200 raises them by 50 and 200.
            Payment.TotalDiscountAmount += row.DiscountAmount;
            Payment.TotalPaymentAmount += row.PaymentAmount;

            NotifyOfPropertyChange(() => CanSave);
        }

        /// <summary>
        /// Compares ReceiptNo against every grid row; SelectedReceipt must not be null when this is
        /// called.
        /// </summary>
        protected bool IsRowExisting()
        {
            for (int i = 0; i < gridListReceipts.Count; i++)
            {
                if (SelectedReceipt.ReceiptNo.Equals(gridListReceipts[i].ReceiptNo))
                    return true;
            }

            return false;
        }

        public void cboReceiptSelectionChanged()
        {
            // Only a non-null selection refreshes CanAdd.
            if (SelectedReceipt != null)
                NotifyOfPropertyChange(() => CanAdd);
        }

        /// <summary>
        /// The row's payment amount as it was before the current edit, captured when the cell
        /// selection changes.
        /// </summary>
        decimal paymentAmountSelected;
        public void gridSelectedCellsChanged()
        {
            if (SelectedCellReceipt != null)
                paymentAmountSelected = SelectedCellReceipt.PaymentAmount;
        }

        public void gridCellEditEnding()
        {
            if (SelectedCellReceipt != null)
            {
                // Applies only the change: if the amount was 200 and is edited to 250, the total
                // rises by 50. The baseline then becomes 250, so a second commit on the same cell
                // adds nothing more.
                Payment.TotalPaymentAmount += SelectedCellReceipt.PaymentAmount - paymentAmountSelected;
                paymentAmountSelected = SelectedCellReceipt.PaymentAmount;
            }
        }

        public void InitDataGrid()
        {
            // Throws if the stored date string cannot be parsed.
            this.SelectedPaymentDate = DateTime.Parse(Payment.PaymentDate);

            var CustomerPaymentFile = XDocument.Load(xmlPaymentFilePath);
            var CustomerReceiptFile = XDocument.Load(xmlReceiptFilePath);

            this.gridListReceipts = new ObservableCollection<CustomerReceipts>();

            // The first Payment element whose ReceiptID equals Payment.ReceiptNo is used.
            var selectedPayment = (from p in CustomerPaymentFile.Descendants("Payment")
                                   where p.Attribute("ReceiptID").Value.Equals(Payment.ReceiptNo)
                                   select p).FirstOrDefault();

            foreach (var r in selectedPayment.Element("Receipts").Elements("Receipt"))
            {
                string receiptNo = r.Attribute("ReceiptNo").Value;

                // Joins to the receipt file by ReceiptNo for the amounts that the payment file
                // does not store.
                var selectedReceipt = (from a in CustomerReceiptFile.Descendants("Receipt")
                                       where a.Element("ReceiptNo").Value.Equals(receiptNo)
                                       select a).FirstOrDefault();


                CustomerReceipts cusReceipt = new CustomerReceipts();

                cusReceipt.ReceiptNo = receiptNo;
                cusReceipt.DebtAmount = decimal.Parse(r.Attribute("DebtAmount").Value);
                cusReceipt.PaymentAmount = decimal.Parse(r.Attribute("PaymentAmount").Value);
                cusReceipt.TotalAmount = decimal.Parse(selectedReceipt.Element("TotalAmount").Value);
                cusReceipt.DiscountAmount = decimal.Parse(selectedReceipt.Element("DiscountAmount").Value);
                cusReceipt.DiscountPercent = selectedReceipt.Element("DiscountPercent").Value;

                gridListReceipts.Add(cusReceipt);
            }
        }

        public void OnCustomer_SelectionChanged(object sender, string p_strCode, ref bool p_bolCloseMe)
        {
            //get model
            CustomerAdvanceSearch_DlgModel dialog = sender as CustomerAdvanceSearch_DlgModel;
            // The sender is expected to be the customer search dialog; its selected row supplies
            // the code and name.
            var selectedRow = dialog.SelectedRow;

            //binding value
            Payment.CustomerCode = selectedRow.customerCode;
            // The name is built as last name, a space, then first name.
            Payment.CustomerName = selectedRow.lastName + " " + selectedRow.firstName;

            //close dialog
            dialog.TryClose();
        }

        public void Save()
        {
            // Same file as xmlPaymentFilePath, reloaded so the save works on the file's current
            // contents.
            string xmlFilePath = "XmlData/CustomerPayment.xml";
            XDocument CustomerPaymentFile = XDocument.Load(xmlFilePath);

            XElement selectedPayment = CustomerPaymentFile.Descendants("Payment")
                .FirstOrDefault(p => (string)p.Attribute("ReceiptID") == Payment.ReceiptNo);

            // If no payment with this ReceiptID exists, nothing is written.
            if (selectedPayment != null)
            {
                // Null or empty values are stored as empty strings.
                selectedPayment.SetElementValue("CustomerCode", string.IsNullOrEmpty(Payment.CustomerCode) ? "" : Payment.CustomerCode);
                selectedPayment.SetElementValue("CustomerName", string.IsNullOrEmpty(Payment.CustomerName) ? "" : Payment.CustomerName);
                // Written in the current culture's default date format.
                selectedPayment.SetElementValue("PaymentDate", SelectedPaymentDate.ToString());
                decimal debtAmount = 0, totalPaymentAmount = 0;
                for (int i = 0; i < gridListReceipts.Count; i++)
                {
                    // Despite its name, this sums the receipts' debts, not the payments.
                    totalPaymentAmount += gridListReceipts[i].DebtAmount;
                }

                // Current debt is outstanding debts minus payment, for example 950 - 600 = 350.
                debtAmount = totalPaymentAmount - Payment.TotalPaymentAmount;
                selectedPayment.SetElementValue("CurrentDebt", debtAmount.ToString());

                selectedPayment.SetElementValue("PayerName", string.IsNullOrEmpty(Payment.PayerName) ? "" : Payment.PayerName);
                selectedPayment.SetElementValue("Note", string.IsNullOrEmpty(Payment.Note) ? "" : Payment.Note);
                selectedPayment.SetElementValue("TotalDiscountAmount", string.IsNullOrEmpty(Payment.TotalDiscountAmount.ToString()) ? "" : Payment.TotalDiscountAmount.ToString());
                selectedPayment.SetElementValue("TotalPaymentAmount", string.IsNullOrEmpty(Payment.TotalPaymentAmount.ToString()) ? "" : Payment.TotalPaymentAmount.ToString());

                // The old receipt entries are cleared and rebuilt from the grid, so the file holds
                // exactly the grid's rows with their edited payment amounts.
                selectedPayment.Element("Receipts").RemoveAll();
                for (int i = 0; i < gridListReceipts.Count; i++)
                {
                    XElement newReceipt = new XElement("Receipt");
                    newReceipt.SetAttributeValue("ReceiptNo", gridListReceipts[i].ReceiptNo);
                    newReceipt.SetAttributeValue("DebtAmount", gridListReceipts[i].DebtAmount.ToString());
                    newReceipt.SetAttributeValue("PaymentAmount", gridListReceipts[i].PaymentAmount.ToString());
                    selectedPayment.Element("Receipts").Add(newReceipt);
                }


                // The whole document is written back over the same file.
                CustomerPaymentFile.Save(xmlFilePath);
            }

        }

        #endregion Payment        
    }
}
