/*
 * Records a pay-in as a local payment row with one payment line, hands it to the upload sync
 * service, and can print a receipt for it. Both constructors fill the pay-in category, card type
 * and payment type lists from the local database, then either generate a new pay-in number or take
 * an existing one to edit. Every bound setter raises change notices for CanSave and CanSavePrint,
 * which Caliburn.Micro uses as guards for the Save and SavePrint actions. Both actions run
 * SaveToLocal, which inserts or updates the row and passes a paymentVO built by ConvertPayment to
 * ISyncUploadServices. SavePrint then queues the receipt through the static Print method.
 * Customers are picked through the advanced search window, which calls back into
 * OnCustomer_SelectionChanged.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using BriviRen.DBEntity;
using BriviRen.Framework;
using BriviRen.Language;
using BriviRen.Security;
using BriviRen.UserCtrls.DialogHelper;
using BriviRen.WSProxy.WcfSaleService;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using Caliburn.Micro;
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration;
using System.Collections.ObjectModel;
using BriviRen.Services.SyncUploadServices;
using BriviRen.Services.LocalService;
using MivoLix.Views.Sale.PoS.PoSHelper;

namespace MivoLix.Views
{
    public class PayIn_DlgModel : Screen, ICustomerSelectionChanged
    {
        #region Local

        /// <summary>
        /// Resolved from the container when the instance is built, and used only by the new-mode
        /// constructor to generate the pay-in number.
        /// </summary>
        IMasterLocalService masterLocalService = CALDAVIOUnityContainer.Current.GetInstance<IMasterLocalService>();
        private string _ReferenceTypeID = string.Empty;
        /// <summary>
        /// The setter maps null to an empty string before trimming, so Trim never runs on null; for
        /// example "  A1 " is stored as "A1".
        /// </summary>
        public string ReferenceTypeID
        {
            get { return _ReferenceTypeID; }
            set
            {
                _ReferenceTypeID = value ?? "";
                _ReferenceTypeID = _ReferenceTypeID.Trim();
                NotifyOfPropertyChange(() => ReferenceTypeID);
                NotifyOfPropertyChange(() => this.CanSavePrint);
                NotifyOfPropertyChange(() => this.CanSave);
            }
        }

        private string _RefNo = string.Empty;
        /// <summary>
        /// Stored exactly as given, with no trimming or null handling, unlike ReferenceTypeID.
        /// </summary>
        public string RefNo
        {
            get { return _RefNo; }
            set
            {
                _RefNo = value;
                NotifyOfPropertyChange(() => RefNo);
                NotifyOfPropertyChange(() => this.CanSavePrint);
                NotifyOfPropertyChange(() => this.CanSave);
            }
        }

        private string _PayinID2;
        /// <summary>
        /// CanSavePrint requires this to be non-blank, so neither save action is enabled until it
        /// is filled in.
        /// </summary>
        public string PayinID2
        {
            get { return _PayinID2; }
            set
            {
                _PayinID2 = value;
                NotifyOfPropertyChange(() => PayinID2);
                NotifyOfPropertyChange(() => this.CanSavePrint);
                NotifyOfPropertyChange(() => this.CanSave);
            }
        }

        /// <summary>
        /// Payment number of the record. The new-mode constructor generates it and the update
        /// constructor receives it. The update path of SaveToLocal finds the row by matching it
        /// against payment_number.
        /// </summary>
        private string PayinID = "";

        /// <summary>
        /// Chooses between insert and update in SaveToLocal, and lets CanSavePrint accept a zero
        /// amount when editing.
        /// </summary>
        public bool IsUpdate { get; private set; }

        private LogWriter m_logWriter = EnterpriseLibraryContainer.Current.GetInstance<LogWriter>();

        /// <summary>
        /// Stays null when the card type table has no rows that are not deleted, so any code that
        /// reads it must allow for null.
        /// </summary>
        public ObservableCollection<CardType> CardTypes { get; private set; }

        private decimal _Amount;

        /// <summary>
        /// CanSavePrint requires a value above 0 for a new pay-in and 0 or more for an update. The
        /// same value is written to the header row and to its single payment line.
        /// </summary>
        public decimal Amount
        {
            get { return _Amount; }
            set
            {
                _Amount = value;
                NotifyOfPropertyChange(() => this.CanSavePrint);
                NotifyOfPropertyChange(() => this.CanSave);
            }
        }

        /// <summary>
        /// Filled after a successful insert, then set back to null once AddPayment has received it.
        /// It therefore stays set after an insert only when the auto-upload flag is false. The
        /// update path never sets it.
        /// </summary>
        public paymentVO PaymentVO { get; private set; }

        /// <summary>
        /// Timestamp of the last save. An insert uses it for both payment_date and update_date, and
        /// an update refreshes it from update_date.
        /// </summary>
        public DateTime UpdateDate { get; private set; }

        private string _Decription;

        /// <summary>
        /// Written to the row's note on both insert and update.
        /// </summary>
        public string Description
        {
            get { return _Decription; }
            set
            {
                _Decription = value;
                NotifyOfPropertyChange(() => this.CanSavePrint);
                NotifyOfPropertyChange(() => this.CanSave);
            }
        }

        private PayinType _SelectedType;

        /// <summary>
        /// Required by CanSavePrint. Its ID becomes payment_for_code, and SaveToLocal compares it
        /// with "2" to decide whether to fill in a default payment method.
        /// </summary>
        public PayinType SelectedType
        {
            get { return _SelectedType; }
            set
            {
                _SelectedType = value;
                NotifyOfPropertyChange(() => this.CanSavePrint);
                NotifyOfPropertyChange(() => this.CanSave);
            }
        }

        public ObservableCollection<PayinType> Type { get; private set; }

        public ObservableCollection<PaymentType> PaymentTypes { get; private set; }

        public CustomerHelper CustomerHelperObj { get; private set; }

        /// <summary>
        /// Has no field of its own and reads and writes CustomerHelperObj, so a new search result
        /// shows up only after the change notices sent in OnCustomer_SelectionChanged.
        /// </summary>
        public string CustomerPhone
        {
            get { return CustomerHelperObj.CustomerPhone; }
            set
            {
                CustomerHelperObj.CustomerPhone = value;
                NotifyOfPropertyChange(() => this.CanSavePrint);
                NotifyOfPropertyChange(() => this.CanSave);
            }
        }

        /// <summary>
        /// CanSavePrint requires a non-blank name, so a customer must be found or typed before
        /// saving.
        /// </summary>
        public string CustomerName
        {
            get { return CustomerHelperObj.CustomerName; }
            set
            {
                CustomerHelperObj.CustomerName = value;
                NotifyOfPropertyChange(() => this.CanSavePrint);
                NotifyOfPropertyChange(() => this.CanSave);
            }
        }

        private PaymentType _SelectedPaymentType;

        /// <summary>
        /// Choosing a payment type whose Action is 0 clears the card selection. Any other type
        /// keeps it. Setting null leaves the card alone. CardTypeEnabled is not changed here;
        /// SetPaymentType and PaymentType_SelectionChanged recompute it.
        /// </summary>
        public PaymentType SelectedPaymentType
        {
            get { return _SelectedPaymentType; }
            set
            {
                _SelectedPaymentType = value;

                if (_SelectedPaymentType != null)
                {
                    // For example, with card type "X" selected, switching to a payment type whose
                    // Action is 0 sets SelectedCardType to null, and switching to one with any
                    // other Action keeps "X".
                    this.SelectedCardType = _SelectedPaymentType.Action == 0 ? null : this.SelectedCardType;
                }

                NotifyOfPropertyChange(() => this.CanSavePrint);
                NotifyOfPropertyChange(() => this.CanSave);
            }
        }

        private CardType _SelectedCardType;

        /// <summary>
        /// Its Name, not its ID, is stored as payment_detail on the payment line.
        /// </summary>
        public CardType SelectedCardType
        {
            get { return _SelectedCardType; }
            set
            {
                _SelectedCardType = value;
                NotifyOfPropertyChange(() => this.CanSavePrint);
                NotifyOfPropertyChange(() => this.CanSave);
            }
        }

        /// <summary>
        /// True only while the selected payment type has the card action. When that action is
        /// selected, CanSavePrint also requires this flag to be true.
        /// </summary>
        public bool CardTypeEnabled { get; private set; }

        #endregion // Local

        #region Private Members

        /// <summary>
        /// When true, a newly inserted pay-in is passed to AddPayment right after SaveChanges. The
        /// update constructor sets it to true, but the update path calls UpdatePayment whatever its
        /// value.
        /// </summary>
        bool m_IsAutoCallDisconnectedAgent;

        #endregion // Private Members

        #region Method

        /// <summary>
        /// Appends every payment type that is not deleted and whose action is cash, card or check.
        /// The collection is created when the first row arrives, so it stays null if no row
        /// matches. A second call would append the same rows again, so each constructor calls it
        /// only once.
        /// </summary>
        private void LoadPaymentType()
        {
            try
            {
                using (var dbEntity = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
                {
                    var db = dbEntity.payment_type_tbl;
                    if (db != null)
                    {
                        // The query is deferred, so it runs during the foreach while the context
                        // is still open inside the using block.
                        var issuer = from pt in db
                                     where pt.delete_flag == false && (pt.action_type == (int)ObjActionType.ObjActionCash || pt.action_type == (int)ObjActionType.ObjActionCard || pt.action_type == (int)ObjActionType.ObjActionCheck)
                                     select new
                                     {
                                         payment_type_id = pt.payment_type_id,
                                         payment_type_name = pt.payment_type_name,
                                         action_type = pt.action_type
                                     };

                        if (issuer != null)
                        {
                            foreach (var item in issuer)
                            {
                                if (PaymentTypes == null)
                                {
                                    PaymentTypes = new ObservableCollection<PaymentType>();
                                }

                                PaymentTypes.Add(new PaymentType()
                                {
                                    ID = item.payment_type_id,
                                    Name = item.payment_type_name,
                                    Action = item.action_type
                                });
                            }

                            NotifyOfPropertyChange(() => PaymentTypes);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged at priority 3 and swallowed, which leaves PaymentTypes partly
                // filled or null rather than failing the constructor.
                m_logWriter.Write(String.Format("[POS] Payin_DlgModel::LoadPaymentType throw exception [{0}]", ex.Message), "General", 3);
            }
            finally
            {
                // Runs after the context is disposed and on both the success and the error path.
                SQLConnectionManager.CloseSharedConnections();
            }
        }

        /// <summary>
        /// CardTypes is created only when at least one card type that is not deleted exists, and
        /// stays null otherwise. SetPaymentType treats a null collection as empty.
        /// </summary>
        private void LoadCardType()
        {
            try
            {
                using (var dbEntity = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
                {
                    var db = dbEntity.credit_card_type_tbl;
                    if (db != null)
                    {
                        // Only ID and name are read. SetPaymentType matches card types by name,
                        // and the name is what gets written to the payment line.
                        var issuer = from ct in db
                                     where ct.delete_flag == false
                                     select new
                                     {
                                         credit_card_type_id = ct.credit_card_type_id,
                                         credit_card_type_name = ct.credit_card_type_name
                                     };

                        if (issuer != null)
                        {
                            foreach (var item in issuer)
                            {
                                if (CardTypes == null)
                                {
                                    CardTypes = new ObservableCollection<CardType>();
                                }

                                CardTypes.Add(new CardType()
                                {
                                    ID = item.credit_card_type_id,
                                    Name = item.credit_card_type_name
                                });
                            }

                            NotifyOfPropertyChange(() => CardTypes);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                m_logWriter.Write(String.Format("[POS] Payin_DlgModel::LoadCardType throw exception [{0}]", ex.Message), "General", 3);
            }
            finally
            {
                SQLConnectionManager.CloseSharedConnections();
            }
        }

        /// <summary>
        /// Loads the categories of class "PAYMENT_FOR_TYPE" that are not deleted. category_code
        /// becomes PayinType.ID, the key used by SetSelectedPayinType and stored as
        /// payment_for_code. Type is created when the first row arrives.
        /// </summary>
        private void LoadPayinType()
        {
            try
            {
                using (var dbEntity = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
                {
                    var db = dbEntity.category_tbl;
                    if (db != null)
                    {
                        var issuer = from ca in db
                                     where ca.category_class == "PAYMENT_FOR_TYPE" && ca.delete_flag == false
                                     select new
                                     {
                                         category_code = ca.category_code,
                                         category_name = ca.category_name
                                     };

                        if (issuer != null)
                        {
                            foreach (var item in issuer)
                            {
                                if (Type == null)
                                {
                                    Type = new ObservableCollection<PayinType>();
                                }

                                Type.Add(new PayinType()
                                {
                                    ID = item.category_code,
                                    Name = item.category_name
                                });
                            }

                            NotifyOfPropertyChange(() => Type);
                        }
                    }

                    // Shared connections are closed here, before the context is disposed, and only
                    // when the block finishes normally. An error goes straight to the catch, which
                    // only logs.
                    SQLConnectionManager.CloseSharedConnections();
                }
            }
            catch (Exception ex)
            {
                m_logWriter.Write(String.Format("[POS] Payin_DlgModel::LoadPayinType throw exception [{0}]", ex.Message), "General", 3);
            }
        }

        #endregion // Method
        /// <summary>
        /// New-mode constructor. The three lists must be loaded before any selection is made, and a
        /// fresh number is generated for the insert.
        /// </summary>
        public PayIn_DlgModel(bool p_IsAutoCallDisconnectedAgent)
        {
            CustomerHelperObj = new CustomerHelper();

            LoadPayinType();
            LoadCardType();
            LoadPaymentType();

            // The prefix, the store's DB code and the length are passed as they are to the local
            // service, which builds the new payment number.
            PayinID = masterLocalService.GenerateID("PI", Config.GetInstance.Store.DBCode, 14);
            NotifyOfPropertyChange(() => PayinID);
            IsUpdate = false;
            CardTypeEnabled = false;
            NotifyOfPropertyChange(() => this.CardTypeEnabled);

            m_IsAutoCallDisconnectedAgent = p_IsAutoCallDisconnectedAgent;
            this.PaymentVO = null;
        }

        /// <summary>
        /// Edit-mode constructor. It loads the same lists and takes the existing number instead of
        /// generating one. IsUpdate makes SaveToLocal update that row, and the selection helpers
        /// below can then preselect its type and payment method.
        /// </summary>
        public PayIn_DlgModel(string p_strPayinIDNeedUpdate)
        {
            this.CardTypeEnabled = false;
            CustomerHelperObj = new CustomerHelper();

            LoadPayinType();
            LoadCardType();
            LoadPaymentType();

            this.PayinID = p_strPayinIDNeedUpdate;
            NotifyOfPropertyChange(() => PayinID);

            NotifyOfPropertyChange(() => this.CardTypeEnabled);

            IsUpdate = true;
            m_IsAutoCallDisconnectedAgent = true;
            this.PaymentVO = null;
        }

        /// <summary>
        /// Searches the loaded categories in order and selects the first one whose ID matches. If
        /// none matches, the current selection is left as it was.
        /// </summary>
        public void SetSelectedPayinType(string p_strPayinType)
        {
            foreach (PayinType item in Type)
            {
                if (item.ID == p_strPayinType)
                {
                    this.SelectedType = item;
                    NotifyOfPropertyChange(() => this.SelectedType);
                    break;
                }
            }
        }

        /// <summary>
        /// Selects the payment type by ID and the card type by name, then recomputes
        /// CardTypeEnabled. For example, ID 3 with the card action and name "X" selects both and
        /// enables the card list. An ID with no match leaves the previous payment type selected but
        /// sets CardTypeEnabled to false.
        /// </summary>
        public void SetPaymentType(int p_nPaymentTypeID, string p_strCardType)
        {
            bool bCardTypeEnabled = false;

            foreach (PaymentType paymentType in PaymentTypes)
            {
                if (paymentType.ID == p_nPaymentTypeID)
                {
                    // The setter runs before the card search, so an Action of 0 first clears the
                    // card. A matching name in the card loop can still select it again afterwards.
                    this.SelectedPaymentType = paymentType;
                    bCardTypeEnabled = (paymentType.Action == (int)ObjActionType.ObjActionCard) ? true : false;

                    NotifyOfPropertyChange(() => this.SelectedPaymentType);
                    break;
                }
            }

            // A null CardTypes, which LoadCardType leaves when there are no card rows, is searched
            // as an empty list.
            foreach (CardType cardType in CardTypes ?? Enumerable.Empty<CardType>())
            {
                if (cardType.Name == p_strCardType)
                {
                    this.SelectedCardType = cardType;
                    NotifyOfPropertyChange(() => this.SelectedCardType);
                    break;
                }
            }

            this.CardTypeEnabled = bCardTypeEnabled;

            NotifyOfPropertyChange(() => this.CardTypeEnabled);
        }

        #region ActionCommands
        /// <summary>
        /// Requires a pay-in number, PayinID2, a customer name, a pay-in type and a payment type,
        /// plus an amount above 0 for a new pay-in or 0 or more for an update. For example, Amount
        /// 0 disables saving in new mode but allows it in edit mode. With the card action,
        /// CardTypeEnabled must also be true, though a card type itself need not be chosen.
        /// </summary>
        public bool CanSavePrint
        {
            get
            {
                bool cansave = !String.IsNullOrWhiteSpace(PayinID)
                    && !String.IsNullOrWhiteSpace(PayinID2)
                    && !(String.IsNullOrWhiteSpace(CustomerName))
                    && SelectedType != null;
                if (IsUpdate)
                {
                    cansave = cansave && Amount >= 0;
                }
                else
                {
                    cansave = cansave && Amount > 0;
                }

                cansave = cansave && SelectedPaymentType != null;

                // The && short-circuits, so SelectedPaymentType is known to be non-null when its
                // Action is read here.
                if (cansave && SelectedPaymentType.Action == (int)ObjActionType.ObjActionCard)
                {
                    cansave = cansave && this.CardTypeEnabled;
                }

                return cansave;
            }
        }

        /// <summary>
        /// Save and SavePrint share one rule, so both buttons enable and disable together.
        /// </summary>
        public bool CanSave
        {
            get
            {
                return this.CanSavePrint;
            }
        }

        /// <summary>
        /// Prints only when SaveToLocal reports success and returns a row. The copy count comes
        /// from configuration, and Print does nothing when it is 0. The dialog closes only if the
        /// screen has been initialized.
        /// </summary>
        public void SavePrint()
        {
            bool bResult = false;

            payment_tbl aPayin = SaveToLocal(out bResult);

            if (bResult && (aPayin != null))
            {
                PayIn_DlgModel.Print(aPayin, Config.GetInstance.POS.NumberOfDepositReceipt);

                if (this.IsInitialized)
                {
                    this.TryClose(true);
                }
            }
        }

        /// <summary>
        /// Same save path without printing. A failure is logged here in addition to the message
        /// SaveToLocal already showed.
        /// </summary>
        public void Save()
        {
            bool bResult = false;

            // Process in local database
            payment_tbl aPayin = SaveToLocal(out bResult);

            if (bResult == false || aPayin == null)
            {
                m_logWriter.Write("[POS] Cannot save payin", "General", 3);
            }
            else
            {
                if (this.IsInitialized)
                {
                    this.TryClose(true);
                }
            }
        }

        /// <summary>
        /// Returns the row that was inserted or updated, with p_bolResult set to true only when
        /// everything succeeded. After a duplicate error on insert, the unsaved entity is still
        /// returned with p_bolResult false, so callers must check both values.
        /// </summary>
        private payment_tbl SaveToLocal(out bool p_bolResult)
        {
            p_bolResult = false;
            payment_tbl currentPayment_Entity = null;

            // Language resource used to look up the text of the warning and error messages shown
            // below.
            XmlDataProvider temp = (XmlDataProvider)Application.Current.Resources["Language"];
            string msgConten = "";

            try
            {
                using (var dbEntity = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
                {
                    var db = dbEntity.payment_tbl;

                    if (db != null)
                    {
                        if (IsUpdate == false) // New
                        {
                            currentPayment_Entity = new payment_tbl();
                            currentPayment_Entity.amount = this.Amount;
                            // A single timestamp is used for both payment_date and update_date on
                            // a new row.
                            UpdateDate = PoSHelper.GetCurrentDateTime();
                            currentPayment_Entity.payment_date = UpdateDate;
                            currentPayment_Entity.update_date = UpdateDate;
                            currentPayment_Entity.payment_number = PayinID;
                            currentPayment_Entity.terminal_code = Config.GetInstance.Terminal.ID;
                            currentPayment_Entity.store_code = Config.GetInstance.Store.ID;
                            // The cashier code is the staff code of the user currently logged in
                            // through the security service.
                            currentPayment_Entity.cashier_code = CALDAVIOUnityContainer.Current.GetInstance<CALDAVIOSecurityService>().CurrentUser.StaffCode;
                            currentPayment_Entity.payment_for_code = this.SelectedType.ID;
                            currentPayment_Entity.store_code = Config.GetInstance.Store.ID;
                            currentPayment_Entity.note = this.Description;
                            currentPayment_Entity.customer_code = CustomerHelperObj.CustomerID;
                            currentPayment_Entity.delete_flag = false;
                            // For pay-in type "2" with no payment method chosen, a default method
                            // with ID 1 and action 0 is filled in. The chosen method and card are
                            // written as the entry's single payment line.
                            if ("2" == this.SelectedType.ID)
                            {
                                if (this.SelectedPaymentType == null)
                                {
                                    this.SelectedPaymentType = new PaymentType();
                                    this.SelectedPaymentType.ID = 1;
                                    this.SelectedPaymentType.Action = 0;
                                }
                            }
                            // For example, Amount 50 with card "X" gives one line with amount 50
                            // and payment_detail "X". With no card selected, payment_detail is
                            // null.
                            currentPayment_Entity.payment_detail_tbl.Add(new payment_detail_tbl() { payment_type_id = this.SelectedPaymentType.ID, payment_detail = this.SelectedCardType == null ? null : this.SelectedCardType.Name, amount = this.Amount });

                            try
                            {
                                db.Add(currentPayment_Entity);
                                // SaveChanges writes the header and its payment line together. The
                                // conversion and upload happen only after the save succeeds.
                                dbEntity.SaveChanges();
                                // The paymentVO carries only header fields and no payment lines.
                                this.PaymentVO = ConvertPayment(currentPayment_Entity);

                                if (this.m_IsAutoCallDisconnectedAgent && (this.PaymentVO != null))
                                {
                                    ISyncUploadServices syncUploadServices = CALDAVIOUnityContainer.Current.GetInstance<ISyncUploadServices>();
                                    syncUploadServices.AddPayment(this.PaymentVO);
                                    this.PaymentVO = null;
                                }

                                p_bolResult = true;
                            }
                            catch (Exception e1)
                            {
                                // An UpdateException or DbUpdateException from the insert is
                                // reported as a duplicate pay-in and swallowed, so the result stays
                                // false and nothing is printed. Any other error is rethrown to the
                                // outer handler, which logs it and shows the general cannot-save
                                // message.
                                if (e1 is System.Data.Entity.Core.UpdateException || e1 is System.Data.Entity.Infrastructure.DbUpdateException)
                                {
                                    msgConten = LanguageDOM.GetLanguageInstance(temp).GetLanguageByTagName("Message_Insert_Duplicate_Payin");
                                    var menssageCaption = LanguageDOM.GetLanguageInstance(temp).GetLanguageByTagName("Message_ErrorCaption");
                                    DialogHelper.ShowWarningMessage(msgConten);
                                }
                                else
                                {
                                    // Rethrown to the outer catch, which logs the error and shows
                                    // the cannot-save message, so p_bolResult stays false.
                                    throw e1;
                                }
                            }
                        }
                        else
                        {
                            // Looks up the existing row by payment number. Only amount, note and
                            // update_date change. Type, payment method, customer and payment lines
                            // stay as stored.
                            currentPayment_Entity = db.Where(p => p.payment_number == this.PayinID).FirstOrDefault<payment_tbl>();

                            if (currentPayment_Entity == null)
                            {
                                // A missing row is reported through the outer catch: it is logged,
                                // the cannot-save message is shown and null is returned.
                                throw new Exception(String.Format("Cannot find Payin with code {0}", this.PayinID));
                            }

                            currentPayment_Entity.amount = this.Amount;
                            currentPayment_Entity.note = this.Description;
                            currentPayment_Entity.update_date = PoSHelper.GetCurrentDateTime();
                            this.UpdateDate = currentPayment_Entity.update_date;

                            dbEntity.SaveChanges();

                            // Updates are always sent to UpdatePayment, whatever the auto-upload
                            // flag is set to.
                            ISyncUploadServices syncUploadServices = CALDAVIOUnityContainer.Current.GetInstance<ISyncUploadServices>();
                            syncUploadServices.UpdatePayment(ConvertPayment(currentPayment_Entity));

                            p_bolResult = true;
                        }
                    }
                }
            }
            catch (Exception e1)
            {
                // Any error other than a duplicate insert ends up here. The user sees a message
                // and the result stays false.
                m_logWriter.Write(String.Format("[POS] Exception was thrown in SaveToLocal of Payin_DlgModel, exception =[{0}]", e1.Message), "General", 3);

                msgConten = LanguageDOM.GetLanguageInstance(temp).GetLanguageByTagName("Message_Cannot_Save_Receipt");
                var menssageCaption = LanguageDOM.GetLanguageInstance(temp).GetLanguageByTagName("Message_ErrorCaption");
                DialogHelper.ShowInformationMessage(msgConten);
            }
            finally
            {
                SQLConnectionManager.CloseSharedConnections();
            }

            return currentPayment_Entity;
        }

        /// <summary>
        /// Does nothing when the copy count is 0. Otherwise it fills one row of the first table in
        /// the report schema and queues the "PayinPayout.rpt" report to the printer configured as
        /// the receipt printer, with the requested number of copies.
        /// </summary>
        public static void Print(payment_tbl payment_entity, uint p_nNumOfCopy)
        {
            if (p_nNumOfCopy > 0)
            {
                PayinPayoutSchema data = new PayinPayoutSchema();

                string payinID = payment_entity.payment_number;

                string strCustomerPhone = "";
                string strCustomerName = "";
                decimal amount = payment_entity.amount;

                string strNote = payment_entity.note;

                DateTime dateTime = payment_entity.update_date;

                string strTypeOfPayment = String.Empty;

                using (RmsEntities db = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
                {
                    var payin_c  = db.category_tbl;
                }
                SQLConnectionManager.CloseSharedConnections();

                // Values are added in the order of the schema table's columns. Customer phone,
                // customer name and payment type are passed as empty strings.
                data.Tables[0].Rows.Add(payinID, strCustomerPhone, strCustomerName, amount, strNote, dateTime, strTypeOfPayment == null ? "" : strTypeOfPayment);

                PrintingManager.GetInstance.EnQueue(new ContextObject("PayinPayout.rpt",
                                               data,
                                               p_nNumOfCopy,
                                               PrinterSetupModel.GetPrinterName("receiptPrinter")));
            }
        }

        /// <summary>
        /// Callback from the customer search. It sets the flag so the search window can close,
        /// stores the chosen code, runs the helper's search, and then notifies the bound name and
        /// phone so they re-read the helper. The stored code becomes customer_code on insert.
        /// </summary>
        public void OnCustomer_SelectionChanged(object sender, string p_strCode, ref bool p_boolCloseMe)
        {
            p_boolCloseMe = true;
            CustomerHelperObj.CustomerID = p_strCode;
            CustomerHelperObj.DoSearch();

            NotifyOfPropertyChange(() => this.CustomerName);
            NotifyOfPropertyChange(() => this.CustomerPhone);
        }

        /// <summary>
        /// Opens the advanced customer search with this model as the receiver of the selection
        /// callback. It does nothing when the main window's data context is not a MainWindowModel.
        /// </summary>
        public void OpenAdvanceSearchCustomer()
        {
            MainWindowModel mvm = Application.Current.MainWindow.DataContext as MainWindowModel;
            if (mvm != null)
            {
                mvm.Open_AdvanceSearchCustomer(this);
            }
        }

        /// <summary>
        /// Recomputes CardTypeEnabled when the payment type selection changes, because the
        /// SelectedPaymentType setter does not. It is false when no type is selected or the type
        /// lacks the card action.
        /// </summary>
        public void PaymentType_SelectionChanged()
        {
            if (this.SelectedPaymentType == null)
            {
                this.CardTypeEnabled = false;
            }
            else
            {
                this.CardTypeEnabled = (this.SelectedPaymentType.Action == (int)ObjActionType.ObjActionCard) ? true : false;
            }
            NotifyOfPropertyChange(() => this.CardTypeEnabled);
        }

        /// <summary>
        /// Copies the header fields into the service object. The Specified flags are set to true so
        /// the serializer sends the amount and both dates. Payment lines and delete_flag are not
        /// copied.
        /// </summary>
        public static paymentVO ConvertPayment(payment_tbl payment_entity)
        {
            paymentVO aPaymentVO = new paymentVO()
            {
                amount = payment_entity.amount,
                amountSpecified = true,
                paymentDate = payment_entity.payment_date,
                paymentDateSpecified = true,
                updateDate = payment_entity.update_date,
                updateDateSpecified = true,
                paymentForCode = payment_entity.payment_for_code,
                paymentNumber = payment_entity.payment_number,
                terminalCode = payment_entity.terminal_code,
                storeCode = payment_entity.store_code,
                cashierCode = payment_entity.cashier_code,
                customerCode = payment_entity.customer_code,
                note = payment_entity.note
            };
            return aPaymentVO;
        }

        #endregion // Action Commands
    }
}
