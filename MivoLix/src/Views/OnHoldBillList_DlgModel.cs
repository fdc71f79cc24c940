/*
 * Drives a dialog that lists held sale receipts (status 1, not deleted) for the current sale mode
 * and lets the user search, page, resume, print or delete them. Searches are built by InitSearch
 * from the filter fields and run by LoadingData on the base class's job dispatcher; the overall
 * totals are recalculated only when _isCalcualtePage is set. Grid selection and keyboard or mouse
 * actions raise the events that hand a receipt back to the owning sale screen; the dialog then
 * closes and soft-deletes the held copy. Deletes only set delete_flag in the database, and
 * printing builds a ReceiptSchema data set and queues it with the print manager.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Xml.Linq;

using Caliburn.Micro;
using BriviRen.DBEntity;
using BriviRen.Framework;
using BriviRen.Security;
using BriviRen.Services.LocalService;
using BriviRen.Services.LocalService.Models;
using BriviRen.WSProxy.WcfSaleService;
using BriviRen.WSProxy.WcfUserService;
using MivoLix.Models.Sales;
using MivoLix.Views.Common;
using MivoLix.Views.Sale.PoS;

using Microsoft.Practices.EnterpriseLibrary.Logging;

using PoSHelper = MivoLix.Views.Sale.PoS.PoSHelper;
using BriviRen.UserCtrls.DialogHelper;
using BriviRen.Common.PoS;

namespace MivoLix.Views
{
    public class OnHoldBillList_DlgModel : BaseListModel<saleReceiptVO>
    {
        /// <summary>
        /// Resolved once when the model is built; every Can* property asks it whether the current
        /// user may do an action.
        /// </summary>
        private CALDAVIOSecurityService securityService = CALDAVIOUnityContainer.Current.GetInstance<CALDAVIOSecurityService>();
        private BindableCollection<Person> _listSaleMan = new BindableCollection<Person>();
        private BindableCollection<Person> _listCashier = new BindableCollection<Person>();
        private long _totalTransaction;
        private int _totalQuantity;
        private decimal _totalAmount;
        /// <summary>
        /// When true, the next LoadingData also counts rows and recalculates the transaction,
        /// quantity and amount totals, then clears itself, so paging alone reuses the totals from
        /// the last search.
        /// </summary>
        private bool _isCalcualtePage = false;

        #region Properties

        /// <summary>
        /// View of Model.
        /// </summary>
        private OnHoldBillList_Dlg View { get; set; }

        /// <summary>
        /// Can Delete.
        /// </summary>
        public bool CanDelete
        {
            // Computed on every read and never raised by itself; NotifyAll re-raises it after
            // selection or data changes so the bound button updates.
            get
            {
                if (this.SelectedRow == null)
                {
                    return false;
                }

                if (!this.securityService.Authorize(ListOperationName_New.D_Hold_Receipt))
                {
                    return false;
                }

                return true;
            }
        }

        /// <summary>
        /// Can Delete all.
        /// </summary>
        public bool CanDeleteAll
        {
            // Enabled only when the loaded page has rows and the user has the same delete
            // permission that CanDelete checks.
            get
            {
                if (this.Result.Count <= 0)
                {
                    return false;
                }

                if (!this.securityService.Authorize(ListOperationName_New.D_Hold_Receipt))
                {
                    return false;
                }

                return true;
            }
        }

        /// <summary>
        /// Can unhold.
        /// </summary>
        public bool CanUnHold
        {
            // Also gates the double-click path in m_grid_MouseDoubleClick, so both routes to
            // UnHold need a selection and the unhold permission.
            get
            {
                if (this.SelectedRow == null)
                {
                    return false;
                }

                if (!this.securityService.Authorize(ListOperationName_New.Unhold_Receipt))
                {
                    return false;
                }

                return true;
            }
        }

        /// <summary>
        /// Can print hold receipt
        /// </summary>
        public bool CanPrintHoldReceipt
        {
            // PrintHoldReceipt re-checks this after its optional prompt, so printing stops
            // silently when there is no selection or no print permission.
            get
            {
                if (this.SelectedRow == null)
                {
                    return false;
                }

                if (!this.securityService.Authorize(ListOperationName_New.P_Receipt))
                {
                    return false;
                }

                return true;
            }
        }

        /// <summary>
        /// On hold bill list changed event
        /// </summary>
        public event Sale.PoS.PoSHelper.RefreshBill_SelectionChanged onOnHoldBill_Changed;

        /// <summary>
        /// On hold bill - void receipt event.
        /// </summary>
        public event Sale.PoS.PoSHelper.RefreshBill_SelectionChanged onOnHoldBill_VoidReceipt;
        #endregion

        #region General Information
        /// <summary>
        /// Item source
        /// </summary>
        public ObservableCollection<ItemWrapper> ItemsSource { get; set; }

        /// <summary>
        /// Receipt number.
        /// </summary>
        public string ReceiptNo { get; set; }

        /// <summary>
        /// Customer Code
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// Customer name
        /// </summary>
        public string CustomerName { get; set; }

        /// <summary>
        /// Customer phone.
        /// </summary>
        public string Phone { get; set; }

        /// <summary>
        /// List of salesman
        /// </summary>
        public BindableCollection<Person> ListSalesman
        {
            get
            {
                return this._listSaleMan;
            }
            set
            {
                // The setter swaps the whole collection and raises change, which is how
                // HoldBillLoad publishes the staff list from its background thread.
                this._listSaleMan = value;
                this.NotifyOfPropertyChange(() => this.ListSalesman);
            }
        }

        /// <summary>
        /// List cashier.
        /// </summary>
        public BindableCollection<Person> ListCashier
        {
            get
            {
                return this._listCashier;
            }
            set
            {
                this._listCashier = value;
                this.NotifyOfPropertyChange(() => this.ListCashier);
            }
        }

        /// <summary>
        /// Receipt list.
        /// </summary>
        public BindableCollection<Sale.PoS.PoSHelper.OnHoldBillItemWrapper> ReceiptList { get; set; }

        /// <summary>
        /// Salesman code
        /// </summary>
        public Person SalesmanCode { get; set; }

        /// <summary>
        ///  Cashier
        /// </summary>
        public Person CashierCode { get; set; }

        #endregion

        #region Sum Information
        /// <summary>
        /// Total transaction
        /// </summary>
        public long TotalTransaction
        {
            get { return this._totalTransaction; }
            set
            {
                this._totalTransaction = value;
                this.NotifyOfPropertyChange(() => this.TotalTransaction);
            }
        }

        /// <summary>
        /// Total quantity
        /// </summary>
        public int TotalQuantity
        {
            get
            {
                return this._totalQuantity;
            }
            set
            {
                this._totalQuantity = value;
                this.NotifyOfPropertyChange(() => this.TotalQuantity);
            }
        }

        /// <summary>
        /// Total amount
        /// </summary>
        public decimal TotalAmount
        {
            get
            {
                return this._totalAmount;
            }
            set
            {
                this._totalAmount = value;
                this.NotifyOfPropertyChange(() => this.TotalAmount);
            }
        }
        #endregion

        /// <summary>
        /// Search criterion.
        /// </summary>
        public saleReceiptSCO SearchCriterions { get; set; }

        #region BuildSearchCriterions 
        /// <summary>
        /// Model must be assigned before InitSearch, which reads Model.IsSellProduct to choose the
        /// receipt type. The filter strings start empty, so the first search applies only the base
        /// criteria; the first load is queued on the dispatcher, not run inline.
        /// </summary>
        public OnHoldBillList_DlgModel(bool p_bolAutoLoadingData, AddSalesReceiptModel model)
            : base(p_bolAutoLoadingData)
        {
            this.Code = "";
            this.Phone = "";
            this.CustomerName = "";
            this.Model = model;

            this.InitSearch();
            this.m_Dispatcher.AddJob(new JobWithoutParam(this.LoadingData));
        }

        /// <summary>
        /// Init search.
        /// </summary>
        private void InitSearch()
        {
            // Resets the totals and sets the recalculation flag, so the next LoadingData fills the
            // totals from the new criteria rather than keeping those of an earlier search.
            this.TotalTransaction = 0;
            this.TotalQuantity = 0;
            this.TotalAmount = 0M;
            this._isCalcualtePage = true;
            this.SearchCriterions = new saleReceiptSCO();
            // Status 1 is the held state; DeleteFromDB matches on the same status when it flags a
            // receipt.
            this.SearchCriterions.ReceiptStatus = 1;
            this.SearchCriterions.currentPage = 1;
            // Each query returns at most MAX_RECORD rows; LoadingData sets currentPage to choose
            // which page.
            this.SearchCriterions.maxResult = Constants.MAX_RECORD;
            this.SearchCriterions.deleteFlag = false;
            this.SearchCriterions.deleteFlagSpecified = true;

            // Sell-product mode searches receipt type 0 and any other mode type 1, so the dialog
            // only lists holds of the kind the current sale screen is doing.
            if (this.Model.IsSellProduct)
            {
                this.SearchCriterions.saleReceiptType = 0;
            }
            else
            {
                this.SearchCriterions.saleReceiptType = 1;
            }

            // Each text filter is applied only when non-empty, and trimmed, so a blank box means
            // no filter on that field.
            if (!string.IsNullOrEmpty(this.ReceiptNo))
            {
                this.SearchCriterions.ReceiptNumber = this.ReceiptNo.Trim();
            }

            if (!string.IsNullOrEmpty(this.Code))
            {
                this.SearchCriterions.customerCode = this.Code.Trim();
            }

            if (!string.IsNullOrEmpty(this.CustomerName))
            {
                this.SearchCriterions.CustomerName = this.CustomerName.Trim();
            }

            if (!string.IsNullOrEmpty(this.Phone))
            {
                this.SearchCriterions.CustomerPhone = this.Phone.Trim();
            }

            if (this.SalesmanCode != null)
            {
                // The salesman filter is an exact match on the chosen person's code.
                this.SearchCriterions.baCodes = new BriviRen.WSProxy.WcfSaleService.searchTextVO { eq = this.SalesmanCode.Code };
            }
        }

        /// <summary>
        /// Stores the view for ClearAll, then loads staff whose title is BA or CM for the
        /// configured store on a new thread so the dialog opens without waiting for the query.
        /// </summary>
        public void HoldBillLoad(object obj)
        {
            var view = obj as OnHoldBillList_Dlg;
            this.View = view;
            new Thread(() =>
                {
                    ObservableCollection<Person> tmpBAPeopleList = new ObservableCollection<Person>();
                    staffSCO _scoStaff = new staffSCO() { titleCodes = new BriviRen.WSProxy.WcfUserService.searchTextVO() { @in = new string[] { Constants.STAFF_TITLE_BA, Constants.STAFF_TITLE_CM } }, deleteFlag = false, deleteFlagSpecified = true };

                    _scoStaff.counterCodes = new string[] { Config.GetInstance.Store.ID };
                    List<staffVO> tmpStaffList = CALDAVIOUnityContainer.Current.GetInstance<IUserLocalService>().SearchStaff(_scoStaff);
                    tmpBAPeopleList = new BindableCollection<Person>();
                    // A null or empty staff result leaves both lists empty instead of failing.
                    if (tmpStaffList != null && tmpStaffList.Count() > 0)
                    {
                        foreach (staffVO item in tmpStaffList)
                        {
                            Person people = new Person() { Code = item.staffCode, Name = item.staffFullName, DisplayText = item.DisplayText };
                            tmpBAPeopleList.Add(people);
                        }
                    }

                    // Two separate collections are built from the same people so the salesman and
                    // cashier combo boxes do not share one collection instance.
                    var tmpBAList = new BindableCollection<Person>(tmpBAPeopleList);
                    var tmpSaleList = new BindableCollection<Person>(tmpBAPeopleList);
                    // The bound properties are set on the UI thread because the views bind to
                    // them.
                    Execute.OnUIThread(() =>
                    {
                        this.ListSalesman = tmpBAList;
                        this.ListCashier = tmpSaleList;
                    });
                }).Start();
        }
        #endregion

        private void NotifyAll()
        {
            // Marshalled to the UI thread; it re-raises the paging flags, the result and each Can*
            // property, none of which notify on their own.
            Execute.OnUIThread(() =>
                {
                    this.NotifyOfPropertyChange(() => this.CurrentPage);
                    this.NotifyOfPropertyChange(() => this.CanGoFirstPage);
                    this.NotifyOfPropertyChange(() => this.CanGoLastPage);
                    this.NotifyOfPropertyChange(() => this.CanGoNextPage);
                    this.NotifyOfPropertyChange(() => this.CanGoPreviousPage);
                    this.NotifyOfPropertyChange(() => this.HasData);
                    this.NotifyOfPropertyChange(() => this.Result);
                    this.NotifyOfPropertyChange(() => this.CanDeleteAll);
                    this.NotifyOfPropertyChange(() => this.CanDelete);
                    this.NotifyOfPropertyChange(() => this.CanUnHold);
                    this.NotifyOfPropertyChange(() => this.CanPrintHoldReceipt);
                });
        }

        #region UI event
        public void ComboboxDropdown(object obj)
        {
            // Expects the sender to be the ComboBox itself and opens its list.
            var cbo = obj as ComboBox;
            cbo.IsDropDownOpen = true;
        }

        /// <summary>
        /// Close the window.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event.</param>
        private void m_btnClose_Click(object sender, RoutedEventArgs e)
        {
            this.TryClose();
        }

        /// <summary>
        /// Resumes a receipt only when the double-click hit a row, a row is selected and unhold is
        /// allowed.
        /// </summary>
        public void m_grid_MouseDoubleClick(Caliburn.Micro.ActionExecutionContext p_ActionExecutionContext)
        {
            // Get the is mouse click from p_ActionExecutionContext
            if (this.SelectedRow != null
                && PoSHelper.IsUserDoubleClickOnRow(p_ActionExecutionContext) != null
                && this.CanUnHold)
            {
                this.UnHold();
            }

        }
        #endregion

        #region Helper
        /// <summary>
        /// Normally runs as a dispatcher job, but Delete calls it directly. It replaces
        /// ReceiptList, shows the busy indicator and reloads the current page into Result.
        /// </summary>
        protected override void LoadingData()
        {
            this.ReceiptList = new BindableCollection<Sale.PoS.PoSHelper.OnHoldBillItemWrapper>();
            this.IsBusy = System.Windows.Visibility.Visible;
            this.NotifyOfPropertyChange(() => this.IsBusy);
            try
            {
                this.Result.Clear();
                var data = CALDAVIOUnityContainer.Current.GetInstance<ISaleLocalService>();
                // Paging changes only CurrentPage, so it is copied into the criteria before each
                // query.
                this.SearchCriterions.currentPage = this.CurrentPage;
                List<saleReceiptVO> list = data.SearchSaleReceipt(this.SearchCriterions);
                this.Result.AddRange(list);

                // The count and the three totals run over the whole search, not the current page,
                // and only after a new search or a delete. For example, moving from page 1 to page
                // 2 runs one search query and keeps the earlier totals.
                if (this._isCalcualtePage)
                {
                    long totalRow = data.CountSaleReceipt(this.SearchCriterions);
                    this.CalculateNumOfPage(totalRow);
                    this.TotalTransaction = data.CalculateTotalTransaction(this.SearchCriterions);
                    this.TotalQuantity = data.CalculateTotalQuantity(this.SearchCriterions);
                    this.TotalAmount = data.CalculateAmount(this.SearchCriterions);
                    this._isCalcualtePage = false;
                }
            }
            catch (Exception ex)
            {
                // A failing query is logged and swallowed, so Result can stay empty or partly
                // filled and the busy indicator is still cleared below.
                m_logWriter.Write(string.Format("Exception was thrown in LoadingData of OnHoldBillList_DlgModel, exception =[{0}]", ex.Message), "General", 3);
            }

            this.NotifyOfPropertyChange(() => this.Result);

            this.IsBusy = System.Windows.Visibility.Collapsed;
            this.NotifyOfPropertyChange(() => this.IsBusy);
            this.FinishingSearch();
        }

        /// <summary>
        /// Joins the non-blank parts with CRLF and skips blank or whitespace parts, so ("A", " ",
        /// "B") gives "A\r\nB" and all-blank input gives "".
        /// </summary>
        private string ConcatString(params string[] p_strSub)
        {
            string strTemp = "";
            foreach (string strGuest in p_strSub)
            {
                if (!string.IsNullOrWhiteSpace(strGuest))
                {
                    if ("" == strTemp)
                        strTemp = strGuest;
                    else
                    {
                        strTemp += "\r\n" + strGuest;
                    }
                }
            }
            return strTemp;
        }
        #endregion
        /// <summary>
        /// Search by key
        /// </summary>
        /// <param name="obj">Help parameter</param>
        public void Search(object obj)
        {
            // Bound to a key event on the search fields; only Return starts a search.
            KeyEventArgs e = obj as KeyEventArgs;
            if (e.Key == Key.Return)
            {
                Search();
            }

        }

        public void Search()
        {
            // Ignored while a dispatcher job is running, so a second Enter cannot queue an
            // overlapping load. InitSearch rebuilds the criteria from the current filter fields,
            // and the page goes back to 1.
            if (!m_Dispatcher.IsRunning)
            {
                this.InitSearch();
                this.CurrentPage = 1;
                this.m_Dispatcher.AddJob(new JobWithoutParam(this.LoadingData));
            }
        }

        public void ClearAll()
        {
            // Clears the filter fields only and does not search again; the new empty filters take
            // effect at the next Search, when InitSearch reads them.
            this.ReceiptNo = "";
            this.SalesmanCode = null;
            this.CashierCode = null;
            this.Code = "";
            // The name text box is cleared through the view that HoldBillLoad stored, so ClearAll
            // needs HoldBillLoad to have run first.
            this.View.txtName.Text = "";
            this.CustomerName = "";
            this.Phone = "";
            this.NotifyOfPropertyChange(() => this.ReceiptNo);
            this.NotifyOfPropertyChange(() => this.SalesmanCode);
            this.NotifyOfPropertyChange(() => this.CashierCode);
            this.NotifyOfPropertyChange(() => this.Code);
            this.NotifyOfPropertyChange(() => this.Phone);
        }

        #region DataGrid's event
        /// <summary>
        /// Enter key event on data grid.
        /// </summary>
        /// <param name="p_EventArg">Event argument.</param>
        public void DataGird_PreviewKeyDown(KeyEventArgs p_EventArg)
        {
            // Enter is marked handled so the grid does not act on it itself. The selected receipt
            // number goes to the listener, then the dialog closes with result true; with no
            // selection nothing else happens.
            if (p_EventArg != null && Key.Return == p_EventArg.Key)
            {
                p_EventArg.Handled = true;
                if (this.SelectedRow != null)
                {
                    if (this.onOnHoldBill_Changed != null)
                    {
                        this.onOnHoldBill_Changed(this,
                                                  new Sale.PoS.PoSHelper.OnOnHoldBill_SelectionChanged
                                                      {
                                                          code = this.SelectedRow.receiptNumber
                                                      });
                    }

                    this.TryClose(true);
                }
            }
        }

        /// <summary>
        /// Data selection changed.
        /// </summary>
        public void DataGird_Selection()
        {
            // Called on grid selection change so the buttons that depend on SelectedRow refresh.
            this.NotifyAll();
        }
        #endregion

        #region Button event

        /// <summary>
        /// Delete bill event. 
        /// </summary>
        public void Delete()
        {
            //Ask for delete
            XmlDataProvider resource = (XmlDataProvider)Application.Current.Resources["Language"];
            // The message and caption come from the language resource by tag, so the text follows
            // the loaded language.
            string strMessage = LanguageDOM.GetLanguageInstance(resource).GetLanguageByTagName("MSG_POS_006");
            string strCaption = LanguageDOM.GetLanguageInstance(resource).GetLanguageByTagName("ConfirmMessage");
            if (DialogHelper.ShowMessage(strMessage, strCaption, MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
            {
                //This is flag delete
                //Save database
                this.DeleteFromDB(this.SelectedRow.receiptNumber);
                
             
                //Remove it from list gird.

                this.Result.Remove(this.SelectedRow);
                // The row is already flagged in the database; reloading with the flag set
                // refreshes both the page and the totals.
                this._isCalcualtePage = true;
                this.LoadingData();
            }
        }

        /// <summary>
        /// Delete all bill event.
        /// </summary>
        public void DeleteAll()
        {
            XmlDataProvider resource = (XmlDataProvider)Application.Current.Resources["Language"];
            string strMessage = LanguageDOM.GetLanguageInstance(resource).GetLanguageByTagName("MSG_POS_007");
            string strCaption = LanguageDOM.GetLanguageInstance(resource).GetLanguageByTagName("ConfirmMessage");
            if (DialogHelper.ShowMessage(strMessage, strCaption, MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
            {
                // Flags each row currently in Result. LoadingData fills Result with one page, so
                // receipts on other pages stay held.
                this.Result.Apply(x => this.DeleteFromDB(x.receiptNumber));
                this.Result.Clear();
                // The totals are zeroed directly, without a reload, and NotifyAll refreshes the
                // buttons and grid.
                this.TotalTransaction = 0;
                this.TotalQuantity = 0;
                this.TotalAmount = 0;
                this.NotifyAll();
            }
        }

        public void PrintHoldReceipt()
        {
            // When the store setting asks for it, the user confirms first and answering No stops
            // before anything is fetched.
            if (Config.GetInstance.POS.IsPromptForPrintReceipt)
            {
                LanguageDOM lan = LanguageDOM.GetLanguageInstance(Application.Current.Resources["Language"] as XmlDataProvider);
                string strMessage = lan.GetLanguageByTagName("MSG_POS_018");
                string strCaption = lan.GetLanguageByTagName("Message_InfoCaption");
                if (DialogHelper.ShowMessage(strMessage, strCaption, MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.No)
                {
                    return;
                }
            }

            if (this.CanPrintHoldReceipt)
            {
                string strReceiptNumber = this.SelectedRow.receiptNumber;
                string strSaleManCodeMan = this.SelectedRow.saleManCodeName;
                // Fetches the lines stored for the held receipt; a null result prints nothing.
                ReceiptVO[] lstRecipt = CALDAVIOUnityContainer.Current.GetInstance<ISaleLocalService>().GetReceiptByReceiptNumber(strReceiptNumber);

                if (lstRecipt != null)
                {
                    decimal decSubTotal = 0M, decTotal = 0M;
                    decimal? DisAmount = 0;
                    string Customer_Name = "";
                    string CustomerCode = "";
                    string Customer_Phone = "";
                    string Note = "";
                    DateTime CrDate = DateTime.Now;

                    // Header values are copied from each line in turn until one has a customer
                    // code, so with no coded line the last line's values remain.
                    foreach (var x in lstRecipt)
                    {
                        Note = x.Notes;
                        decSubTotal = x.Subtotal;
                        decTotal = x.Total;
                        DisAmount = x.DiscountAmount;
                        CustomerCode = x.CustomerCode;
                        CrDate = x.CreatedDate;
                        if (CustomerCode != "")
                        {
                            // For these three customer codes the name comes from the line's own
                            // text and no customer table lookup is made.
                            if ("KVL".Equals(CustomerCode) || "KVLC".Equals(CustomerCode) || "KHS".Equals(CustomerCode))
                            {
                                Customer_Name = x.CustomerInfoOfKVL;
                                break;
                            }
                            using (RmsEntities entities = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
                            {
                                // The name is built as last name, space, first name. The phone
                                // joins tel_2 and tel_3 with " - " only when both exist: "0901"
                                // and "0902" give "0901 - 0902", while only tel_3 gives "0902".
                                var res = from s in entities.customer_tbl
                                          where s.customer_code == CustomerCode
                                          select new { First_Name = s.first_name, Last_Name = s.last_name, Telephone = (s.tel_2 == null ? "" : s.tel_2) + (s.tel_2 != null && s.tel_3 != null ? " - " : "") + (s.tel_3 != null ? s.tel_3 : "") };
                                if (res != null && res.Count() > 0)
                                {
                                    Customer_Name = res.First().Last_Name + " " + res.First().First_Name;
                                    Customer_Phone = res.First().Telephone;
                                }
                                // Closes the shared connections after the query, as every database
                                // access in this class does.
                                SQLConnectionManager.CloseSharedConnections();
                            }

                            // Stops after the first line with a customer code, whether or not the
                            // lookup found the customer.
                            break;//Exit ForeachLoop
                        }
                    }

                    #region PRINT NORMAL RECEIPT
                    // One Receipt header row plus one ReceiptDetail row per line feed the
                    // "ReceptionReport" print job.
                    ReceiptSchema dsInput = new ReceiptSchema();

                    DataRow dr = dsInput.Tables["Receipt"].NewRow();

                    dr["ReceiptNumber"] = strReceiptNumber;
                    dr["CustomerCode"] = CustomerCode;
                    dr["CustomerName"] = Customer_Name;
                    dr["CustomerPhone"] = Customer_Phone;

                    dr["CreatedDate"] = CrDate;
                    // The item count is the sum of line quantities, so lines of 2 and 3 give 5.
                    dr["NumOfItem"] = lstRecipt.Sum(x => x.Qty);
                    dr["Note"] = Note;
                    dr["Discount"] = DisAmount;
                    dr["SubTotal"] = decSubTotal;
                    dr["Total"] = decTotal;
                    // The code and name are joined with a dash, so code C01 and name "Doe Ann"
                    // give "C01-Doe Ann".
                    dr["CustomerCodeName"] = CustomerCode + '-' + Customer_Name;

                    dsInput.Tables["Receipt"].Rows.Add(dr);

                    // Caches staff names by code for this one print, so a staff code repeated
                    // across lines is looked up once.
                    Dictionary<string, string> BACache = new Dictionary<string, string>();

                    int Sequenece = 1;

                    foreach (var x in lstRecipt)
                    {
                        DataRow dr1 = dsInput.Tables["ReceiptDetail"].NewRow();

                        dr1["Sequence"] = Sequenece;
                        dr1["Quantity"] = x.Qty;
                        dr1["SKU"] = x.Sku;
                        dr1["ItemName"] = x.ItemName;
                        dr1["Price"] = x.SellPrice;
                        dr1["OriginalPrice"] = x.SellPrice;
                        dr1["Amount"] = x.Amount;

                        // The discount columns are filled only for a positive discount value, and
                        // the amount is for the whole line quantity.
                        if (x.DiscountValue != null && x.DiscountValue > 0)
                        {
                            //1 = value, 0 = %
                            //When discount is %
                            if (x.DiscountType == 0)
                            {
                                dr1["Discount"] = x.DiscountValue;
                                dr1["DiscountName"] = "%";
                                // A percentage discount is taken from the unit price: 200 at 10%
                                // with quantity 3 gives 20 × 3 = 60.
                                dr1["DiscountAmount"] = (x.SellPrice * x.DiscountValue / 100) * x.Qty;
                            }
                            else
                            {
                                dr1["Discount"] = x.DiscountValue;
                                dr1["DiscountName"] = "";
                                // Any other type is a fixed amount per unit: 15 with quantity 3
                                // gives 45.
                                dr1["DiscountAmount"] = (x.DiscountValue) * x.Qty;
                            }
                        }

                        string strBAName = "";
                        if (!string.IsNullOrEmpty(x.BACodes))
                        {
                            // BACodes is a comma-separated list. Each code is trimmed only for the
                            // query and cached under its raw text; an unknown code caches "" and
                            // still adds ";". For example, two known codes give "Doe John;Roe
                            // Ann;".
                            string[] lst = x.BACodes.Split(new char[] { ',' });
                            foreach (string strBACode in lst)
                            {
                                if (BACache.ContainsKey(strBACode))
                                {
                                    strBAName += BACache[strBACode] + ";";

                                }
                                else
                                {
                                    string strTemp = "";

                                    using (RmsEntities entities = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
                                    {
                                        var a = from it in entities.staff_tbl
                                                where it.staff_code == strBACode.Trim()
                                                select it;

                                        if (a != null && a.Count() > 0)
                                        {
                                            strTemp = a.First().last_name + " " + a.First().first_name;
                                        }


                                        BACache.Add(strBACode, strTemp);

                                        strBAName += BACache[strBACode] + ";";

                                        SQLConnectionManager.CloseSharedConnections();
                                    }
                                }
                            }
                        }

                        // The staff name column is left unset for lines without staff codes.
                        if (strBAName != "")
                        {
                            dr1["BACodeName"] = strBAName;
                        }

                        dsInput.Tables["ReceiptDetail"].Rows.Add(dr1);

                        Sequenece++;
                    }

                    // NumberOfTransferReceipt is passed with every print job and also sets how
                    // many jobs the loop below queues.
                    uint intRow = Config.GetInstance.POS.NumberOfTransferReceipt;

                    string strPrinterName = PrinterSetupModel.GetPrinterName("receiptPrinter");
                    // With no receipt printer name configured, exactly one job is queued with the
                    // empty name and the method returns.
                    if (string.IsNullOrEmpty(strPrinterName) || string.IsNullOrWhiteSpace(strPrinterName))
                    {
                        PrintingManager.GetInstance.EnQueue(new ContextObject("ReceptionReport", dsInput, intRow, strPrinterName));
                        return;
                    }

                    // Queues one job per count; a count of 0 queues nothing.
                    for (int i = 0; i < intRow; i++)
                    {
                        PrintingManager.GetInstance.EnQueue(new ContextObject("ReceptionReport", dsInput, intRow, strPrinterName));
                    }
                    #endregion
                }
            }
        }
        /// <summary>
        /// Unhold bill event.
        /// </summary>
        public void UnHold()
        {
            // The receipt number is logged before the sale screen is asked anything, so the log
            // shows each unhold attempt.
            LogUtil.WriteLog(string.Format("UNHOLD SALE RECEIPT WITH NUMBER = {0}", this.SelectedRow.receiptNumber), LogCategory.General, TraceEventType.Information);

            //We should check exist bill in popup.
            if (this.Model.checkExistBill())
            {
                string strMessage = LanguageDOM.GetLanguageInstance(Application.Current.Resources["Language"] as XmlDataProvider).GetLanguageByTagName("MSG_POS_025");
                ConfirmGiftCardDlgModel confirmDialog = new ConfirmGiftCardDlgModel(strMessage);
                IoC.Get<Caliburn.Micro.IWindowManager>().ShowDialog(confirmDialog, null);
                if (confirmDialog.IsHold)
                {
                    if (this.onOnHoldBill_Changed != null)
                    {
                        this.onOnHoldBill_Changed(this,
                                                  new Sale.PoS.PoSHelper.OnOnHoldBill_SelectionChanged
                                                      {
                                                          code = this.SelectedRow.receiptNumber,
                                                          item = this.SelectedRow
                                                      });
                    }
                }
                else if (confirmDialog.IsVoid)
                {
                    if (this.onOnHoldBill_VoidReceipt != null)
                    {
                        this.onOnHoldBill_VoidReceipt(this,
                          new Sale.PoS.PoSHelper.OnOnHoldBill_SelectionChanged
                          {
                              code = this.SelectedRow.receiptNumber
                          });
                    }
                }
                else
                {
                    return;
                }
            }
            else
            {
                // With no current bill on the sale screen, the receipt number goes to the listener
                // through onOnHoldBill_VoidReceipt.
                if (this.onOnHoldBill_VoidReceipt != null)
                {
                    this.onOnHoldBill_VoidReceipt(this,
                      new Sale.PoS.PoSHelper.OnOnHoldBill_SelectionChanged
                      {
                          code = this.SelectedRow.receiptNumber
                      });
                }
            }

          

            // The dialog closes with result true, and then the held receipt is flagged as deleted,
            // since the sale screen has taken it over.
            this.TryClose(true);

            this.DeleteFromDB(this.SelectedRow.receiptNumber);
        }

        /// <summary>
        /// Delete from database.
        /// </summary>
        /// <param name="ReceiptNumber">Receipt number.</param>
        private void DeleteFromDB(string ReceiptNumber)
        {
            try
            {
                //Update Database. 
                using (RmsEntities entity = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
                {
                    // First throws when no held receipt has this number; the catch logs it and
                    // shows the message, so no flag is written.
                    sale_receipt_tbl objModify = (from s in entity.sale_receipt_tbl
                                                  where s.sale_receipt_status == 1 && s.receipt_number == ReceiptNumber
                                                  select s).First();
                    // A soft delete: the row stays in the table with delete_flag set, and searches
                    // skip it because InitSearch filters deleteFlag false.
                    objModify.delete_flag = true;
                    entity.SaveChanges();
                }

            }
            catch (Exception ex)
            {
                Logger.Write("An Exception in DeleteFromDB " + ex.Message);
                DialogHelper.ShowErrorMessage(ex.Message);

            }
            finally
            {
                // Runs on success and failure alike, so the shared connections are closed after
                // each attempt.
                SQLConnectionManager.CloseSharedConnections();

            }
        }
        #endregion

        protected override void OnSearchFinished()
        {
            // An empty result after a search shows the no-data message instead of a blank grid
            // with no explanation.
            if (this.Result.Count() == 0)
            {
                DialogHelper.ShowInformationMessage(LanguageResource.MSG_DAT_001);
            }
        }

        #region Construction
        /// <summary>
        /// The sale screen's model. InitSearch reads IsSellProduct from it, UnHold calls
        /// checkExistBill on it, and the constructor sets it before either runs.
        /// </summary>
        public AddSalesReceiptModel Model
        {
            get;
            set;
        }
        #endregion
    }
}
