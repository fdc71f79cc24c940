/*
 * Lists saved customer payments from XmlData/CustomerPayment.xml, filtered by the search fields
 * and shown one page at a time. Search runs a deferred LINQ query over the document loaded when
 * the object is built, then fills the page-number list and selects page 1 when anything matches.
 * GoPage copies one page-sized slice of that query into LstPayments, so the query is read again on
 * each call. The paging commands and their Can* guards share PageSelected and MAX_PAGE.
 * OnSelectedCustomer copies the chosen row into an edit tab and activates that tab.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Caliburn.Micro;
using BriviRen.ServicesInterface.MDITab;
using System.Collections.ObjectModel;
using System.Xml.Linq;
using BriviRen.UserCtrls.DialogHelper;
using BriviRen.Framework;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using System.Globalization;

namespace MivoLix.Views
{
    /// <summary>
    /// View model for an MDI tab; it exposes bound properties and public methods that the view
    /// calls.
    /// </summary>
    public class CustomerPaymentList_ViewModel
        : MDITabViewBase<BriviRen.Services.UserServices.IUserService>
    {
        #region Properties
        public string ReceiptNo { get; set; }
        public string CustomerCode { get; set; }
        public string CustomerName { get; set; }
        public DateTime SelectedFromDate { get; set; }
        public DateTime SelectedToDate { get; set; }

        /// <summary>
        /// Holds only the rows of the current page; GoPage clears and refills this same instance,
        /// so the setter's notification fires only when the collection is replaced.
        /// </summary>
        private ObservableCollection<CustomerPayments> m_LstPayments;
        public ObservableCollection<CustomerPayments> LstPayments
        {
            get { return m_LstPayments; }
            set
            {
                m_LstPayments = value;
                this.NotifyOfPropertyChange(() => LstPayments);
            }
        }
        public CustomerPayments PaymentSelected { get; set; }

        #region Paging
        /// <summary>
        /// 1-based page number; it stays 0 until a search has at least one match.
        /// </summary>
        private int pageSelected;
        public int PageSelected
        {
            get { return pageSelected; }
            set
            {
                pageSelected = value;
                NotifyOfPropertyChange("PageSelected");
                // The four Can* guards are computed from PageSelected, so the view is told to
                // re-check them on every page change.
                NotifyOfPropertyChange(() => CanGoFirst);
                NotifyOfPropertyChange(() => CanGoPrevious);
                NotifyOfPropertyChange(() => CanGoNext);
                NotifyOfPropertyChange(() => CanGoLast);
            }
        }

        /// <summary>
        /// Number of matching payments, which is not the page size Constants.MAX_RECORD; MAX_PAGE
        /// is derived from both in Search.
        /// </summary>
        private int MAX_RECORD = 0;
        private int MAX_PAGE = 0;
        private BindableCollection<int> _pageItemsList = new BindableCollection<int>();

        public BindableCollection<int> PageItemsList
        {
            get { return _pageItemsList; }
            set
            {
                _pageItemsList = value;
                NotifyOfPropertyChange(() => PageItemsList);
            }
        }
                
        public bool CanGoFirst
        {
            get
            {
                return PageSelected > 1;
            }
        }

        public bool CanGoPrevious
        {
            get
            {
                return CanGoFirst;
            }
        }

        /// <summary>
        /// True only on a valid page before the last one; with one page or none it is false.
        /// </summary>
        public bool CanGoNext
        {
            get
            {
                return (PageSelected > 0) && (PageSelected < MAX_PAGE) && (MAX_PAGE > 1);
            }
        }

        public bool CanGoLast
        {
            get
            {
                return CanGoNext;
            }
        }        
        /// <summary>
        /// These commands change only PageSelected; the rows shown change when GoPage runs.
        /// </summary>
        public void GoFirst()
        {
            if (CanGoFirst)
            {
                PageSelected = 1;
            }
        }

        public void GoPrevious()
        {
            if (CanGoPrevious)
            {
                PageSelected = (PageSelected - 1);
            }
        }

        public void GoNext()
        {
            if (CanGoNext)
            {
                PageSelected = PageSelected + 1;
            }
        }

        public void GoLast()
        {
            if (CanGoLast)
            {
                this.PageSelected = MAX_PAGE;
            }
        }

        /// <summary>
        /// Skips the rows of earlier pages and takes one page; for example, with a page size of 10
        /// and page 3, rows 21 to 30 are shown.
        /// </summary>
        public void GoPage()
        {
            var page = payments.Skip(Constants.MAX_RECORD * (pageSelected - 1)).Take(Constants.MAX_RECORD);
            LstPayments.Clear();
            foreach(var c in page)
            {
                LstPayments.Add(c);
            }
        }
        #endregion

        #endregion

        /// <summary>
        /// The payment XML is already loaded by the field initializer, because field initializers
        /// run before the constructor body, so Search can query it here.
        /// </summary>
        public CustomerPaymentList_ViewModel()
        {
            LstPayments = new ObservableCollection<CustomerPayments>();
            this.SelectedFromDate = DateTime.UtcNow;
            this.SelectedToDate = DateTime.UtcNow;
            this.Search();
        }

        /// <summary>
        /// Relative path, resolved against the process working directory.
        /// </summary>
        private static string xmlPaymentFilePath = "XmlData/CustomerPayment.xml";
        XDocument xPaymentDoc = XDocument.Load(xmlPaymentFilePath);
        IEnumerable<CustomerPayments> payments;
        public void Search()
        {
            // Every condition must hold; an empty text field is not used as a filter, and
            // PaymentDate is parsed with the vi-VN culture and compared by day, so both ends of
            // the date range are inclusive.
            payments = from c in xPaymentDoc.Descendants("Payment")
                       where ((string.IsNullOrEmpty(ReceiptNo)) || c.Attribute("ReceiptID").Value.Equals(ReceiptNo))
                                && (string.IsNullOrEmpty(CustomerCode) || c.Element("CustomerCode").Value.Equals(CustomerCode))
                                && (string.IsNullOrEmpty(CustomerName) || c.Element("CustomerName").Value.Equals(CustomerName))
                                && (DateTime.Compare(SelectedFromDate.Date, DateTime.Parse(c.Element("PaymentDate").Value, new CultureInfo("vi-VN"), DateTimeStyles.None).Date) <= 0)
                                && ((DateTime.Compare(DateTime.Parse(c.Element("PaymentDate").Value, new CultureInfo("vi-VN"), DateTimeStyles.None).Date, this.SelectedToDate.Date) <= 0))
                       select new CustomerPayments()
                       {
                           ReceiptNo = c.Attribute("ReceiptID").Value,
                           CustomerCode = c.Element("CustomerCode").Value,
                           CustomerName = c.Element("CustomerName").Value,
                           CurrentDebt = decimal.Parse(c.Element("CurrentDebt").Value),                           
                           PaymentDate = c.Element("PaymentDate").Value,
                           PayerName = c.Element("PayerName").Value,
                           TotalDiscountAmount = decimal.Parse(c.Element("TotalDiscountAmount").Value),
                           TotalPaymentAmount = decimal.Parse(c.Element("TotalPaymentAmount").Value),
                           Note = c.Element("Note").Value
                       };

            // Count runs the whole query, including every date parse and decimal parse, so a
            // malformed element throws here.
            MAX_RECORD = payments.Count();

            // Rounds the page count up; for example, with a page size of 10, 25 matches give 3
            // pages and 20 give 2.
            MAX_PAGE = MAX_RECORD % Constants.MAX_RECORD == 0 ? MAX_RECORD / Constants.MAX_RECORD : MAX_RECORD / Constants.MAX_RECORD + 1;
            PageItemsList.Clear();
            for (int i = 1; i <= MAX_PAGE; i++)
                this.PageItemsList.Add(i);
            // With no matches PageSelected keeps its old value, the page list stays empty and
            // GoPage clears the grid.
            if (MAX_PAGE >= 1)
            {
                PageSelected = 1;
            }
            GoPage();
        }

        public void OnSelectedCustomer()
        {
            try
            {
                // Reuses an edit tab that is already open when the main view has one, and
                // otherwise creates a new one.
                EditCustomerPayment_ViewModel EditCustomerPayment_VM = base.MainView.GetMDIView<EditCustomerPayment_ViewModel>() ?? new EditCustomerPayment_ViewModel();
                
                if(EditCustomerPayment_VM.Payment == null)
                {
                    EditCustomerPayment_VM.Payment = new CustomerPayments();
                }
                // Copy reads PaymentSelected, so with no row selected it throws and the catch
                // below logs the exception.
                Copy(EditCustomerPayment_VM.Payment);
                EditCustomerPayment_VM.InitDataGrid();
                base.MainView.ActivateItem(EditCustomerPayment_VM);
            }
            catch (Exception ex)
            {
                // Writes the message, the stack trace and any inner stack trace to the "General"
                // logging category; the user sees no dialog.
                Logger.Write(ex.Message + "\n" + ex.StackTrace + "\n" + (ex.InnerException != null ? ex.InnerException.StackTrace : "") + "\n", "General");
            }
        }

        /// <summary>
        /// Copies field by field into the edit view's existing Payment object, so that object keeps
        /// its identity while it takes the selected row's values.
        /// </summary>
        protected void Copy(CustomerPayments p)
        {
            p.ReceiptNo = this.PaymentSelected.ReceiptNo;
            p.CustomerCode = this.PaymentSelected.CustomerCode;
            p.CustomerName = this.PaymentSelected.CustomerName;
            p.PayerName = this.PaymentSelected.PayerName;
            p.PaymentDate = this.PaymentSelected.PaymentDate;
            p.CurrentDebt = this.PaymentSelected.CurrentDebt;
            p.TotalDiscountAmount = this.PaymentSelected.TotalDiscountAmount;
            p.TotalPaymentAmount = this.PaymentSelected.TotalPaymentAmount;
            p.Note = this.PaymentSelected.Note;
        }
    }
}
