/*
 * Backs an MDI tab that creates a new payment type. The constructor sets the tab title, creates a
 * dispatcher and queues a load of two lookup lists from the data service: action types and payment
 * groups. CanSave and CanSaveNew require an action, a group and a name, and they are raised again
 * whenever a selection changes or any property of NewPaymentType changes. Save and SaveNew both
 * call AddNewPayment, which copies the selected codes onto NewPaymentType, sends it to the service
 * and sets the shared success flag that they read straight afterwards. SearchPaymentByCode hands
 * the keyword to the payment type list tab and activates it.
 */
using System;
using System.Windows;
using Microsoft.Win32;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using MivoLix.ViewModels;
using Caliburn.Micro;
using BriviRen.ServicesInterface.MDITab;
using System.ServiceModel;
using BriviRen.Framework;
using System.Windows.Input;
using System.Windows.Data;
using BriviRen.Services.MasterDataServices;
using BriviRen.WSProxy.WcfMasterDataService;
using MivoLix.Views.Common;
using BriviRen.Security;
using BriviRen.UserCtrls.DialogHelper;
using Microsoft.Practices.SmartClient;


namespace MivoLix.Views.MasterData.Payment
{
    public sealed class AddPaymentTypeViewModel : MDITabViewBase<ISSMMasterDataService>
    {
        private bool _CanAddPaymentType;
        public ICommand SearchCmd { get; set; }
        public String KeyWordString { get; set; }

        private paymentTypeVO _newPaymentType;
        public paymentTypeVO NewPaymentType
        {
            get { return _newPaymentType; }
            set
            {
                _newPaymentType = value;
                NotifyOfPropertyChange(() => NewPaymentType);
                if (NewPaymentType != null)
                {
                    // Bindings edit fields such as paymentTypeName on the object itself, which
                    // never runs this setter, so subscribing is what lets those edits update the
                    // save guards.
                    NewPaymentType.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(CheckPaymentType);
                }
            }
        }

        private typeVO _selectedPayment;
        public typeVO SelectedPayment
        {
            get { return _selectedPayment; }
            set
            {
                _selectedPayment = value;
                NotifyOfPropertyChange(() => SelectedPayment);
                // CanSave and CanSaveNew depend on this selection, so the save controls must be
                // told to check them again.
                NotifyOfPropertyChange(() => CanSave);
                NotifyOfPropertyChange(() => CanSaveNew);

            }
        }
        private typeVO _selectedPaymentGroup;
        public typeVO SelectedPaymentGroup
        {
            get { return _selectedPaymentGroup; }
            set
            {
                _selectedPaymentGroup = value;
                NotifyOfPropertyChange(() => SelectedPaymentGroup);
                NotifyOfPropertyChange(() => CanSave);
                NotifyOfPropertyChange(() => CanSaveNew);
            }
        }

        /// <summary>
        /// Runs for every property change on the current NewPaymentType. It ignores which property
        /// changed and raises both guards again.
        /// </summary>
        private void CheckPaymentType(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            NotifyOfPropertyChange(() => CanSave);
            NotifyOfPropertyChange(() => CanSaveNew);
        }

        private typeVO[] _PaymentsList;
        public typeVO[] PaymentsList
        {
            get { return _PaymentsList; }
            set
            {
                _PaymentsList = value;
                NotifyOfPropertyChange(() => PaymentsList);
            }
        }

        private typeVO[] _PaymentsGroupList;
        public typeVO[] PaymentsGroupList
        {
            get { return _PaymentsGroupList; }
            set
            {
                _PaymentsGroupList = value;
                NotifyOfPropertyChange(() => PaymentsGroupList);
            }
        }

        public bool CanSave
        {
            // All three inputs are needed. For example, with an action and a group chosen but an
            // empty name, the result is false. NewPaymentType is read without a null check, and
            // the constructor assigns it before any binding can read this.
            get { return SelectedPayment != null && SelectedPaymentGroup != null && !String.IsNullOrEmpty(NewPaymentType.paymentTypeName); }
        }
        public bool CanSaveNew
        {
            // Has the same requirements as CanSave. It is a separate property so that Caliburn's
            // Can-prefix convention can pair it with the SaveNew method.
            get { return CanSave; }
        }

        CALDAVIODispatcher Dispatcher;

        public AddPaymentTypeViewModel()
        {
            var securityService = this.securityService;
            XmlDataProvider provider = (XmlDataProvider)Application.Current.Resources["Language"];

            this.DisplayName =
                LanguageDOM.GetLanguageInstance(provider).GetLanguageByTagName("AddPaymentType");
            // Must exist before GetPaymentActionsList runs, because that method queues its work on
            // this dispatcher.
            Dispatcher = new CALDAVIODispatcher(true);
            SearchCmd = new DelegateCommand(SearchPaymentByCode);
            // Assigning through the property subscribes CheckPaymentType and gives CanSave a
            // non-null object to read.
            NewPaymentType = new paymentTypeVO();
            GetPaymentActionsList();
        }

        public void GetPaymentActionsList()
        {
            logWriter.Write("Begin get PaymentsList");
            // The lookups run as a job queued on the dispatcher. Each list setter raises its own
            // change notification when its result is assigned.
            Dispatcher.AddJob(() =>
            {
                try
                {
                    // Both lists come from the same lookup call with different classes. If the
                    // first call throws, the group list is never loaded.
                    PaymentsList = this.dataService.GetTypeByClass(TypeClass.PAYMENT_ACTION_TYPE);
                    PaymentsGroupList = this.dataService.GetTypeByClass(TypeClass.PAYMENT_TYPE_GROUP);
                }
                catch (Exception exc)
                {
                    logWriter.Write("End get PaymentsList");
                    // The "UI Policy" decides whether the exception is rethrown or swallowed.
                    if (Microsoft.Practices.EnterpriseLibrary.ExceptionHandling.ExceptionPolicy.HandleException(exc, "UI Policy"))
                        throw;
                }
            }
            );
        }

