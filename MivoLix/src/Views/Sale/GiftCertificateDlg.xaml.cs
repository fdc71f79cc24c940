/*
 * Two Caliburn.Micro screen models back small dialogs: one holds alert text and closes with a true
 * or false result, and the other records a new gift certificate. The gift certificate model fills
 * its payment type and card type lists from the database when constructed. Each change to amount,
 * code, payment type or card type recomputes CanOK_Click. OK_Click checks the input, inserts a
 * voucher_gift_tbl row, passes a converted copy to the sync upload service and closes with true.
 * The customer name and phone arrive through the ICustomerSelectionChanged callback after the
 * advanced search. The shared SQL connections are closed after each database step.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using Caliburn.Micro;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using BriviRen.DBEntity;
using BriviRen.Framework;
using BriviRen.UserCtrls.DialogHelper;
using BriviRen.UserCtrls.AutoComplete;
using MivoLix.Views.Sale.PoS.PoSHelper;

namespace MivoLix.Views.Sale
{
    /// <summary>
    /// Dialog model whose result is the bool given to TryClose: true from OnOK and false from
    /// OnClose.
    /// </summary>
    public class AlertAllegryModel : Screen
    {
        private string _alertContent;
        /// <summary>
        /// The setter raises no change notification, so only a value set before the view reads the
        /// binding is shown; later changes are not pushed to the view.
        /// </summary>
        public string AlertContent
        {
            get { return _alertContent; }
            set
            {
                _alertContent = value;
            }
        }

        public void OnOK()
        {
            TryClose(true);
        }
        public void OnClose()
        {
            TryClose(false);
        }
    }
    
    /// <summary>
    /// Implementing ICustomerSelectionChanged lets OpenAdvanceSearchCustomer pass this instance as
    /// the receiver of the customer that the search picks.
    /// </summary>
    public class GiftCertificate_DlgModel : Screen ,ICustomerSelectionChanged
    {
        private int _cardTypeSelectIndex;
        /// <summary>
        /// Setting the index also refreshes CanEnable, because CanEnable is computed from this
        /// field.
        /// </summary>
        public int CardTypeSelectIndex
        {
            get
            {
                return _cardTypeSelectIndex;
            }
            set
            {
                _cardTypeSelectIndex = value;
                NotifyOfPropertyChange(() => CardTypeSelectIndex);                
                NotifyOfPropertyChange(() => CanEnable);
            }
        }

        /// <summary>
        /// Xem loai la opt nao duoc click
        /// </summary>
        /// <value>The can enable.</value>
        public bool CanEnable
        {
            // The field starts at 0, so this is true until some other index is set.
            get { return _cardTypeSelectIndex == 0; }
        }


        /// <summary>
        /// True only when a payment type is selected and its lower-cased Name equals "credit". It
        /// tests the name, not Action, so it can disagree with CardTypeEnabled, which is driven by
        /// Action 1.
        /// </summary>
        public bool CanEnablePaymentType
        {
            get
            {
                bool _result = false;

                if (SelectedPaymentType != null)
                {
                    _result = SelectedPaymentType.Name.ToLower().Equals("credit");
                }
                return _result;
            }
        }

        /// <summary>
        /// Used by OnCustomer_SelectionChanged to turn a customer code into a name and phone.
        /// </summary>
        private CustomerHelper CustomerHelperObj = new CustomerHelper();

        /// <summary>
        /// Resolved from the Enterprise Library container when the instance is created. Load and
        /// save exceptions are written here under category "General" with priority 3.
        /// </summary>
        private LogWriter m_logWriter = EnterpriseLibraryContainer.Current.GetInstance<LogWriter>();

        /// <summary>
        /// Both lists are filled synchronously. If a load throws, the exception is only logged, and
        /// that collection may stay null or be partly filled.
        /// </summary>
        public GiftCertificate_DlgModel()
        {
            LoadCardType();
            LoadPaymentType();
        }

        #region Properties

        private decimal _Amount;
        public decimal Amount
        {
            get { return _Amount; }
            // Amount, Code and DepositRefer notify only CanOK_Click, not their own property names.
            set { _Amount = value; NotifyOfPropertyChange(() => CanOK_Click); }
        }

        private string _Code;
        public string Code
        {
            get { return _Code; }
            set { _Code = value; NotifyOfPropertyChange(() => CanOK_Click); }
        }

        private PaymentType _SelectedPaymentType;
        public PaymentType SelectedPaymentType
        {
            get { return _SelectedPaymentType; }
            set 
            { 
                _SelectedPaymentType = value;

                // A new payment type whose Action is 0 clears the card type. Any other Action
                // keeps the current card type, and a null selection leaves it unchanged.
                if (_SelectedPaymentType != null)
                {
                    //case payment vs cash
                    SelectedCardType = _SelectedPaymentType.Action == 0 ? null : SelectedCardType;
                }

                // CanOK_Click depends on the payment type's Action and on the card type, so both
                // conditions must be refreshed here.
                NotifyOfPropertyChange(() => CanOK_Click);
                NotifyOfPropertyChange(() => CanEnablePaymentType);
            }
        }

        private CardType _SelectedCardType;
        public CardType SelectedCardType
        {
            get { return _SelectedCardType; }
            set 
            { 
                _SelectedCardType = value;
                NotifyOfPropertyChange(() => CanOK_Click);
            }
        }

        /// <summary>
        /// Only PaymentType_SelectionChanged and SetPaymentType assign this. Each of them raises
        /// the notification itself, because the auto-property cannot.
        /// </summary>
        public bool CardTypeEnabled
        {
            get;
            private set;
        }

        /// <summary>
        /// CustomerName and CustomerPhone are plain auto-properties, so OnCustomer_SelectionChanged
        /// raises their notifications after setting them.
        /// </summary>
        public string CustomerName { get; set; }

        /// <summary>
        /// Does nothing if the main window's DataContext is not a MainWindowModel. Otherwise this
        /// model is passed along to receive the search result.
        /// </summary>
        public void OpenAdvanceSearchCustomer()
        {
            MainWindowModel _vm = System.Windows.Application.Current.MainWindow.DataContext as MainWindowModel;
            if (_vm != null) _vm.Open_AdvanceSearchCustomer(this);
        }

        private string _DepositRefer;
        public string DepositRefer
        {
            get { return _DepositRefer; }
            set { _DepositRefer = value; NotifyOfPropertyChange(() => CanOK_Click); }
        }

        public string CustomerPhone { get; set; }

        public System.Collections.ObjectModel.ObservableCollection<PaymentType> PaymentTypes
        {
            get ;
            private set ;
        }

        public System.Collections.ObjectModel.ObservableCollection<CardType> CardTypes
        {
            get;
            private set;
        }
        #endregion


        #region Methods
        
        /// <summary>
        /// Reads the credit_card_type_tbl rows whose delete_flag is false and appends one CardType
        /// per row. Rows are added to any existing collection rather than replacing it.
        /// </summary>
        private void LoadCardType()
        {
            try
            {
                using (RmsEntities context = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
                {
                    if (context.credit_card_type_tbl != null)
                    {
                        // Projecting to an anonymous type selects only the id and name. The query
                        // runs when the foreach enumerates it, while the context is still open.
                        var result = context.credit_card_type_tbl.Where(ct => ct.delete_flag == false).Select(ct => new { credit_card_type_id = ct.credit_card_type_id, credit_card_type_name = ct.credit_card_type_name });

                        if (result != null)
                        {
                            if (CardTypes == null) CardTypes = new System.Collections.ObjectModel.ObservableCollection<CardType>();
                            foreach (var ct in result)
                            {
                                CardTypes.Add(new CardType() { ID = ct.credit_card_type_id, Name = ct.credit_card_type_name });
                            }
                            // Needed because the private auto-setter does not notify when the
                            // collection is first created.
                            NotifyOfPropertyChange(() => CardTypes);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                m_logWriter.Write(string.Format("[POS] Payin_DlgModel::LoadCardType throw exception [{0}]", ex.Message), "General", 3);
            }
            finally
            {
                // Runs whether the query succeeded or not, so the shared connections are released
                // even after a logged exception.
                SQLConnectionManager.CloseSharedConnections();
            }
        }

        /// <summary>
        /// Follows the same pattern as LoadCardType for payment_type_tbl, keeping only non-deleted
        /// rows with action_type 0, 1 or 3. Each row's action_type becomes PaymentType.Action,
        /// which decides card-type handling in the rest of the model.
        /// </summary>
        private void LoadPaymentType()
        {
            try
            {
                using (RmsEntities context = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
                {
                    if (context.payment_type_tbl != null)
                    {
                        var result = context.payment_type_tbl.Where(pt => pt.delete_flag == false &&
                        (pt.action_type == 0
                        || pt.action_type == 1
                        || pt.action_type == 3))
                        .Select(pt => new
                        {
                            payment_type_id = pt.payment_type_id,
                            payment_type_name = pt.payment_type_name,
                            action_type = pt.action_type
                        });
                        if (result != null)
                        {
                            if (PaymentTypes == null) PaymentTypes = new System.Collections.ObjectModel.ObservableCollection<PaymentType>();
                            foreach (var ct in result)
                            {
                                PaymentTypes.Add(new PaymentType() { ID = ct.payment_type_id, Name = ct.payment_type_name, Action = ct.action_type });

                            }
                            NotifyOfPropertyChange(() => PaymentTypes);
                        }
                    }
                    SQLConnectionManager.CloseSharedConnections();
                }
            }
            catch (Exception ex)
            {
                m_logWriter.Write(string.Format("[POS] Payin_DlgModel::LoadPaymentType throw exception [{0}]", ex.Message), "General", 3);
            }
            finally
            {
                SQLConnectionManager.CloseSharedConnections();
            }
        }
                
        /// <summary>
        /// Enables the card type only for Action 1; a null selection disables it. For example,
        /// Action 3 gives false. CanOK_Click is refreshed as well, since the Action 1 rule also
        /// governs it.
        /// </summary>
        public void PaymentType_SelectionChanged()
        {
            if (SelectedPaymentType == null)
            {
                CardTypeEnabled = false;
            }
            else
                CardTypeEnabled = (SelectedPaymentType.Action == 1);
            NotifyOfPropertyChange(() => CardTypeEnabled);

            NotifyOfPropertyChange(() => CanOK_Click);
        }

        /// <summary>
        /// Setting p_boolCloseMe to true tells the caller to close the search. The code is then
        /// looked up through the helper, and its name and phone are copied into this model.
        /// </summary>
        public void OnCustomer_SelectionChanged(object sender, string p_strCode, ref bool p_boolCloseMe)
        {
            p_boolCloseMe = true;
            CustomerHelperObj.CustomerID = p_strCode;
            CustomerHelperObj.DoSearch();

            CustomerName = CustomerHelperObj.CustomerName;
            CustomerPhone = CustomerHelperObj.CustomerPhone;

            NotifyOfPropertyChange(() => CustomerName);
            NotifyOfPropertyChange(() => CustomerPhone);
        }

        /// <summary>
        /// Requires Amount above 0, a non-blank Code and a payment type, plus a card type when
        /// Action is 1. Example: Amount 50, Code "A1" and Action 1 with no card type gives false.
        /// With Action 3 instead, it gives true.
        /// </summary>
        public bool CanOK_Click
        {
            get
            {
                bool _result = Amount > 0 && !string.IsNullOrWhiteSpace(Code);
                _result &= SelectedPaymentType != null;
                // This guard ensures SelectedPaymentType is non-null before Action is read.
                if (_result)
                {
                    if (SelectedPaymentType.Action == 1)
                    {
                        _result &= SelectedCardType != null;
                    }
                }
                return _result;
            }
        }

        /// <summary>
        /// Amount and code are checked again here, so a direct call with invalid values shows a
        /// warning and returns before any database work. The selected payment type, card type and
        /// customer are not written to the record.
        /// </summary>
        public void OK_Click()
        {
            System.Windows.Data.XmlDataProvider xmlLanguageData = (System.Windows.Data.XmlDataProvider)System.Windows.Application.Current.Resources["Language"];
            string msgContent = "";

            if (Amount <= 0)
            {
                msgContent = LanguageDOM.GetLanguageInstance(xmlLanguageData).GetLanguageByTagName("Message_Invalid_Amount_Gift_Certificate");
                string msgIfo = LanguageDOM.GetLanguageInstance(xmlLanguageData).GetLanguageByTagName("Message_ErrorCaption");
                DialogHelper.ShowWarningMessage(msgContent);
                return;
            }

            if (string.IsNullOrWhiteSpace(Code))
            {
                msgContent = LanguageDOM.GetLanguageInstance(xmlLanguageData).GetLanguageByTagName("Message_Invalid_Code_Gift_Certificate");
                string msgIfo = LanguageDOM.GetLanguageInstance(xmlLanguageData).GetLanguageByTagName("Message_ErrorCaption");
                DialogHelper.ShowWarningMessage(msgContent);
                return;
            }

            try
            {
                
                using (RmsEntities entities = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
                {
                    if (entities.voucher_gift_tbl != null)
                    {
                        // valid_from and update_date come from two separate GetCurrentDateTime
                        // calls. Status and type are both 1, and the store code comes from the
                        // configured store.
                        voucher_gift_tbl entity = new voucher_gift_tbl();
                        entity.total_value = Amount;
                        entity.voucher_gift_code = this.Code;
                        entity.valid_from = PoSHelper.GetCurrentDateTime();
                        entity.update_date = PoSHelper.GetCurrentDateTime();
                        entity.status = 1;
                        entity.voucher_gift_type = 1;
                        entity.store_code = Config.GetInstance.Store.ID;

                        try
                        {
                            // The row is saved before the sync upload is queued. The dialog closes
                            // with true only after both succeed.
                            entities.voucher_gift_tbl.Add(entity);
                            entities.SaveChanges();

                            // Update general data for WCF service
                            BriviRen.WSProxy.WcfSaleService.giftCertificateVO _voucher = this.ConvertGiftCertificate(entity);
                            // The service is resolved from the Unity container for each save. An
                            // exception here also reaches the catch below, like a failed
                            // SaveChanges.
                            CALDAVIOUnityContainer.Current.GetInstance<BriviRen.Services.SyncUploadServices.ISyncUploadServices>()
                                .AddGiftCertificate(_voucher);

                            TryClose(true);
                        }
                        catch (Exception ex)
                        {
                            // Removing the entity and saving again undoes the tracked insert
                            // before the failure is reported. If this SaveChanges throws, that
                            // exception goes to the outer catch.
                            entities.voucher_gift_tbl.Remove(entity);
                            entities.SaveChanges();
                            // An UpdateException or DbUpdateException is reported as a duplicate
                            // code and the dialog stays open. Any other exception goes on to the
                            // outer catch, which logs it and shows the cannot-save message.
                            if (ex is System.Data.Entity.Core.UpdateException || ex is System.Data.Entity.Infrastructure.DbUpdateException)
                            {
                                msgContent = LanguageDOM.GetLanguageInstance(xmlLanguageData).GetLanguageByTagName("Message_Insert_Duplicate_Gift_Certificate");
                                string msgIfo = LanguageDOM.GetLanguageInstance(xmlLanguageData).GetLanguageByTagName("Message_ErrorCaption");
                                DialogHelper.ShowWarningMessage(msgContent);
                            }
                            else
                                throw ex;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The outer handler logs the message and shows an information box instead of
                // closing, so the user stays in the dialog.
                m_logWriter.Write(string.Format("Exception was thrown in OK_Click of GiftCertificate_DlgModel, exception =[{0}]", ex.Message), "General", 3);
                msgContent = LanguageDOM.GetLanguageInstance(xmlLanguageData)
                    .GetLanguageByTagName("Message_Cannot_Save_Gift_Certificate");
                string msgIfo = LanguageDOM.GetLanguageInstance(xmlLanguageData)
                    .GetLanguageByTagName("Message_ErrorCaption");
                DialogHelper.ShowInformationMessage(msgContent);
            }
            finally
            {
                // Shared connections are closed on every path, including the early return after a
                // duplicate-code warning.
                SQLConnectionManager.CloseSharedConnections();
            }
        }

        /// <summary>
        /// Maps the saved row to the WCF value object. The *Specified flags tell the XML serializer
        /// to emit the optional fields: amountSpecified is always true, and validFromSpecified is
        /// set only when valid_from has a value.
        /// </summary>
        private BriviRen.WSProxy.WcfSaleService.giftCertificateVO ConvertGiftCertificate(voucher_gift_tbl gift_entity)
        {
            BriviRen.WSProxy.WcfSaleService.giftCertificateVO _gift_data = new BriviRen.WSProxy.WcfSaleService.giftCertificateVO();
            _gift_data.amount = gift_entity.total_value;
            _gift_data.amountSpecified = true;
            _gift_data.giftCertificateNumber = gift_entity.voucher_gift_code;
            if (gift_entity.valid_from.HasValue)
            {
                _gift_data.validFrom = gift_entity.valid_from.Value;
                _gift_data.validFromSpecified = true;
            }
            _gift_data.storeCode = gift_entity.store_code;

            return _gift_data;
        }

        /// <summary>
        /// Closes with a false result, the same as dismissing without saving.
        /// </summary>
        public void Close()
        {
            TryClose(false);
        }

        public void AddGiftCard()
        { }
        #endregion

        /// <summary>
        /// Picks the first payment type whose ID matches, then the first card type whose Name
        /// matches exactly; if nothing matches, the previous selection stays. Choosing an Action 0
        /// payment clears the card first, but the card loop can select one again. Example: an
        /// Action 0 ID with an existing card name sets both, with CardTypeEnabled false.
        /// </summary>
        public void SetPaymentType(int p_nPaymentTypeID, string p_strCardType)
        {
            bool _creditTypeSelected = false;
            foreach (PaymentType item in PaymentTypes)
            {
                if (item.ID == p_nPaymentTypeID)
                {
                    this.SelectedPaymentType = item;
                    _creditTypeSelected = (item.Action == 1);
                    NotifyOfPropertyChange(() => SelectedPaymentType);
                    break;
                }
            }

            foreach (CardType item in CardTypes)
            {
                if (item.Name == p_strCardType)
                {
                    this.SelectedCardType = item;
                    NotifyOfPropertyChange(() => SelectedCardType);
                    break;
                }
            }
            // Without a matching payment type this stays false, and the card type list is
            // disabled.
            this.CardTypeEnabled = _creditTypeSelected;
            NotifyOfPropertyChange(() => CardTypeEnabled);
        }

        #region IViewAware

        /// <summary>
        /// obj must be the GiftCertificate_Dlg view, because a failed cast gives null and the field
        /// access then throws. Autocomplete managers for the customer name and phone boxes each get
        /// their own SuggestionProvider.
        /// </summary>
        public void GirfCertificateLoad(object obj)
        {
            GiftCertificate_Dlg v_dlg = obj as GiftCertificate_Dlg;
            dragonz.actb.core.AutoCompleteManager v_mng01 = new dragonz.actb.core.AutoCompleteManager(v_dlg.m_txtCustomerName);
            dragonz.actb.core.AutoCompleteManager v_mng02 = new dragonz.actb.core.AutoCompleteManager(v_dlg.m_txtCustomerPhone);
            dragonz.actb.provider.IAutoCompleteDataProvider m_dataProvider01 = new SuggestionProvider(AutoCompleteType.CustomerName);
            dragonz.actb.provider.IAutoCompleteDataProvider m_dataProvider02 = new SuggestionProvider(AutoCompleteType.CustomerPhone);
            v_mng01.DataProvider = m_dataProvider01;
            v_mng02.DataProvider = m_dataProvider02;
        }

        #endregion
    }
}
