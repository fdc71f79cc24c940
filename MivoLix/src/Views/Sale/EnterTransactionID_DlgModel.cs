/*
 * Holds the state of a sale dialog that asks for a transaction ID, a service choice or a sample
 * reason, depending on the payment type given to the constructor. The constructor picks the title
 * and message text and makes at most one of five input panels visible. For type 4 it also loads
 * the reason codes. A picker can fill the receipt number and ID through SelectedDeposit, and OnOK
 * or the Return key confirms. Only for type 1 is the voucher checked by the local sale service
 * before the dialog closes.
 */
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using MivoLix.Views.Common;
using Caliburn.Micro;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration;
using BriviRen.Framework;
using BriviRen.Services.LocalService;
using System;
using System.Windows.Interop;
using BriviRen.WSProxy.WcfMasterDataService;
using MivoLix.Views.Sale.Objects;
using System.Windows.Controls;

namespace MivoLix.Views.Sale
{
    public class EnterTransactionID_DlgModel : Screen
    {
        private string transactionId;
        public string Message { get; set; }
        public string TransactionID
        {
            get
            {
                return transactionId;
            }
            set
            {
                // Stored after passing through StringHelper.Trim, so OnOK, Wnd_KeyDown and
                // DescriptionString read that result rather than the raw input.
                transactionId = StringHelper.Trim(value);
                NotifyOfPropertyChange(() => TransactionID);
            }
        }
        /// <summary>
        /// Set only by SelectedDeposit; it stays null when the ID was typed by hand.
        /// </summary>
        public string ReceiptNo { get; private set; }

        /// <summary>
        /// These are plain auto-properties that raise no change notice when set, so the constructor
        /// raises one for each of them after choosing which panel to show.
        /// </summary>
        public Visibility VoucherVisibility { get; set; }
        public Visibility ServiceVisibility { get; set; }
        public Visibility VoucherServiceVisibility { get; set; }
        public Visibility SampleVisibility { get; set; }
        public Visibility VoucherAmtServiceVisibility { get; set; }

        public string DescriptionString()
        {
            return TransactionID;
        }

        public BindableCollection<string> ItemsSource { get; set; }
        public BindableCollection<ItemVO> ItemsSourceService { get; set; }
        public BindableCollection<ServiceVO> IS_VoucherSerAmt { get; set; }
        
        private string _listService;
        public string ListService
        {
            get
            {
                return _listService;
            }
            set
            {
                _listService = value;
                NotifyOfPropertyChange(() => ListService);
            }
        }

        /// <summary>
        /// The reason picked for a sample item: one of the store's reason codes.
        /// </summary>
        private categoryVO _listCategory;
        public categoryVO ListCategory
        {
            get
            {
                return _listCategory;
            }
            set
            {
                _listCategory = value;
                NotifyOfPropertyChange(() => ListCategory);
            }
        }

        /// <summary>
        /// The reasons offered for a sample item (payment type 4): the categories of class
        /// REASON_CODE that MasterData keeps.
        /// </summary>
        public BindableCollection<categoryVO> ReasonCodes { get; set; }

        private bool _autoApplyReason;
        public bool AutoApplyReason
        {
            get
            {
                return _autoApplyReason;
            }
            set
            {
                _autoApplyReason = value;
                NotifyOfPropertyChange(() => AutoApplyReason);
            }
        }

        private IList iListService;
        public IList IListService
        {
            get
            {
                return iListService;
            }
            set
            {
                iListService = value;
                NotifyOfPropertyChange(() => IListService);
            }
        }

        private LogWriter m_logWriter = Microsoft.Practices.EnterpriseLibrary.Common.Configuration.EnterpriseLibraryContainer.Current.GetInstance<LogWriter>();

        /// <summary>
        /// Kept so that OnOK knows whether to validate the ID as a voucher, which is done only for
        /// type 1.
        /// </summary>
        private int paymentType;