        /// <summary>
        /// Returns false when the name is empty or no action is selected. Unlike CanSave, it does
        /// not check the group.
        /// </summary>
        private bool ValidateData()
        {
            if (String.IsNullOrEmpty(NewPaymentType.paymentTypeName) || (SelectedPayment == null))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Result flag shared between methods: AddNewPayment writes it, and Save and SaveNew read
        /// it right after calling it.
        /// </summary>
        private bool success = new bool();

        public void AddNewPayment()
        {
            logWriter.Write("Begin add new Payment");
            // Cleared first so that every failure path, including the catch blocks, leaves it
            // false.
            success = false;
            try
            {
                // The action code is a string parsed to an int. A code that is not numeric throws
                // FormatException, which reaches the general catch below and is reported as a
                // failure.
                NewPaymentType.actionType = int.Parse(SelectedPayment.code);
                NewPaymentType.paymentTypeGroupCode = SelectedPaymentGroup.code;

                // A result of 0 counts as failure, and any other value counts as saved.
                if (this.dataService.AddPaymentType(NewPaymentType) == 0)
                {
                    this.CurrentTaskStatus = LanguageResource.Failed;
                }
                else
                {
                    this.CurrentTaskStatus = LanguageResource.DataSavedSuccess;
                    success = true;
                }
                DialogHelper.ShowInformationMessage(this.CurrentTaskStatus);
            }
            catch (EndpointNotFoundException)
            {
                // The server could not be reached. The user sees a warning, and success stays
                // false.
                var msg = LanguageResource.ServerDisconnect;
                var WARNING = LanguageResource.Warning;
                DialogHelper.ShowWarningMessage(msg);
            }
            catch (System.Exception exc)
            {
                {
                    this.CurrentTaskStatus = LanguageResource.Failed;
                    // Business faults carry an error code that is translated into a localized
                    // message. Other exceptions show the failure status and pass through the UI
                    // policy, which may rethrow.
                    if (exc is FaultException<BusinessException>)
                    {
                        FaultException<BusinessException> detailEx = exc as FaultException<BusinessException>;

                        DialogHelper.ShowErrorMessage(LanguageResource.GetLanguage(WSErrorCode.TranslateErrorCode(detailEx.Detail.errorCode)));
                    }
                    else
                    {
                        DialogHelper.ShowInformationMessage(this.CurrentTaskStatus);
                        logWriter.Write("End add new Payment Type");
                        if (Microsoft.Practices.EnterpriseLibrary.ExceptionHandling.ExceptionPolicy.HandleException(exc, "UI Policy"))
                            throw;
                    }
                }
                success = false;
            }
        }

        public void SearchPaymentByCode()
        {
            logWriter.Write("Begin search Payment");
            try
            {
                // Reuses the list tab if it is already open, and otherwise creates a new one.
                PaymentTypesListViewModel mdiView = base.MainView.GetMDIView<PaymentTypesListViewModel>() ?? new PaymentTypesListViewModel();

                // The keyword is set as the list's advanced search text before the list reloads,
                // so the reload uses it.
                mdiView._searchPayment.advancedSearchText = this.KeyWordString;
                mdiView.GetPaymentsList();
                base.MainView.ActivateItem(mdiView);
            }
            catch (EndpointNotFoundException)
            {
                var msg = LanguageResource.ServerDisconnect;
                var WARNING = LanguageResource.Warning;
                DialogHelper.ShowWarningMessage(msg);
            }
            catch (Exception exc)
            {
                logWriter.Write("End search Payment");
                if (Microsoft.Practices.EnterpriseLibrary.ExceptionHandling.ExceptionPolicy.HandleException(exc, "UI Policy"))
                    throw;
            }
        }

        public void ClearAll()
        {
            this.KeyWordString = "";
        }

        public void OpenFileDialog()
        {
            Microsoft.Win32.OpenFileDialog dlg = new Microsoft.Win32.OpenFileDialog();
            dlg.Filter = "(*.BMP;*.JPG;*.GIF)|*.BMP;*.JPG;*.GIF";
            bool? Result = DialogHelper.ShowOpenFileDialog(dlg);
            App._fpreset();
            if (Result == true)
            {
                // Only the file name, without its folder, is stored on the new payment type.
                NewPaymentType.iconPath = dlg.SafeFileName;
            }
            // Raises change notifications for every property so the view picks up the new icon
            // path.
            Refresh();
        }

        public void Save()
        {
            AddNewPayment();
            if (success)
            {
                // The list is refreshed only if its tab is open. The tab closes only after a
                // successful add.
                PaymentTypesListViewModel parent = base.MainView.GetMDIView<PaymentTypesListViewModel>();
                if (parent != null)
                {
                    parent.GetPaymentsList();
                }
                base.TryClose();
            }
        }
        public void SaveNew()
        {
            AddNewPayment();
            if (success)
            {

                // A fresh object and cleared selections make CanSave false until the user fills in
                // the form again. The setter also subscribes the guard handler to the new object.
                NewPaymentType = new paymentTypeVO();
                SelectedPayment = null;
                SelectedPaymentGroup = null;
                PaymentTypesListViewModel parent = base.MainView.GetMDIView<PaymentTypesListViewModel>();
                if (parent != null)
                {
                    parent.GetPaymentsList();
                }
            }
        }
        public void Close()
        {
            base.TryClose();
        }
    }
}
