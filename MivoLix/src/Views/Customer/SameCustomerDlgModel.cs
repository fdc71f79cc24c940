/*
 * Backs a paged dialog that lists customers matching a search, starting from a first page passed
 * in by the caller and fetching later pages from the customer service. The constructor shows the
 * supplied records and asks the service only for the total count, which it turns into page
 * numbers. Each navigation method moves PageSelected and then calls LoadData, which writes that
 * page into the shared customerSCO and replaces the list with the server's answer. If the endpoint
 * is unreachable, the user sees a localized warning. Other exceptions go through the "UI Policy"
 * handler, which decides whether they are rethrown.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.ServiceModel;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;
using Caliburn.Micro;

using BriviRen.Framework;
using BriviRen.ServicesInterface;
using BriviRen.ServicesInterface.MDITab;
using BriviRen.WSProxy.WcfCustomerService;
using BriviRen.Services.CustomerServices;
using BriviRen.UserCtrls.DialogHelper;
using MivoLix.Views.Common;

using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;

namespace MivoLix.Views.Customer
{
    /// <summary>
    /// The dataService and logWriter members used below are not declared in this sealed class, so
    /// they come from the base class, which is typed here by ISSMCustomerService.
    /// </summary>
    internal sealed class SameCustomerDlgModel : MDITabViewBase<ISSMCustomerService>
    {
        #region Properties
        /// <summary>
        /// Page count derived from MAX_RECORDS by GetPages. It is a plain field, so any code that
        /// changes it must raise CanGoNext and CanGoLast itself, because bindings get no notice of
        /// the change.
        /// </summary>
        private int MAX_PAGE = 0;
        /// <summary>
        /// Total matching records reported by countCustomersForAdding. Only GetPages assigns it.
        /// </summary>
        private long MAX_RECORDS = 0;

        private ICommand _pagingCmd;
        public ICommand PagingCmd
        {
            get { return _pagingCmd; }
            set { _pagingCmd = value; }
        }

        /// <summary>
        /// Holds the page numbers 1 through MAX_PAGE for the paging combobox. GetPages rebuilds it.
        /// </summary>
        private BindableCollection<int> pageCustomersList;
        public BindableCollection<int> PageCustomersList
        {
            get { return pageCustomersList; }
            set
            {
                pageCustomersList = value;
                NotifyOfPropertyChange(() => PageCustomersList);
            }
        }

        /// <summary>
        /// Search criteria shared by LoadData and GetPages. LoadData writes the current page into
        /// it before each query, so one object carries both the filter and the page.
        /// </summary>
        private customerSCO customerSearch;

        private int pageSelected = 1;
        public int PageSelected
        {
            get { return pageSelected; }
            set
            {
                pageSelected = value;
                NotifyOfPropertyChange(() => PageSelected);
                // Raising the Can properties makes Caliburn.Micro re-check the guards it pairs by
                // name with GoFirst, GoPrevious, GoNext and GoLast whenever the page changes.
                NotifyOfPropertyChange(() => CanGoFirst);
                NotifyOfPropertyChange(() => CanGoPrevious);
                NotifyOfPropertyChange(() => CanGoNext);
                NotifyOfPropertyChange(() => CanGoLast);
            }
        }

        /// <summary>
        /// First and Previous use the same guard: both are blocked only on page 1.
        /// </summary>
        public bool CanGoFirst
        {
            get
            {
                return (PageSelected > 1);
            }
        }

        public bool CanGoPrevious
        {
            get
            {
                return (PageSelected > 1);
            }
        }

        public bool CanGoNext
        {
            get
            {
                // True while a later page exists. When MAX_PAGE is 0, as after an empty search,
                // this is false for every page.
                return (PageSelected < MAX_PAGE);
            }
        }

        public bool CanGoLast
        {
            get
            {
                return (PageSelected < MAX_PAGE);
            }
        }

        /// <summary>
        /// is there any pages
        /// </summary>
        private bool havePage;
        public bool HavePage
        {
            get { return havePage; }
            set
            {
                havePage = value;
                NotifyOfPropertyChange(() => HavePage);
            }
        }
        /// <summary>
        /// customer list
        /// </summary>
        private BindableCollection<customerVO> customerList;
        public BindableCollection<customerVO> CustomerList
        {
            get { return customerList; }
            set
            {
                customerList = value;
                NotifyOfPropertyChange(() => CustomerList);
            }
        }
        /// <summary>
        /// select customer
        /// </summary>
        private customerVO selectedCustomer;
        public customerVO SelectedCustomer
        {
            get { return selectedCustomer; }
            set
            {
                selectedCustomer = value;
                NotifyOfPropertyChange(() => SelectedCustomer);
            }
        }
        #endregion

        #region Constructors

        /// <summary>
        /// get data language from App.xaml resource
        /// </summary>
        private XmlDataProvider l_xmlProvider = (XmlDataProvider)Application.Current.Resources["Language"];

        /// <summary>
        /// Construction
        /// </summary>
        public SameCustomerDlgModel(customerVO[] sameCustomerList, customerSCO customerSearch)
        {
            try
            {
                if (sameCustomerList != null)
                {
                    CustomerList = new BindableCollection<customerVO>();
                    CustomerList.AddRange(sameCustomerList);
                    // The criteria are stored before GetPages runs, so later LoadData calls reuse
                    // the same filter.
                    this.customerSearch = customerSearch;
                    SelectedCustomer = CustomerList[0];
                    // The caller supplies the first page of records, so only the count is fetched
                    // here.
                    GetPages(customerSearch);
                }
            }
            catch (Exception ex)
            {
                logWriter.Write(string.Format("Exception when load data for same customer list", ex.ToString()), "General", (int)System.Diagnostics.TraceEventType.Error);
                // HandleException returns true when the policy asks for a rethrow. The bare throw
                // keeps the original stack trace.
                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                {
                    throw;
                }
            }

        }


        #endregion

        #region Method
        /// <summary>
        /// Function will get data for customer list
        /// </summary>
        public void LoadData()
        {
            try
            {
                logWriter.Write("Begin load data", "General", 2);
                // The list is cleared before the service call, so if the call throws, the dialog
                // is left empty rather than still showing the old page.
                CustomerList.Clear();
                // PageSelected is 1-based, matching the numbers offered in PageCustomersList.
                customerSearch.currentPage = PageSelected;
                var customer = dataService.searchCustomersForAdding(customerSearch);

                //Convert local time with client time zone
                if(customer != null)
                {
                    for(int i = 0; i < customer.Length; i++)
                    {
                        // DateTime.MinValue marks an unset date. Skipping it means the
                        // server-to-client time shift is applied only to real dates, and the
                        // marker stays recognizable.
                        if (!customer[i].birthday.Equals(DateTime.MinValue))
                        {
                            customer[i].birthday = ConvertDateTime.ConvertServerClientTimeDiff(customer[i].birthday);
                        }
                        if (!customer[i].joinDate.Equals(DateTime.MinValue))
                        {
                            customer[i].joinDate = ConvertDateTime.ConvertServerClientTimeDiff(customer[i].joinDate);
                        }
                    }
                }

                // A null or empty result is treated as "not found".
                if (customer != null && customer.Length > 0)
                {
                    CustomerList.AddRange(customer);
                    // The first row of the new page becomes the selection, replacing any selection
                    // from the previous page.
                    SelectedCustomer = CustomerList[0];
                }
                else
                {
                    HavePage = false;
                    // MAX_PAGE is zeroed before PageSelected is assigned, so the setter's
                    // notifications already see no further pages and disable Next and Last.
                    MAX_PAGE = 0;
                    PageSelected = 1;
                    DialogHelper.ShowWarningMessage(LanguageDOM.GetLanguageInstance(l_xmlProvider).GetLanguageByTagName("DataNotFound"));
                }
            }
            catch (Exception ex)
            {
                // An unreachable endpoint produces a localized warning and is swallowed; nothing
                // is logged or rethrown.
                if (ex is EndpointNotFoundException)
                {
                    DialogHelper.ShowWarningMessage(LanguageDOM.GetLanguageInstance(l_xmlProvider).GetLanguageByTagName("ServerDisconnect"));
                }
                else
                {
                    logWriter.Write(string.Format("Exception when load data for customer list", ex.ToString()), "General", (int)System.Diagnostics.TraceEventType.Error);
                    if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                    {
                        throw;
                    }
                }
            }
            // Runs after a successful load and after a swallowed error, but not when an exception
            // is rethrown.
            logWriter.Write("End load data", "General", 2);
        }

        /// <summary>
        /// Fetches the page held in PageSelected, then recounts pages only when something came
        /// back. The recount also sets PageSelected back to 1.
        /// </summary>
        public void InitialData()
        {
            try
            {
                LoadData();
                if (CustomerList != null && CustomerList.Count > 0)
                {
                    GetPages(customerSearch);
                }
            }
            catch (Exception ex)
            {
                logWriter.Write(string.Format("Exception when initial data for customer list", ex.ToString()), "General", (int)System.Diagnostics.TraceEventType.Error);
                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                {
                    throw;
                }
            }
        }

        private void GetPages(customerSCO pCustomerSearch)
        {
            logWriter.Write("Begin get pages", "General", 2);
            try
            {
                MAX_RECORDS = dataService.countCustomersForAdding(pCustomerSearch);
                // This is ceiling division. For example, with 45 records and a
                // Constants.MAX_RECORD of 20, (45 - 1) / 20 + 1 = 2 + 1 = 3 pages.
                MAX_PAGE = (int)(MAX_RECORDS - 1) / Constants.MAX_RECORD + 1;
                // A new collection replaces the old one, so the combobox receives a complete new
                // set of page numbers instead of incremental changes.
                PageCustomersList = new BindableCollection<int>();
                for (int i = 1; i <= MAX_PAGE; i++)
                {
                    PageCustomersList.Add(i);
                }
                if (MAX_PAGE > 0)
                {
                    PageSelected = 1;
                    HavePage = true;
                }
                // MAX_PAGE does not notify, so the Next and Last guards are raised here
                // explicitly. If PageSelected was not reassigned above, they would otherwise keep
                // stale values.
                NotifyOfPropertyChange(() => PageCustomersList);
                NotifyOfPropertyChange(() => CanGoNext);
                NotifyOfPropertyChange(() => CanGoLast);
            }
            catch (Exception ex)
            {
                if (ex is EndpointNotFoundException)
                {
                    DialogHelper.ShowWarningMessage(LanguageDOM.GetLanguageInstance(l_xmlProvider).GetLanguageByTagName("ServerDisconnect"));
                    // The failed count leaves MAX_RECORDS and MAX_PAGE as they were, since they
                    // are assigned only after the call returns.
                    return;
                }
                else
                {
                    logWriter.Write("End get pages", "General", 2);
                    if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                    {
                        throw;
                    }
                }
            }
        }
        /// <summary>
        /// Go First
        /// </summary>
        public void GoFirst()
        {
            // When the guard is false the page stays the same, but LoadData still runs and reloads
            // the current page.
            if (CanGoFirst)
            {
                PageSelected = 1;
            }
            LoadData();
        }
        /// <summary>
        /// Go Previous
        /// </summary>
        public void GoPrevious()
        {
            if (CanGoPrevious)
            {
                // Decrementing through the property raises the guard notifications, just as an
                // assignment does.
                PageSelected--;
            }
            LoadData();
        }
        /// <summary>
        /// Go Next
        /// </summary>
        public void GoNext()
        {
            if (CanGoNext)
            {
                PageSelected++;
            }
            LoadData();
        }
        /// <summary>
        /// GO Last
        /// </summary>
        public void GoLast()
        {
            if (CanGoLast)
            {
                // Jumps to the last page computed by the most recent GetPages.
                PageSelected = MAX_PAGE;
            }
            LoadData();
        }
        /// <summary>
        /// Events for Paging Combobox
        /// </summary>
        public void PagingProcess()
        {
            // Runs after a page is chosen in the combobox. LoadData queries whatever PageSelected
            // holds at this point.
            logWriter.Write("Begin paging when user enter into combobox", "General", 2);
            try
            {
                // LoadData handles its own errors, so this catch only sees exceptions that the
                // policy rethrew there.
                LoadData();
            }
            catch (Exception ex)
            {
                logWriter.Write("Begin paging when user enter into combobox", "General", 2);
                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                {
                    throw;
                }
            }
        }
        #endregion
    }
}