        /// <summary>
        /// payType selects the panel, with 1 to 5 handled. Any other value leaves every panel
        /// collapsed and sets neither DisplayName nor Message.
        /// </summary>
        public EnterTransactionID_DlgModel(int payType)
        {
            VoucherVisibility = Visibility.Collapsed;
            ServiceVisibility = Visibility.Collapsed;
            VoucherServiceVisibility = Visibility.Collapsed;
            SampleVisibility = Visibility.Collapsed;
            VoucherAmtServiceVisibility = Visibility.Collapsed;
            paymentType = payType;
            // An empty ArrayList[] gives bindings a non-null IList with zero items. Being an
            // array, it is fixed-size, so Add on it throws.
            IListService = new ArrayList[0];
            switch (payType)
            {
                // Type 1 shows the voucher entry panel, the only case whose ID OnOK validates.
                case 1:
                    DisplayName = LanguageResource.GetLanguage("EnterVoucherTitle");
                    Message = LanguageResource.GetLanguage("EnterVoucherBody");
                    NotifyOfPropertyChange(() => Message);
                    VoucherVisibility = Visibility.Visible;
                    break;
                case 2:
                    DisplayName = LanguageResource.GetLanguage("EnterServiceTitle");
                    Message = LanguageResource.GetLanguage("EnterServiceBody");
                    NotifyOfPropertyChange(() => Message);
                    ServiceVisibility = Visibility.Visible;
                    break;
                // Types 2, 3 and 5 share the service title and message text and differ only in
                // which panel they make visible.
                case 3:
                    DisplayName = LanguageResource.GetLanguage("EnterServiceTitle");
                    Message = LanguageResource.GetLanguage("EnterServiceBody");
                    NotifyOfPropertyChange(() => Message);
                    VoucherServiceVisibility = Visibility.Visible;
                    break;
                case 4:
                    DisplayName = LanguageResource.GetLanguage("EnterReasonTitle");
                    Message = LanguageResource.GetLanguage("EnterReasonBody");
                    NotifyOfPropertyChange(() => Message);
                    SampleVisibility = Visibility.Visible;
                    // The first reason is chosen until the cashier picks another, so OK always
                    // hands back a reason when the store has any.
                    var reasonCodes = BriviRen.Common.MasterData.ReasonCodes;
                    // If MasterData has no reason list, ReasonCodes stays null and ListCategory
                    // stays unset.
                    if (reasonCodes != null)
                    {
                        ReasonCodes = new BindableCollection<categoryVO>(reasonCodes);
                        if (ReasonCodes.Count > 0)
                        {
                            ListCategory = ReasonCodes[0];
                        }
                    }
                    break;
                case 5:
                    DisplayName = LanguageResource.GetLanguage("EnterServiceTitle");
                    Message = LanguageResource.GetLanguage("EnterServiceBody");
                    NotifyOfPropertyChange(() => Message);
                    VoucherAmtServiceVisibility = Visibility.Visible;
                    break;
            }
            // Raised after the switch so the view picks up the one panel made visible, and the
            // collapsed state of the rest.
            NotifyOfPropertyChange(() => VoucherVisibility);
            NotifyOfPropertyChange(() => ServiceVisibility);
            NotifyOfPropertyChange(() => VoucherServiceVisibility);
            NotifyOfPropertyChange(() => SampleVisibility);
            NotifyOfPropertyChange(() => VoucherAmtServiceVisibility);
        }

        /// <summary>
        /// Callback for a deposit picker. The first receipt string becomes ReceiptNo and the second
        /// becomes the trimmed TransactionID. Setting p_bolCloseMe to true tells the caller to
        /// close the picker. Focus then moves to OK, so Return or a click confirms the choice.
        /// </summary>
        public void SelectedDeposit(object sender, string p_strReceiptNo, string p_strReceiptNo2, ref bool p_bolCloseMe)
        {
            this.ReceiptNo = p_strReceiptNo;
            this.TransactionID = p_strReceiptNo2;
            NotifyOfPropertyChange(() => TransactionID);
            p_bolCloseMe = true;
            EnterTransactionID_Dlg _control = this.GetView() as EnterTransactionID_Dlg;
            // GetView returns nothing usable when no view is attached or the view is of another
            // type, and then the focus step is skipped.
            if (_control != null)
            {
                _control.m_btnOK.Focus();
            }

        }

        /// <summary>
        /// Closing with true marks the dialog as confirmed. For type 1, CheckIsNormalVoucher is
        /// called with the ID and true. On failure, the mode it returns is passed to
        /// ShowErrorVoucher and the dialog stays open so the ID can be entered again. Other types
        /// close with no check.
        /// </summary>
        public void OnOK()
        {
            if (this.paymentType == 1)
            {
                ISaleLocalService _service = CALDAVIOUnityContainer.Current.GetInstance<BriviRen.Services.LocalService.ISaleLocalService>();
                int _mode = 0;
                if (_service.CheckIsNormalVoucher(TransactionID, out _mode, true))
                {
                    TryClose(true);
                }
                else
                {
                    BriviRen.UserCtrls.DialogHelper.DialogHelper.ShowErrorVoucher(TransactionID, _mode);
                }
            }
            else
            {
                TryClose(true);
            }
        }

        /// <summary>
        /// Only Return acts. A null, empty or whitespace-only ID is ignored, so this key cannot
        /// confirm an empty entry.
        /// </summary>
        public void Wnd_KeyDown(KeyEventArgs p_EventArgs)
        {
            if (p_EventArgs.Key == Key.Return)
            {
                if (!string.IsNullOrWhiteSpace(TransactionID))
                    OnOK();
            }
        }
    }
}
