/*
 * Lists payment types from the master data service one page at a time, with keyword search, bulk
 * delete and bulk save of edits. One search object holds the keyword, current page and page size,
 * and each load reads it. GetPaymentsList queues the service call on a dispatcher and selects the
 * first row returned. Each row that becomes selected is watched, and an edit to it adds it once to
 * a pending list. CanSave reflects that list, and Save sends it in one call and then reloads.
 * Delete uses the rows last reported by the view and can step back a page.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using BriviRen.ServicesInterface.MDITab;
using BriviRen.WSProxy.WcfMasterDataService;
using System.Windows;
using System.Windows.Data;
using Caliburn.Micro;
using BriviRen.Framework;
using MivoLix.ViewModels;
using System.Windows.Input;
using BriviRen.Services.MasterDataServices;
using System.ServiceModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using BriviRen.UserCtrls.DialogHelper;
using MivoLix.Views.Common;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;

namespace MivoLix.Views.MasterData.Payment
{
    public sealed class PaymentTypesListViewModel : MDITabViewBase<ISSMMasterDataService>
    {
        /// <summary>
        /// Bound flag. The constructor sets it to false after the first load is queued.
        /// </summary>
        bool _comboboxLoad;
        bool _CanViewPaymentType;
        /// <summary>
        /// The setter raises no change notification, so a command assigned after binding is not
        /// picked up by the view.
        /// </summary>
        ICommand _copyCmd;
        paymentTypeVO _selectedPayment;
        paymentTypeVO[] _PaymentsList;
        /// <summary>
        /// Rows edited since the last save. CheckEdit adds each row only once, and Save replaces
        /// the list after a successful update.
        /// </summary>
        List<paymentTypeVO> _updatePaymentTypeList;
        /// <summary>
        /// Search criteria shared by every load: keyword, page number and page size. Search and
        /// delete change them before reloading.
        /// </summary>
        public paymentTypeSCO _searchPayment;
        /// <summary>
        /// Runs load jobs. GetPaymentsList clears its pending jobs before queuing a new one.
        /// </summary>
        CALDAVIODispatcher Dispatcher;
        public bool ComboboxLoad
        {
            get { return _comboboxLoad; }
            set
            {
                _comboboxLoad = value;
                NotifyOfPropertyChange(() => ComboboxLoad);
            }
        }
        public ICommand CopyCmd
        {
            get { return _copyCmd; }
            set
            {
                _copyCmd = value;
            }
        }
        public ICommand SearchCmd { get; set; }
        public string KeyWordString { get; set; }
        int pageSelected;
        public int PageSelected
        {
            get { return pageSelected; }
            set
            {
                pageSelected = value;
                NotifyOfPropertyChange(() => PageSelected);
            }
        }
        public paymentTypeVO SelectedPayment
        {
            get { return _selectedPayment; }
            // Subscribes CheckEdit to every row that becomes selected, so later edits to that row
            // queue it for saving.
            set
            {
                _selectedPayment = value;
                if (SelectedPayment != null)
                {
                    SelectedPayment.PropertyChanged += CheckEdit;
                }
                NotifyOfPropertyChange(() => SelectedPayment);
            }
        }

        /// <summary>
        /// Queues the row that raised the change.
        /// </summary>
        private void CheckEdit(object sender, PropertyChangedEventArgs e)
        {
            // The Contains check keeps one entry per row even when several of its properties
            // change. CanSave is only re-raised when a new row joins the list.
            if (!_updatePaymentTypeList.Contains((paymentTypeVO)sender))
            {
                _updatePaymentTypeList.Add((paymentTypeVO)sender);
                NotifyOfPropertyChange(() => CanSave);
            }
        }

        public paymentTypeVO[] PaymentsList
        {
            get { return _PaymentsList; }
            set
            {
                _PaymentsList = value;
                NotifyOfPropertyChange(() => PaymentsList);
            }
        }

        /// <summary>
        /// Computed with no backing field, so Save must raise its change notification after
        /// clearing the list. Under Caliburn.Micro's Can-prefix convention, this guards the Save
        /// action.
        /// </summary>
        public bool CanSave
        {
            get
            {
                return _updatePaymentTypeList.Count > 0;
            }
        }
        public PaymentTypesListViewModel()
        {
            // The page must be set before the search object is built, so the first request asks
            // for page 1.
            pageSelected = 1;
            var securityService = base.securityService;
            XmlDataProvider xdp = (XmlDataProvider)Application.Current.Resources["Language"];
            DisplayName = LanguageDOM.GetLanguageInstance(xdp).GetLanguageByTagName("PaymentTypeList");
            // The dispatcher and the update list must exist before GetPaymentsList queues the
            // first load, because the load and the row selection it triggers use them.
            Dispatcher = new CALDAVIODispatcher(true);
            _updatePaymentTypeList = new List<paymentTypeVO>();
            _searchPayment = new paymentTypeSCO()
            {
                advancedSearchText = "",
                currentPage = this.PageSelected,
                maxResult = Constants.MAX_RECORD
            };
            GetPaymentsList();
            SearchCmd = new DelegateCommand(SearchPaymentByCode);
            ComboboxLoad = false;
        }
        public void GetPaymentsList()
        {
            logWriter.Write("Begin get PaymentsList", "General", 2);
            JobWithoutParam job1 = null;
            // Pending jobs from an earlier search or reload are dropped, so only the newest
            // request is queued.
            if (Dispatcher.IsRunning)
            {
                Dispatcher.ClearAllJobs();
            }
            Dispatcher.AddJob(job1 = new JobWithoutParam(() =>
            {
                try
                {
                    // A null or empty result means nothing matched; the first row is selected
                    // otherwise.
                    PaymentsList = dataService.GetPaymentType(_searchPayment);
                    if (PaymentsList != null && PaymentsList.Length > 0)
                    {
                        SelectedPayment = PaymentsList[0];
                    }
                    else
                    {
                        string dataNotFound = Common.LanguageResource.DataNotFound;
                        string warning = Common.LanguageResource.Warning;
                        DialogHelper.ShowWarningMessage(dataNotFound);
                    }
                }
                catch (Exception ex)
                {
                    // Logs, then lets the "UI Policy" exception policy decide whether the error is
                    // rethrown.
                    logWriter.Write("End get PaymentsList", "General", 2);
                    if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                    {
                        throw;
                    }
                }
            }));
        }
        public void AddNewPayment()
        {
            logWriter.Write("Begin add new Payment", "General", 2);
            try
            {
                MainView.Open_AddPaymentType();
            }
            catch (Exception ex)
            {
                logWriter.Write("End add new Payment", "General", 2);
                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                {
                    throw;
                }
            }
        }
        public void SearchPaymentByCode()
        {
            logWriter.Write("Begin search Payment", "General", 2);
            try
            {
                // Only the keyword changes here, so the search runs against whatever page the
                // search object currently holds.
                _searchPayment.advancedSearchText = KeyWordString;
                GetPaymentsList();
            }
            catch (EndpointNotFoundException)
            {
                string connectError = Common.LanguageResource.ServerDisconnect;
                string warning = Common.LanguageResource.Warning;
                DialogHelper.ShowWarningMessage(connectError);
            }
            catch (Exception ex)
            {
                logWriter.Write("End search Payment", "General", 2);
                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                {
                    throw;
                }
            }
        }

        IList _deletePaymentType;
        public void OnSelectedPaymentTypeList(IList list)
        {
            // Holds the view's current multi-selection. It must be set before DeletePayment runs,
            // since that method reads its Count.
            _deletePaymentType = list;
        }
        public void DeletePayment()
        {
            logWriter.Write("Begin delete PaymentTypeList", "General", 2);
            try
            {
                List<int> deleteobjs = new List<int>();

                if (_deletePaymentType.Count > 0)
                {
                    var confirmMsg = Common.LanguageResource.DeletePaymentTypeMessage;
                    var confirmTitle = Common.LanguageResource.ConfirmMessage;
                    if (DialogHelper.ShowMessage(confirmMsg, confirmTitle, MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                    {
                        try
                        {
                            // Items that are not paymentTypeVO are skipped, so only their ids are
                            // sent.
                            foreach (var item in _deletePaymentType)
                            {
                                var paymentType = item as paymentTypeVO;
                                if (paymentType != null)
                                {
                                    deleteobjs.Add(paymentType.paymentTypeId);
                                }
                            }

                            // An EndpointNotFoundException from this call lands in the inner catch
                            // below, because that catch takes every Exception inside this try.
                            dataService.DeletePaymentType(deleteobjs.ToArray());
                            // When every row on the page was deleted, the page is empty: go back
                            // one page and reload, or on page 1 reload the first page so any
                            // remaining records fill it.
                            if (deleteobjs.Count == PaymentsList.Length)
                            {
                                if (PageSelected > 1)
                                {
                                    PageSelected -= 1;
                                    _searchPayment.currentPage = PageSelected;
                                    GetPaymentsList();
                                }
                                else
                                {
                                    PageSelected = 1;
                                    // The grid is emptied first so it shows no deleted rows if the
                                    // reload finds nothing.
                                    PaymentsList = new paymentTypeVO[0];
                                    _searchPayment.currentPage = PageSelected;
                                    GetPaymentsList();
                                }
                            }
                            else
                            {
                                GetPaymentsList();
                            }
                        }
                        catch (Exception ex)
                        {
                            logWriter.Write("End delete PaymentTypeList", "General", 2);
                            if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                            { throw; }
                        }
                    }
                }
            }
            catch (EndpointNotFoundException)
            {
                string connectError = Common.LanguageResource.ServerDisconnect;
                string warning = Common.LanguageResource.Warning;
                DialogHelper.ShowWarningMessage(connectError);
            }
            catch (Exception ex)
            {
                logWriter.Write("End delete Card", "General", 2);
                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                {
                    throw;
                }
            }
        }

        public void Save()
        {
            logWriter.Write("Begin save Payment", "General", 2);

            try
            {
                // Sends every queued row in one call. If this throws, the list is kept, so the
                // rows stay queued and CanSave stays true.
                dataService.UpdatePaymentType(_updatePaymentTypeList.ToArray());
                _updatePaymentTypeList = new List<paymentTypeVO>();
                CurrentTaskStatus = Common.LanguageResource.DataSavedSuccess;
                DialogHelper.ShowInformationMessage(CurrentTaskStatus);
                NotifyOfPropertyChange(() => CanSave);
                // Reloads so the grid shows the server's copy of the saved rows.
                GetPaymentsList();               
            }
            catch (EndpointNotFoundException)
            {
                string connectError = Common.LanguageResource.ServerDisconnect;
                string warning = Common.LanguageResource.Warning;
                DialogHelper.ShowWarningMessage(connectError);
            }
            catch (Exception ex)
            {
                logWriter.Write("End save Payment", "General", 2);
                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                {
                    throw;
                }
            }
        }

        public void Close()
        {
            // Asks this screen's Caliburn.Micro conductor to close it.
            TryClose();
        }
    }
}
