/*
 * A point-of-sale receipt screen's code-behind. When its DataContext becomes an
 * AddSalesReceiptModel, it attaches handlers to that model's events. Each handler answers the
 * model with a localized message, a yes/no prompt, a manager approval dialog or a grid check, and
 * hands the decision back through its return value or its out and ref parameters. Five
 * auto-complete managers are built once on Loaded over the customer and item text boxes, and the
 * model can later switch them on or off. After payment, model_ReturnChange_ConfirmPrintSaveReceipt
 * fills a ReceiptSchema dataset from the model, the database and ExtenalConfig.xml, then queues it
 * for printing; static helpers sum the payments and read the payment labels.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Xml;
using Caliburn.Micro;
using dragonz.actb.core;
using dragonz.actb.provider;
using BriviRen.Cache.MemCache;
using BriviRen.Common.PoS;
using BriviRen.DBEntity;
using BriviRen.Framework;
using BriviRen.Framework.Configurable;
using BriviRen.Security;
using BriviRen.Services;
using BriviRen.Services.LocalService;
using BriviRen.Services.LocalService.Models;
using BriviRen.UserCtrls;
using BriviRen.UserCtrls.AutoComplete;
using BriviRen.UserCtrls.DialogHelper;
using BriviRen.WSProxy.WcfCustomerService;
using BriviRen.WSProxy.WcfSaleService;
using MivoLix.CommonEventArgs;
using MivoLix.Views.Common;
using MivoLix.Views.Sale.Objects;
using MivoLix.Views.Sale.PoS;
using MivoLix.Views.Sale.PoS.PoSHelper;
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration;
using Microsoft.Practices.EnterpriseLibrary.Logging;

namespace MivoLix.Views
{
    /// <summary>
    /// Interaction logic for AddSalesReceipt.xaml
    /// </summary>
    public partial class AddSalesReceipt : UserControl
    {
        /// <summary>
        /// Logger shared by the handlers. It is also passed into the static payment-text helpers so
        /// that their ExtenalConfig.xml read errors get logged.
        /// </summary>
        private readonly LogWriter m_logWriter = EnterpriseLibraryContainer.Current.GetInstance<LogWriter>();
        /// <summary>
        /// One auto-complete manager per search text box. They stay null until the first Loaded
        /// event creates them, and model_SetAutoCompleteStatus relies on that having happened.
        /// </summary>
        private AutoCompleteManager _acmCustomerCodeSuggestion;
        private AutoCompleteManager _acmCustomerNameSuggestion;
        private AutoCompleteManager _acmCustomerPhoneSuggestion;
        private AutoCompleteManager _acmItemNoSuggestion;
        private AutoCompleteManager _acmItemNameSuggestion;
        /// <summary>
        /// Suggestion providers built once in the constructor. A manager offers suggestions while
        /// its DataProvider points at one of these and none while it is null.
        /// </summary>
        private IAutoCompleteDataProvider CustomerCodeSuggestion;
        private IAutoCompleteDataProvider CustomerNameSuggestion;
        private IAutoCompleteDataProvider CustomerPhoneSuggestion;
        private IAutoCompleteDataProvider ItemNameSuggestion;
        private IAutoCompleteDataProvider ItemNoSuggestion;
        /// <summary>
        /// The model taken from the DataContext. The handlers below answer its requests, and
        /// UserControl_UnLoaded uses it to detach them.
        /// </summary>
        private  AddSalesReceiptModel m_Model;

        /// <summary>
        /// Only the data providers are created here; the managers bound to the text boxes are
        /// created in UserControl_Loaded.
        /// </summary>
        public AddSalesReceipt()
        {
            InitializeComponent();
            CustomerCodeSuggestion = new SuggestionProvider(AutoCompleteType.CustomerID);
            CustomerNameSuggestion = new SuggestionProvider(AutoCompleteType.CustomerName);
            CustomerPhoneSuggestion = new SuggestionProvider(AutoCompleteType.CustomerPhone);
            ItemNameSuggestion = new SuggestionProvider(AutoCompleteType.ItemName);
            ItemNoSuggestion = new SuggestionProvider(AutoCompleteType.ItemID);
        }

        /// <summary>
        /// Runs on every DataContext change. An AddSalesReceiptModel gets each of its events bound
        /// to the matching handler below, while any other value leaves m_Model null and binds
        /// nothing.
        /// </summary>
        private void UserControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            m_Model = DataContext as AddSalesReceiptModel;
            if (m_Model != null)
            {
                m_Model.WrongCustomerCode += model_WrongCustomerCode;
                m_Model.WrongSalesmanCode += model_WrongSalesmanCode;
                m_Model.WrongSKU += model_WrongSKU;
                m_Model.ItemOutOfStock += model_ItemOutOfStock;
                m_Model.ChangeItemPrice += model_ChangeItemPrice;
                m_Model.BillDiscount += model_BillDiscount;
                m_Model.QuantityChanged += model_QuantityChanged;
                m_Model.BeginingEditSelectedItem += model_BeginingEditSelectedItem;
                m_Model.EndingEditSelectedItem += model_EndingEditSelectedItem;
                m_Model.ConfirmClearnReceipt += model_ConfirmClearnReceipt;
                m_Model.OpenPayment += model_OpenPayment;
                m_Model.ReturnChange_ConfirmPrintSaveReceipt += model_ReturnChange_ConfirmPrintSaveReceipt;
                m_Model.ReturnItem += model_ReturnItem;
                m_Model.CloseScreen += model_CloseScreen;
                m_Model.SKUDoesNotExist += model_SKUDoesNotExist;
                m_Model.EmptyReceiptDetail += model_EmptyReceiptDetail;
                m_Model.CannotSaveReceipt += model_CannotSaveReceipt;
                m_Model.MoneyOutOfRange += model_MoneyOutOfRange;
                m_Model.SetAutoCompleteStatus += model_SetAutoCompleteStatus;
                m_Model.CannotSellItemNotInCatalog += model_CannotSellItemNotInCatalog;
                m_Model.CannotSellItemOutOfStock += model_CannotSellItemOutOfStock;
                m_Model.EndingEditCell += model_CellEditEnding;
                m_Model.CannotSellItemOutOfQty += model_CannotSellItemOutOfQty;
                m_Model.CanNotPrintDiscountItem += model_CanPrintDiscountItem;
                m_Model.FocusAndResetSearchItem += model_FocusAndResetSearchItem;
                m_Model.OnFinishSearchCustomer += model_OnFinishSearchCustomer;
            }
        }

        /// <summary>
        /// Reports that the item cannot be sold because it is not in the catalog. The out flag is
        /// always false here, so no return item is offered.
        /// </summary>
        private void model_CannotSellItemNotInCatalog(object sender, out bool p_bolMarkAsReturnItem)
        {
            string message = LanguageResource.GetLanguage("Message_Cannot_Sell_Item_Not_In_Catalog");
            string caption = LanguageResource.GetLanguage("Message_WarningCaption");

            DialogHelper.ShowErrorMessage(message);
            p_bolMarkAsReturnItem = false;
        }

        /// <summary>
        /// Shows the out-of-stock error, then asks whether to record the line as a return item. The
        /// out flag is true only when the user picks Yes.
        /// </summary>
        private void model_CannotSellItemOutOfStock(object sender, out bool p_bolMarkAsReturnItem)
        {
            // The message texts come from the application's "Language" XmlDataProvider resource,
            // looked up by tag name; the other handlers below use the same pattern.
            var customerExpParamDOM = (XmlDataProvider)Application.Current.Resources["Language"];
            string message = LanguageDOM.GetLanguageInstance(customerExpParamDOM).GetLanguageByTagName("Message_Cannot_Sell_Item_Out_Of_Stock");
            string caption = LanguageDOM.GetLanguageInstance(customerExpParamDOM).GetLanguageByTagName("Message_WarningCaption");

            DialogHelper.ShowErrorMessage(message);
            message = LanguageDOM.GetLanguageInstance(customerExpParamDOM).GetLanguageByTagName("Message_Confirm_Force_As_Return_Item");
            caption = LanguageDOM.GetLanguageInstance(customerExpParamDOM).GetLanguageByTagName("Message_ConfirmCaption");
            MessageBoxResult result = DialogHelper.ShowMessage(message, caption, MessageBoxButton.YesNo, MessageBoxImage.Question);
            p_bolMarkAsReturnItem = MessageBoxResult.Yes == result;
        }

        /// <summary>
        /// Switches one search box's suggestions by assigning or clearing its manager's
        /// DataProvider. For example, (ItemID, false) leaves txtSearchID with no provider, so
        /// nothing is suggested while typing. A type not listed in the switch changes nothing. The
        /// managers must already exist.
        /// </summary>
        private void model_SetAutoCompleteStatus(AutoCompleteType p_SuggestionData, bool p_bolStatus)
        {
            switch (p_SuggestionData)
            {
                case AutoCompleteType.CustomerID:
                    _acmCustomerCodeSuggestion.DataProvider = (p_bolStatus) ? CustomerCodeSuggestion : null;
                    break;
                case AutoCompleteType.CustomerName:
                    _acmCustomerNameSuggestion.DataProvider = (p_bolStatus) ? CustomerNameSuggestion : null;
                    break;
                case AutoCompleteType.CustomerPhone:
                    _acmCustomerPhoneSuggestion.DataProvider = (p_bolStatus) ? CustomerPhoneSuggestion : null;
                    break;
                case AutoCompleteType.ItemID:
                    _acmItemNoSuggestion.DataProvider = (p_bolStatus) ? ItemNoSuggestion : null;
                    break;
                case AutoCompleteType.ItemName:
                    _acmItemNameSuggestion.DataProvider = (p_bolStatus) ? ItemNameSuggestion : null;
                    break;
            }
        }

        /// <summary>
        /// Shows the localized out-of-range money error; nothing is returned to the model.
        /// </summary>
        private void model_MoneyOutOfRange(object sender, EventArgs e)
        {
            var customerExpParamDOM = (XmlDataProvider)Application.Current.Resources["Language"];
            string message = LanguageDOM.GetLanguageInstance(customerExpParamDOM).GetLanguageByTagName("Message_Money_Out_Of_Range");
            string caption = LanguageDOM.GetLanguageInstance(customerExpParamDOM).GetLanguageByTagName("Message_ErrorCaption");

            DialogHelper.ShowErrorMessage(message);
        }

        /// <summary>
        /// Shows the localized error for a receipt that could not be saved; nothing is returned to
        /// the model.
        /// </summary>
        private void model_CannotSaveReceipt(object sender, EventArgs e)
        {
            var customerExpParamDOM = (XmlDataProvider)Application.Current.Resources["Language"];
            string message = LanguageDOM.GetLanguageInstance(customerExpParamDOM).GetLanguageByTagName("Message_Cannot_Save_Receipt");
            string caption = LanguageDOM.GetLanguageInstance(customerExpParamDOM).GetLanguageByTagName("Message_ErrorCaption");

            DialogHelper.ShowErrorMessage(message);
        }

        /// <summary>
        /// Shows the message for a receipt with no detail lines as an error dialog.
        /// </summary>
        private void model_EmptyReceiptDetail(object sender, EventArgs e)
        {   
            var customerExpParamDOM = (XmlDataProvider)Application.Current.Resources["Language"];
            string message = LanguageDOM.GetLanguageInstance(customerExpParamDOM).GetLanguageByTagName("Message_Empty_Receipt_Item");
            string caption = LanguageDOM.GetLanguageInstance(customerExpParamDOM).GetLanguageByTagName("Message_InfoCaption");

            DialogHelper.ShowErrorMessage(message);
        }

        /// <summary>
        /// Asks whether to sell a SKU that is not in the catalog, with the SKU placed into the
        /// message's {0}. A Yes must then pass the manager approval dialog, and that dialog's
        /// result, where no result counts as false, is what the model receives.
        /// </summary>
        private bool model_SKUDoesNotExist(object sender, string p_strSKU)
        {
            bool p_bolSellProduct = false;

            var customerExpParamDOM = (XmlDataProvider)Application.Current.Resources["Language"];
            string message = LanguageDOM.GetLanguageInstance(customerExpParamDOM).GetLanguageByTagName("Message_Item_No_Exist_In_Catalog");            
            string caption = LanguageDOM.GetLanguageInstance(customerExpParamDOM).GetLanguageByTagName("Message_WarningCaption");

            MessageBoxResult result = DialogHelper.ShowMessage(string.Format(message, p_strSKU), caption, 
                MessageBoxButton.YesNo, MessageBoxImage.Question);
            p_bolSellProduct = (MessageBoxResult.Yes == result);

            if (p_bolSellProduct)
            {
                var mainWindowModel = Application.Current.MainWindow.DataContext as MainWindowModel;
                // Without a MainWindowModel there is no window manager for the approval dialog, so
                // the sale is refused.
                if (mainWindowModel == null) return false;
                var approveDlgModel = new Approving_DlgModel();
                p_bolSellProduct = mainWindowModel.WindowManager.ShowDialog(approveDlgModel).GetValueOrDefault();
            }
            return p_bolSellProduct;
        }

        /// <summary>
        /// Lets the model close the screen. A confirmation is asked only when
        /// IsPromptForCloseScreen is set; otherwise closing is allowed at once.
        /// </summary>
        private bool model_CloseScreen(object sender)
        {
            bool p_boolCanClose = true;
            if (Config.GetInstance.POS.IsPromptForCloseScreen)
            {
                var customerExpParamDOM = (XmlDataProvider)Application.Current.Resources["Language"];
                string message = LanguageDOM.GetLanguageInstance(customerExpParamDOM).GetLanguageByTagName("Message_Confirm_Close_Sale_Receipt_Screen");
                string caption = LanguageDOM.GetLanguageInstance(customerExpParamDOM).GetLanguageByTagName("Message_ConfirmCaption");

                if (DialogHelper.ShowMessage(message, caption, MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                {
                    p_boolCanClose = true;
                }
                else
                {
                    p_boolCanClose = false;
                }
            }            

            return p_boolCanClose;
        }

        /// <summary>
        /// Decides whether a return line is allowed. With IsOverrideForReturnItem set, the approval
        /// dialog decides and the approving manager's name comes back in p_strManagerName.
        /// Otherwise the return is allowed and the name stays empty. With no MainWindowModel the
        /// return is refused.
        /// </summary>
        private bool model_ReturnItem(object sender, out string p_strManagerName, ItemWrapper p_Item)
        {
            bool p_bolOverrideShift = true;
            var model = Application.Current.MainWindow.DataContext as MainWindowModel;
            p_strManagerName = "";

            // p_strManagerName is already assigned, so the out parameter is defined on this early
            // exit too.
            if (model == null) return false;

            if (Config.GetInstance.POS.IsOverrideForReturnItem)
            {
                var approveModel = new Approving_DlgModel();
                p_bolOverrideShift = model.WindowManager.ShowDialog(approveModel).GetValueOrDefault();
                p_strManagerName = approveModel.AccountManagerApproved;
            }
            return p_bolOverrideShift;
        }

        /// <summary>
        /// Asks whether to go on with a SKU that is not in the store, formatting the SKU into the
        /// message. It returns true only on Yes.
        /// </summary>
        private bool model_ItemNotExistInStore(object sender, string p_strSKU)
        {
            var customerExpParamDOM = (XmlDataProvider)Application.Current.Resources["Language"];
            string message = LanguageDOM.GetLanguageInstance(customerExpParamDOM).GetLanguageByTagName("Message_Item_No_Exist_In_Store");
            string caption = LanguageDOM.GetLanguageInstance(customerExpParamDOM).GetLanguageByTagName("Message_WarningCaption");

            MessageBoxResult result = DialogHelper.ShowMessage(string.Format(message, p_strSKU), caption,
                MessageBoxButton.YesNo, MessageBoxImage.Question);
            if (MessageBoxResult.Yes != result)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Reads the customer_info text saved on the sale_receipt_tbl row with this receipt number.
        /// When no row matches, First throws, the exception is logged and an empty string is
        /// returned.
        /// </summary>
        private string GetCustomerInfoOfKVL(string _receiptNumber)
        {
            string customerInfo = "";
            try
            {
                using (var context = new RmsEntities())
                {
                    customerInfo = context.sale_receipt_tbl.Where(sr => sr.receipt_number == _receiptNumber).
                        Select(sr => new { FirstName = sr.customer_info }).First().FirstName;
                }
                SQLConnectionManager.CloseSharedConnections();
                return customerInfo;
            }
            catch (Exception ex)
            {
                m_logWriter.Write("An exception in GetNameKVLCusomer : " + ex.Message + "\n" + ex.StackTrace);
            }
            return customerInfo;
        }

        /// <summary>
        /// Runs after payment. It shows the change, checks print permission, optionally asks
        /// whether to print, then builds a ReceiptSchema dataset with Receipt, Payment,
        /// UsedVoucher, ReceiptDetail and RedeemVoucher rows and queues it for the receipt printer.
        /// It returns false when P_Receipt is not authorized or the print prompt is declined.
        /// Otherwise it returns the change dialog's result, which stays true when no change is due.
        /// If the sender is not an AddSalesReceiptModel or its PaymentList is null, nothing is done
        /// and true is returned.
        /// </summary>
        private bool model_ReturnChange_ConfirmPrintSaveReceipt(object sender, decimal p_DecChangeAmount, ref paymentVO p_PaymentVO, ref ObservableCollection<PaymentParam> p_paymentList)
        {
            bool p_bolPrintReceipt = true;
            var model = sender as AddSalesReceiptModel;
            var saleLocalService = CALDAVIOUnityContainer.Current.GetInstance<ISaleLocalService>();
            var customerService = CALDAVIOUnityContainer.Current.GetInstance<ICustomerLocalService>();
            var securityService = CALDAVIOUnityContainer.Current.GetInstance<CALDAVIOSecurityService>();


            if (model != null && model.PaymentList != null)
            {
                /// Hien thi so tien thoi lai cho khach hang
                if (p_DecChangeAmount != 0)
                {
                    // The change dialog appears only for a non-zero change. When it is confirmed,
                    // its payment object and payment list replace the caller's through the ref
                    // parameters; the payment object becomes null if the dialog's value is not a
                    // paymentVO.
                    var dlgModel = new Change_DlgModel(p_DecChangeAmount);
                    var mainWindowModel = Application.Current.MainWindow.DataContext as MainWindowModel;
                    if (mainWindowModel != null)
                    {
                        // A cancelled change dialog makes the return value false and keeps the
                        // caller's payment data; the steps below still run.
                        p_bolPrintReceipt = mainWindowModel.WindowManager.ShowDialog(dlgModel).GetValueOrDefault();
                        if (p_bolPrintReceipt)
                        {
                            p_PaymentVO = dlgModel.PaymentVO as paymentVO;
                            p_paymentList = dlgModel.PaymentList;
                        }
                    }
                }
                /// Check sercurity de in hoa don
                if (!securityService.Authorize(ListOperationName_New.P_Receipt)) return false;

                // The authorization check applies whether or not a change dialog was shown. A
                // refusal returns false before anything is built or queued.
                var messageResult = MessageBoxResult.Yes;
                var posInfo = Config.GetInstance.POS;
                // With IsPromptForPrintReceipt set, answering No returns false and nothing is
                // queued.
                if (Config.GetInstance.POS.IsPromptForPrintReceipt)
                {
                    string promptmessage = string.Empty;
                    string captiontmsage = string.Empty;
                    var customerExpParamDOM = (XmlDataProvider)Application.Current.Resources["Language"];
                    LanguageDOM cus = LanguageDOM.GetLanguageInstance(customerExpParamDOM);
                    promptmessage = cus.GetLanguageByTagName("MSG_POS_018");
                    captiontmsage = cus.GetLanguageByTagName("Message_InfoCaption");
                    if (DialogHelper.ShowMessage(promptmessage, captiontmsage,
                                                               MessageBoxButton.YesNo, MessageBoxImage.Question) ==
                                                           MessageBoxResult.No)
                    {
                        return false;
                    }
                }

                // Points are optional on the printout. A failure to read them is logged, and the
                // Receipt row's EarningPoints and UsedPoints columns stay unset.
                EarningPointVO earningPointVO = null;
                try
                {
                    earningPointVO = customerService.GetEarningPoint(model.CustomerID, model.ReceiptCreateDate);
                }
                catch (System.Exception ex)
                {
                    Microsoft.Practices.EnterpriseLibrary.Logging.Logger.Write(string.Format("An exception in get CRM Points Info before print bill {0}\n{1} ", ex.Message, ex.StackTrace), "General");
                }
                /// In hoa don
                uint numberOfBill = posInfo.NumberOfBill;
                // NumberOfBill is the copy count; zero skips building and printing entirely
                // without changing the return value. IsAllowPrintDiscountOnItem is applied to
                // every item further down.
                bool p_bolIsAllowPrintDiscountOnItem = posInfo.IsAllowPrintDiscountOnItem;


                if (numberOfBill > 0 && MessageBoxResult.Yes == messageResult)
                {
                    var ds = new ReceiptSchema();

                    /// Tao header cua receipt
                    DataRow receiptRow = ds.Tables["Receipt"].NewRow();
                    receiptRow["StoreCode"] = model.StoreCode;
                    if (earningPointVO != null)
                    {
                        receiptRow["EarningPoints"] = earningPointVO.TotalPoints;
                        receiptRow["UsedPoints"] = earningPointVO.RedeemPoints;
                    }
                    // Only normal customers carry the model's loyalty flag onto the printout;
                    // every other customer type prints false.
                    if (model.CustomerType == Constants.CUSTOMER_TYPE_NORMAL)
                        receiptRow["LoyaltyFlag"] = model.LoyaltyFlag;
                    else
                        receiptRow["LoyaltyFlag"] = false;

                    // Salesman code and name stay empty strings when no salesman is selected, so
                    // the combined field below prints an empty code.
                    receiptRow["ReceiptNumber"] = model.ReceiptNumber;
                    String salesmanCode = "";
                    String salesmanName = "";
                    if (model.SelectedSalesman != null)
                    {
                        salesmanCode = model.SelectedSalesman.Code;
                        salesmanName = model.SelectedSalesman.Name;
                    }
                    receiptRow["SalesmanCode"] = salesmanCode;
                    receiptRow["SalesmanName"] = salesmanName;
                    receiptRow["CustomerCode"] = model.CustomerID;
                    // For the KVL, KVLC and KHS customer codes, the printed name is the
                    // customer_info stored with this receipt in the database, not the model's
                    // CustomerName. A failed lookup prints an empty name.
                    if ("KVL".Equals(model.CustomerCode)
                        || "KVLC".Equals(model.CustomerCode)
                        || "KHS".Equals(model.CustomerCode)
                        )
                        receiptRow["CustomerName"] = GetCustomerInfoOfKVL(model.ReceiptNumber);
                    else
                        receiptRow["CustomerName"] = model.CustomerName;
                    // For normal customers, the membership title is appended in upper case when it
                    // occurs inside "VIP" under a case-sensitive comparison. For example, the
                    // title "VIP" turns "Name" into "Name (VIP)".
                    if (model.CustomerType == Constants.CUSTOMER_TYPE_NORMAL)
                    {
                        string memberTitle = model.PreviousMembershipLevel;
                        if ((!string.IsNullOrEmpty(memberTitle)) && ("VIP".Contains(memberTitle)))
                        {
                            receiptRow["CustomerName"] += string.Format(" ({0})", memberTitle.ToUpper());
                        }
                    }

                    receiptRow["CustomerPhone"] = model.CustomerPhone;
                    receiptRow["Station"] = model.TerminalID;
                    receiptRow["CreatedDate"] = model.ReceiptCreateDate;

                    // Each quantity is truncated to int before summing, so items with 2.7 and 1
                    // give 3; negative return quantities lower the count.
                    int numOfItem = 0;
                    foreach (ItemWrapper item in model.ItemsSource)
                    {
                        numOfItem += (int)item.Quantity;
                    }
                    receiptRow["NumOfItem"] = numOfItem;
                    receiptRow["CashierCode"] = model.CashierID;
                    receiptRow["CashierName"] = model.CashierName;
                    receiptRow["Note"] = model.Note;
                    receiptRow["Total"] = model.BillInfo.Total;
                    receiptRow["Discount"] = model.DiscountAmount;
                    receiptRow["SubTotal"] = model.SubTotal;

                    // The combined fields join code and name with " - ", for example "S01 - Name".
                    // When the name is blank, only the code is printed.
                    receiptRow["SalesmanCodeName"] = salesmanCode;
                    if (!String.IsNullOrWhiteSpace(salesmanName))
                    {
                        receiptRow["SalesmanCodeName"] += " - " + salesmanName;
                    }

                    receiptRow["CashierCodeName"] = model.CashierID;
                    if (!String.IsNullOrWhiteSpace(model.CashierName))
                    {
                        receiptRow["CashierCodeName"] += " - " + model.CashierName;
                    }

                    // CustomerCodeName reads values already stored in the row, so it picks up the
                    // database lookup and any membership suffix added above.
                    receiptRow["CustomerCodeName"] = receiptRow["CustomerCode"];
                    if (!string.IsNullOrWhiteSpace(receiptRow["CustomerName"].ToString()))
                    {
                        receiptRow["CustomerCodeName"] += " - " + receiptRow["CustomerName"].ToString();
                    }

                    // The Note column ends up holding BillNote, replacing the value set from
                    // model.Note above.
                    string billNote = model.BillNote;
                    receiptRow["Note"] = billNote;
                    /// Tao payment info
                    if (model.PaymentList != null)
                    {
                        // Each voucher payment gets its own UsedVoucher row with its code and
                        // amount, unlike the per-type totals built below.
                        if (model.PaymentList.Count > 0)
                        {
                            /// voucher used
                            List<PaymentParam> paymentList = model.PaymentList.ToList();
                            foreach (PaymentParam param in paymentList)
                            {
                                if (param.PaymentTypeID == PaymentConstant.TYPE_VOUCHER)
                                {
                                    DataRow voucherRow = ds.Tables["UsedVoucher"].NewRow();
                                    voucherRow["Amount"] = param.Amount;
                                    voucherRow["ReceiptNumber"] = model.ReceiptNumber;
                                    voucherRow["VoucherCode"] = param.VoucherGiftCode;
                                    ds.Tables["UsedVoucher"].Rows.Add(voucherRow);
                                }
                            }
                            /// Get tat ca cac loai payment duoc support
                            using (RmsEntities context = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
                            {
                                // Payment rows follow the row order of payment_type_tbl, one row
                                // per type whose summed amount is non-zero. Types with no
                                // payments, or whose amounts cancel to 0, are left off.
                                var paymentTypes = context.payment_type_tbl.Select(pt => pt);
                                if (paymentTypes != null)
                                {
                                    /// Loop qua list payment types, tinh tong cac payment sau do add vao dataset
                                    foreach (payment_type_tbl paymentTypeTbl in paymentTypes)
                                    {
                                        decimal ramountByType = GetAmountByType((int)paymentTypeTbl.payment_type_id, paymentList);
                                        if (ramountByType != 0)
                                        {
                                            DataRow paymentRow = ds.Tables["Payment"].NewRow();
                                            paymentRow["ReceiptNumber"] = model.ReceiptNumber;
                                            paymentRow["Amount"] = ramountByType;
                                            // The default label is the type name plus a colon. A
                                            // PaymentDetailText entry in ExtenalConfig.xml with a
                                            // matching id replaces it, and only when that entry
                                            // has detail text are the detail label and the joined
                                            // card short names filled in.
                                            paymentRow["PaymentName"] = paymentTypeTbl.payment_type_name + ":";

                                            string p_strPaymentDetailText = "";
                                            string p_strPaymentName = "";
                                            GetPaymentTypeText(paymentTypeTbl.payment_type_id, ref p_strPaymentName, ref p_strPaymentDetailText, m_logWriter);
                                            if (!string.IsNullOrWhiteSpace(p_strPaymentName))
                                            {
                                                paymentRow["PaymentName"] = p_strPaymentName;
                                            }
                                            if (!string.IsNullOrWhiteSpace(p_strPaymentDetailText))
                                            {
                                                paymentRow["PaymentNameDetail"] = p_strPaymentDetailText;
                                                paymentRow["PaymentDetail"] = GetAmountByTypeDetail(paymentTypeTbl.payment_type_id, paymentList, m_logWriter);
                                            }
                                            ds.Tables["Payment"].Rows.Add(paymentRow);
                                        }
                                    }
                                }
                            }
                            // Shared connections are closed once the payment-type context is
                            // disposed.
                            SQLConnectionManager.CloseSharedConnections();
                        }
                        else
                        {
                            /// Payment neu khach hang khong dung loyalty hoac khong dung loyalty
                            DataRow paymentRow = ds.Tables["Payment"].NewRow();
                            // An empty payment list still yields one Payment row holding only the
                            // receipt number, so the Payment table is never empty.
                            paymentRow["ReceiptNumber"] = model.ReceiptNumber;
                            ds.Tables["Payment"].Rows.Add(paymentRow);
                        }
                    }
                    else
                    {
                        /// Payment neu khach hang khong dung loyalty hoac khong dung loyalty
                        DataRow paymentRow = ds.Tables["Payment"].NewRow();
                        paymentRow["ReceiptNumber"] = model.ReceiptNumber;
                        ds.Tables["Payment"].Rows.Add(paymentRow);
                    }
                    // The Receipt row joins its table here; RedeemValue can still be set
                    // afterwards through the same row reference.
                    ds.Tables["Receipt"].Rows.Add(receiptRow);
                    // Only counter terminals read the sale's earning-point history; the first
                    // entry's value is printed as RedeemValue.
                    if (BriviRen.Framework.Config.GetInstance.Terminal.ClientType == ClientType.Counter)
                    {
                        var earningPointHistroyList = customerService.GetEarningPointHistory(model.ReceiptNumber, (sbyte)Constants.EP_TYPE_SALE);
                        if (earningPointHistroyList.Count > 0)
                            receiptRow["RedeemValue"] = earningPointHistroyList.FirstOrDefault().value;
                    }
                    /// Tao lien quan toi detail cua 1 receipt
                    Dictionary<string, string> dicStaffCache = new Dictionary<string, string>();
                    // Detail rows are built item by item, each with its own entity context.
                    // dicStaffCache lives across all items, so each distinct staff code is queried
                    // in staff_tbl at most once per receipt.
                    foreach (ItemWrapper item in model.ItemsSource)
                    {
                        using (var context = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
                        {
                            // FactoryCode is the upc stored in item_tbl for this SKU and is empty
                            // when the SKU has no row. The UPC column comes from the item wrapper
                            // instead.
                            var itemTbl = context.item_tbl.Where(it => it.sku == item.SKU);
                            item_tbl itemTb1 = null;
                            if (itemTbl.Count() > 0)
                            {
                                itemTb1 = itemTbl.FirstOrDefault();
                            }
                            var stringbuilder = new StringBuilder();
                            if (itemTb1 != null)
                            {
                                stringbuilder.Append(itemTb1.upc);
                            }
                            DataRow detailRow = ds.Tables["ReceiptDetail"].NewRow();
                            detailRow["ReceiptNumber"] = model.ReceiptNumber;
                            detailRow["Sequence"] = item.Sequence;
                            detailRow["Quantity"] = item.Quantity;
                            detailRow["SKU"] = item.SKU;
                            detailRow["UPC"] = item.Upc;
                            detailRow["FactoryCode"] = stringbuilder.ToString();
                            detailRow["ItemName"] = item.ItemName;

                            // Price prints the item's DiscountPrice and OriginalPrice prints
                            // SellPriceVND.
                            detailRow["Price"] = item.DiscountPrice;
                            detailRow["OriginalPrice"] = item.SellPriceVND;

                            string m_strBACode = "";
                            // ListBA holds comma-separated staff codes, and empty entries are
                            // dropped. Each code becomes the staff's last name, a space, then the
                            // first name, followed by ";". For example, "A1,,B2" with A1 known and
                            // B2 unknown prints "<last> <first>;;". Codes are trimmed for the
                            // query but not for the cache key.
                            string itemBACode = item.ListBA;
                            if (itemBACode != null)
                            {
                                string[] BACodes = itemBACode.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                                if (BACodes != null)
                                {
                                    foreach (string baCode in BACodes)
                                    {
                                        if (dicStaffCache.ContainsKey(baCode))
                                        {
                                            m_strBACode += dicStaffCache[baCode] + ";";
                                        }
                                        else
                                        {
                                            string baName = "";
                                            var staffCollection = context.staff_tbl.Where(it => it.staff_code == baCode.Trim());
                                            if ((staffCollection != null) && (staffCollection.Count() > 0))
                                            {
                                                baName = staffCollection.First().last_name + " " + staffCollection.First().first_name;
                                            }
                                            dicStaffCache.Add(baCode, baName);
                                            m_strBACode += dicStaffCache[baCode] + ";";
                                        }
                                    }
                                }
                            }
                            // BACodeName stays unset when the item has no staff codes.
                            if (m_strBACode != "")
                            {
                                detailRow["BACodeName"] = m_strBACode;
                            }
                            // This also writes the flag back onto the model's item, not only onto
                            // the printed row.
                            item.IsNotPrintDiscount = !p_bolIsAllowPrintDiscountOnItem;
                            detailRow["IsNotPrintDiscount"] = item.IsNotPrintDiscount;

                            // A fixed discount amount takes precedence over a percent. For
                            // example, percent 10 on price 200000 with quantity 2 prints Discount
                            // 10, DiscountName "%" and DiscountAmount 200000 * 10 / 100 * 2 =
                            // 40000. With neither discount set, the three discount columns stay
                            // empty.
                            if (item.DiscountAmount > (decimal)0)
                            {
                                detailRow["Discount"] = item.DiscountAmount;
                                detailRow["DiscountName"] = "";
                                detailRow["DiscountAmount"] = item.DiscountAmount * item.Quantity;
                            }
                            else if (item.DiscountPercent > (decimal)0)
                            {
                                detailRow["Discount"] = item.DiscountPercent;
                                detailRow["DiscountName"] = "%";
                                detailRow["DiscountAmount"] = item.SellPriceVND * item.DiscountPercent / 100 * item.Quantity;
                            }
                            detailRow["Amount"] = item.Amount;

                            ds.Tables["ReceiptDetail"].Rows.Add(detailRow);

                            // For the free-voucher SKU, the item's Note is a comma-separated list
                            // of voucher codes; each code is looked up through the sale service
                            // and printed with its validity dates. The quoted slashes keep the
                            // dd/MM/yyyy output fixed whatever the culture's date separator, and
                            // ValidFrom is printed only when present.
                            if (Constants.PREFIX_FREE_VOUCHER.Equals(item.SKU))
                            {
                                String[] arrVoucher = item.Note.Split(',');
                                foreach (string voucherCode in arrVoucher)
                                {
                                    DataRow voucherRow = ds.Tables["RedeemVoucher"].NewRow();
                                    voucherRow["ReceiptNumber"] = model.ReceiptNumber;
                                    voucherRow["VoucherCode"] = voucherCode;
                                    var vouGiftEntity = saleLocalService.GetVoucher(voucherCode);
                                    voucherRow["ValidTo"] = vouGiftEntity.ValidTo.ToString("dd'/'MM'/'yyyy");
                                    if (vouGiftEntity.ValidFrom != null)
                                        voucherRow["ValidFrom"] = vouGiftEntity.ValidFrom.Value.ToString("dd'/'MM'/'yyyy");
                                    ds.Tables["RedeemVoucher"].Rows.Add(voucherRow);
                                }
                            }
                            //Danh cho san pham QUA TANG
                            if ((item.VoucherListGenerated != null) && (item.VoucherListGenerated.Count() > 0))
                            {
                                // Vouchers generated for a gift item are printed the same way, but
                                // from the vouchers the item already holds, with no service
                                // lookup.
                                foreach (VoucherGiftVO vouGiftEntity in item.VoucherListGenerated)
                                {
                                    DataRow voucherRow = ds.Tables["RedeemVoucher"].NewRow();
                                    voucherRow["ReceiptNumber"] = model.ReceiptNumber;
                                    voucherRow["VoucherCode"] = vouGiftEntity.VoucherGiftCode;
                                    voucherRow["ValidTo"] = vouGiftEntity.ValidTo.ToString("dd'/'MM'/'yyyy");
                                    if (vouGiftEntity.ValidFrom != null)
                                        voucherRow["ValidFrom"] = vouGiftEntity.ValidFrom.Value.ToString("dd'/'MM'/'yyyy");
                                    ds.Tables["RedeemVoucher"].Rows.Add(voucherRow);
                                }
                            }
                        }
                        // Shared connections are closed after every item, once that item's context
                        // is disposed.
                        SQLConnectionManager.CloseSharedConnections();
                    }

                    // With no receipt printer name configured, one job is queued. With a name,
                    // numberOfBill jobs are queued, and each job also carries numberOfBill.
                    string printerString = PrinterSetupModel.GetPrinterName("receiptPrinter");
                    if (string.IsNullOrEmpty(printerString) || string.IsNullOrWhiteSpace(printerString))
                    {
                        PrintingManager.GetInstance.EnQueue(new ContextObject("ReceptionReport", ds, numberOfBill, printerString));
                    }
                    else
                    {
                        for (int itemNo = 0; itemNo < numberOfBill; itemNo++)
                        {
                            PrintingManager.GetInstance.EnQueue(new ContextObject("ReceptionReport", ds, numberOfBill, printerString));
                        }
                    }
				}
            }
            return p_bolPrintReceipt;
        }

        /// <summary>
        /// Sums the amounts of every payment with the given type id. For example, type 1 at 100 and
        /// 50 plus type 2 at 30 gives 150 for type 1. A type with no payments gives 0, which the
        /// receipt builder treats as no row.
        /// </summary>
        public static decimal GetAmountByType(int p_nPaymentTypeID, List<PaymentParam> PaymentList)
        {
            decimal amount;
            amount = 0;
            foreach (PaymentParam item in PaymentList)
            {
                if (item.PaymentTypeID == p_nPaymentTypeID)
                {
                    amount += item.Amount;
                }
            }
            return amount;
        }

        /// <summary>
        /// Joins the short card names of all payments of the given type, in list order, with ", "
        /// between them; descriptions X and Y give "X, Y". A type with no payments yields an empty
        /// string. Each name costs one load of ExtenalConfig.xml through GetCardShortName.
        /// </summary>
        public static string GetAmountByTypeDetail(int p_nPaymentTypeID, List<PaymentParam> PaymentList, LogWriter p_LogWriter)
        {
            string p_txtCardType = "";
            foreach (PaymentParam item in PaymentList)
            {
                if (item.PaymentTypeID == p_nPaymentTypeID)
                {
                    if (string.IsNullOrWhiteSpace(p_txtCardType))
                    {
                        p_txtCardType += string.Format("{0}", GetCardShortName(item.Description, p_LogWriter));
                    }
                    else
                    {
                        p_txtCardType += string.Format(", {0}", GetCardShortName(item.Description, p_LogWriter));
                    }
                }
            }
            return p_txtCardType;
        }

        /// <summary>
        /// Maps a card description to its short name using the CardShortName elements of
        /// ExtenalConfig.xml, which sits beside the executing assembly. It compares the name
        /// attribute exactly and stops at the first match. The long name comes back unchanged when
        /// nothing matches, and also when loading or attribute access throws, since the exception
        /// is logged and the initial value kept.
        /// </summary>
        private static string GetCardShortName(string p_strLongName, LogWriter p_LogWriter)
        {
            string p_strCardShortName = p_strLongName;

            XmlDocument doc = new XmlDocument();
            // With a null XmlResolver, Load does not resolve external resources that the file
            // refers to.
            doc.XmlResolver = null;
            try
            {
                string exePath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                var external_Config_Path = exePath + "\\ExtenalConfig.xml";
                doc.Load(external_Config_Path);

                XmlNodeList node = doc.GetElementsByTagName("CardShortName");

                if (node != null)
                {
                    if (node.Count > 0)
                    {
                        foreach (XmlNode item in node)
                        {
                            if (item.Attributes["name"].InnerText.Equals(p_strLongName))
                            {
                                p_strCardShortName = item.Attributes["shortname"].InnerText;
                                break;
                            }
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                if (p_LogWriter != null)
                {
                    p_LogWriter.Write(string.Format("GetCardShortName reads ExtenalConfig.xml with exception [{0}]", exc.ToString()), "General", 3);
                }
            }
            return p_strCardShortName;
        }

        /// <summary>
        /// Looks for a PaymentDetailText element whose id attribute equals the payment type id as
        /// text, so "3" matches 3 but "03" does not, and copies its name and detailtext into the
        /// ref strings. It returns true only on a match. With no match the ref strings keep what
        /// the caller passed in, and read errors are logged.
        /// </summary>
        public static bool GetPaymentTypeText(int p_nPaymentTypeID, ref string p_strPaymentName, ref string p_strPaymentDetailText, LogWriter p_LogWriter)
        {
            bool p_bolHasPaymentDetailText = false;
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            try
            {
                string exePath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                var external_Config_Path = exePath + "\\ExtenalConfig.xml";
                doc.Load(external_Config_Path);

                XmlNodeList node = doc.GetElementsByTagName("PaymentDetailText");

                if (node != null)
                {
                    if (node.Count > 0)
                    {
                        foreach (XmlNode item in node)
                        {
                            if (item.Attributes["id"].InnerText == p_nPaymentTypeID.ToString())
                            {
                                p_strPaymentName = item.Attributes["name"].InnerText;
                                p_strPaymentDetailText = item.Attributes["detailtext"].InnerText;
                                p_bolHasPaymentDetailText = true;
                                break;
                            }

                        }
                    }
                }
            }
            catch (Exception exc)
            {
                if (p_LogWriter != null)
                {
                    p_LogWriter.Write(string.Format("GetPaymentTypeText reads ExtenalConfig.xml with exception [{0}]", exc.ToString()), "General", 3);
                }
            }
            return p_bolHasPaymentDetailText;
        }

        /// <summary>
        /// Detaches the handlers only once the model reports IsClosed, so an unload while the model
        /// is still open leaves them attached. After detaching, a garbage collection is forced.
        /// </summary>
        private void UserControl_UnLoaded(object sender, RoutedEventArgs e)
        {
            if (m_Model != null && m_Model.IsClosed)
            {
                m_Model.WrongCustomerCode -= model_WrongCustomerCode;
                m_Model.WrongSalesmanCode -= model_WrongSalesmanCode;
                m_Model.WrongSKU -= model_WrongSKU;
                m_Model.ItemOutOfStock -= model_ItemOutOfStock;
                m_Model.ChangeItemPrice -= model_ChangeItemPrice;
                m_Model.BillDiscount -= model_BillDiscount;
                m_Model.QuantityChanged -= model_QuantityChanged;
                m_Model.BeginingEditSelectedItem -= model_BeginingEditSelectedItem;
                m_Model.EndingEditSelectedItem -= model_EndingEditSelectedItem;
                m_Model.ConfirmClearnReceipt -= model_ConfirmClearnReceipt;
                m_Model.OpenPayment -= model_OpenPayment;
                m_Model.ReturnChange_ConfirmPrintSaveReceipt -= model_ReturnChange_ConfirmPrintSaveReceipt;
                m_Model.ReturnItem -= model_ReturnItem;
                m_Model.CloseScreen -= model_CloseScreen;
                m_Model.SKUDoesNotExist -= model_SKUDoesNotExist;
                m_Model.EmptyReceiptDetail -= model_EmptyReceiptDetail;
                m_Model.CannotSaveReceipt -= model_CannotSaveReceipt;
                m_Model.MoneyOutOfRange -= model_MoneyOutOfRange;
                m_Model.SetAutoCompleteStatus -= model_SetAutoCompleteStatus;
                m_Model.CannotSellItemNotInCatalog -= model_CannotSellItemNotInCatalog;
                m_Model.CannotSellItemOutOfStock -= model_CannotSellItemOutOfStock;
                m_Model.EndingEditCell -= model_CellEditEnding;
                m_Model.CannotSellItemOutOfQty -= model_CannotSellItemOutOfQty;
                m_Model.CanNotPrintDiscountItem -= model_CanPrintDiscountItem;
                GC.Collect();
            }
        }

        /// <summary>
        /// Focuses the SKU box and builds each auto-complete manager only once, since Loaded can
        /// fire again when the control re-enters the visual tree. It then points the MyRSS provider
        /// at ExtenalConfig.xml beside the assembly and applies the model's item auto-complete
        /// setting.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            txtSearchID.Focus();
            if (_acmCustomerCodeSuggestion == null)
            {
                _acmCustomerCodeSuggestion = new AutoCompleteManager(m_txtCustomerID);
                _acmCustomerCodeSuggestion.DataProvider = CustomerCodeSuggestion;
                _acmCustomerCodeSuggestion.Asynchronous = true;
                _acmCustomerCodeSuggestion.AutoAppend = true;
            }

            // The name boxes get asynchronous suggestions without AutoAppend, unlike the customer
            // code, phone and item-number boxes.
            if (_acmCustomerNameSuggestion == null)
            {
                _acmCustomerNameSuggestion = new AutoCompleteManager(m_txtCustomerName);
                _acmCustomerNameSuggestion.DataProvider = CustomerNameSuggestion;
                _acmCustomerNameSuggestion.Asynchronous = true;
            }

            if (_acmCustomerPhoneSuggestion == null)
            {
                _acmCustomerPhoneSuggestion = new AutoCompleteManager(m_txtCustomerPhone);
                _acmCustomerPhoneSuggestion.DataProvider = CustomerPhoneSuggestion;
                _acmCustomerPhoneSuggestion.Asynchronous = true;
                _acmCustomerPhoneSuggestion.AutoAppend = true;
            }

            if (_acmItemNoSuggestion == null)
            {
                _acmItemNoSuggestion = new AutoCompleteManager(txtSearchID);
                _acmItemNoSuggestion.DataProvider = ItemNoSuggestion;
                _acmItemNoSuggestion.Asynchronous = true;
                _acmItemNoSuggestion.AutoAppend = true;
            }

            if (_acmItemNameSuggestion == null)
            {
                _acmItemNameSuggestion = new AutoCompleteManager(txtSearchName);
                _acmItemNameSuggestion.DataProvider = ItemNameSuggestion;
                _acmItemNameSuggestion.Asynchronous = true;
            }

            var prov = FindResource("MyRSS") as XmlDataProvider;
            if (prov != null)
            {
                var external_Config_Path = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                external_Config_Path = external_Config_Path + "\\ExtenalConfig.xml";
                prov.Source = new Uri(external_Config_Path);
            }
            // This runs after the managers exist. CanAutoCompletedItem decides whether both item
            // boxes start with suggestions.
            if (m_Model != null)
            {
                model_SetAutoCompleteStatus(AutoCompleteType.ItemID, m_Model.CanAutoCompletedItem);
                model_SetAutoCompleteStatus(AutoCompleteType.ItemName, m_Model.CanAutoCompletedItem);
            }
        }

        /// <summary>
        /// Shows the payment dialog for the current bill and returns true only when it is
        /// confirmed. On confirmation the chosen payment items go to the model and the change comes
        /// back through p_DecChangeAmount; otherwise the change stays 0. Any NotifyMessage is shown
        /// first. The main-window lookup and the dialog go through Dispatcher.Invoke, so they run
        /// on the UI thread.
        /// </summary>
        private bool model_OpenPayment(object sender, CUSTOMER_MEMBERSHIP_LEVEL p_CustomerMembershipLevel, BillTotal p_BillTotal, out decimal p_DecChangeAmount, string CusID, BindableCollection<PaymentParam> paymentList, BindableCollection<voucher_gift_tbl> voucherGiftList)
        {
            LogUtil.WriteLog("Display and set bill info for payment dialog", LogCategory.General, System.Diagnostics.TraceEventType.Information);
            p_DecChangeAmount = 0;
            var model = sender as AddSalesReceiptModel;
            var dlgModel = new PaymentViewModel(p_BillTotal, model.IsSellProduct, model.ItemsSource, model.ListPromotionApplied);
            dlgModel.CustomerID = CusID;
            dlgModel.PaymentList = paymentList;
            dlgModel.VoucherGiftList = voucherGiftList;
            MainWindowModel mainWindowModel = null;
            Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                mainWindowModel = Application.Current.MainWindow.DataContext as MainWindowModel;
            }));
            bool? p_bolResult = false;
            if (mainWindowModel != null)
            {
                if (!string.IsNullOrEmpty(model.NotifyMessage))
                {
                    DialogHelper.ShowInformationMessage(model.NotifyMessage);
                }
                Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    // The dialog is shown with the window manager from IoC; the main window model
                    // only has to exist for the dialog to appear.
                    p_bolResult = IoC.Get<IWindowManager>().ShowDialog(dlgModel);
                }));
                if (p_bolResult.HasValue && p_bolResult.Value)
                {
                    model.PaymentItems = dlgModel.PaymentItems;
                    p_DecChangeAmount = dlgModel.ChangeAmount;
                }

                // A dialog closed without a result counts as cancelled.
                if (!p_bolResult.HasValue)
                {
                    p_bolResult = false;
                }
            }

            //clear cache promotion
            ICache cache = IoC.Get<ICache>();
            // Both promotion cache entries are cleared on every call, confirmed or cancelled, so
            // later promotion checks do not reuse them.
            cache.Clear("Promotion__Check_F12");
            cache.Clear("Promotion__Check_Pay");

            return p_bolResult.Value;
        }

        /// <summary>
        /// Asks to confirm clearing the receipt and returns true only on Yes. The caption shown is
        /// LanguageResource.Confirmation.
        /// </summary>
        private bool model_ConfirmClearnReceipt(object sender)
        {
            bool p_boolCanClear = true;
            var customerExpParamDOM = (XmlDataProvider)Application.Current.Resources["Language"];
            string message = LanguageDOM.GetLanguageInstance(customerExpParamDOM).GetLanguageByTagName("Message_Confirm_Clear_Receipt");
            string caption = LanguageDOM.GetLanguageInstance(customerExpParamDOM).GetLanguageByTagName("Message_InfoCaption");

            if (DialogHelper.ShowMessage(message, LanguageResource.Confirmation,
                               MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
            {
                p_boolCanClear = true;
            }
            else
            {
                p_boolCanClear = false;
            }
            return p_boolCanClear;
        }

        /// <summary>
        /// Tells the model which discount was just edited, judged from the current cell's display
        /// index. Column 5 is a discount amount and column 6 a discount percent. Any other column,
        /// or no current column, returns false with ChangeType.Unknown. Because display indices
        /// follow the on-screen order, reordering the columns changes the result.
        /// </summary>
        private bool model_EndingEditSelectedItem(object sender, object p_eventArg, out ChangeType p_changeType)
        {
            bool p_bolStatus = false;
            p_changeType = ChangeType.Unknown;
            var cell = m_datagrid.CurrentCell;
            if (cell.Column != null)
            {
                const int c_DiscountPriceColumn = 5;
                const int c_DiscountPercentColumn = 6;
                switch (m_datagrid.CurrentCell.Column.DisplayIndex)
                {
                    case c_DiscountPriceColumn:
                        p_changeType = ChangeType.DiscountAmount;
                        p_bolStatus = true;
                        break;
                    case c_DiscountPercentColumn:
                        p_changeType = ChangeType.DiscountPercent;
                        p_bolStatus = true;
                        break;
                }
            }

            return p_bolStatus;
        }

        /// <summary>
        /// Guards the start of a grid edit. The item-number column (display index 2) cannot be
        /// edited once the row has an item name. When IsOverrideForDiscountOnItem is off, every
        /// other edit returns true at once. When it is on, editing the discount columns (5 and 6)
        /// needs manager approval, and the manager's name comes back in p_strApprovalNote. A
        /// refusal cancels the edit and resets the search box. With the override on, edits of other
        /// columns return false without being cancelled.
        /// </summary>
        private bool model_BeginingEditSelectedItem(object sender, object p_eventArg, out string p_strApprovalNote)
        {
            bool p_bolStatus = false;
            var e = p_eventArg as DataGridBeginningEditEventArgs;
            p_strApprovalNote = "";

            var cell = m_datagrid.CurrentCell;
            if (cell.Column != null)
            {
                const int c_ItemNoCol = 2;
                if (c_ItemNoCol == m_datagrid.CurrentCell.Column.DisplayIndex)
                {   var item = m_datagrid.CurrentCell.Item as ItemWrapper;
                    if (item != null && !string.IsNullOrWhiteSpace(item.ItemName))
                    {
                        e.Cancel = true;
                        return false;
                    } 
                }
            }

            if (!Config.GetInstance.POS.IsOverrideForDiscountOnItem) return true;

            if (e != null && e.Cancel == false)
            {
                var cell1 = m_datagrid.CurrentCell;
                if (cell1.Column != null)
                {
                    const int c_DiscountPriceColumn = 5;
                    const int c_DiscountPercentColumn = 6;
                    switch (m_datagrid.CurrentCell.Column.DisplayIndex)
                    {
                        case c_DiscountPriceColumn:
                        case c_DiscountPercentColumn:
                            Approving_DlgModel dlgModel = new Approving_DlgModel();
                            MainWindowModel m = Application.Current.MainWindow.DataContext as MainWindowModel;
                            if (m != null)
                            {
                                bool? overrideShift = m.WindowManager.ShowDialog(dlgModel);
                                p_strApprovalNote = dlgModel.AccountManagerApproved;

                                // Closing the approval dialog without a result is treated as a
                                // refusal.
                                if (!overrideShift.HasValue) overrideShift = false;

                                if (!overrideShift.Value)
                                {
                                    e.Cancel = true;
                                    model_FocusAndResetSearchItem();
                                }
                                else
                                    p_bolStatus = true;
                            }
                            break;
                    }
                }
            }

            return p_bolStatus;
        }

        /// <summary>
        /// Commits the pending grid edit and refreshes the rows through Dispatcher.BeginInvoke, so
        /// the work runs later at Normal priority after the current handler returns. The catch
        /// covers only the scheduling, not errors raised inside the queued delegate.
        /// </summary>
        private void model_QuantityChanged()
        {
            try
            {
                Action refreshdelegate = delegate
                {
                    m_datagrid.CommitEdit();
                    m_datagrid.Items.Refresh();
                };
                this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, refreshdelegate);
            }
            catch (Exception exc)
            {
                m_logWriter.Write(string.Format("[POS] Exception when updating data grid control , exception = '{0}'", exc.ToString()), "General", 1);
            }
        }

        /// <summary>
        /// Bill discount flow: manager approval first when IsOverrideForDiscountOnBill is set, then
        /// the discount dialog on the current total. p_billTotal is replaced by the dialog's
        /// BillInfo, and true returned, only when that dialog is confirmed. A refused approval or a
        /// cancelled discount returns false and leaves the total as passed.
        /// </summary>
        private bool model_BillDiscount(object sender, out string p_strManagerName, ref BillTotal p_billTotal)
        {
            MainWindowModel model = Application.Current.MainWindow.DataContext as MainWindowModel;
            p_strManagerName = "";

            if (model == null) return false;

            bool overrideShift = true;

            if (BriviRen.Framework.Config.GetInstance.POS.IsOverrideForDiscountOnBill)
            {
                Approving_DlgModel dlgModel = new Approving_DlgModel();
                overrideShift = model.WindowManager.ShowDialog(dlgModel).GetValueOrDefault();
                p_strManagerName = dlgModel.AccountManagerApproved;
            }

            if (overrideShift)
            {
                Discount_DlgModel dlgModel = new Discount_DlgModel(p_billTotal);
                bool? discountSuccess = model.WindowManager.ShowDialog(dlgModel);
                if (!discountSuccess.HasValue) discountSuccess = false;

                if (discountSuccess.Value)
                {
                    p_billTotal = dlgModel.BillInfo;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Price change flow: optional approval under IsOverrideForChangePrice, then the price
        /// dialog for the item, then a note dialog. Once the price dialog is confirmed the result
        /// is true even if the note dialog is cancelled, in which case p_strNote keeps its previous
        /// value.
        /// </summary>
        private bool model_ChangeItemPrice(object sender, out string p_strManagerName, ref ItemWrapper p_item, ref string p_strNote)
        {
            MainWindowModel model = Application.Current.MainWindow.DataContext as MainWindowModel;
            p_strManagerName = "";

            if (model == null) return false;

            bool overrideShift = true;

            if (Config.GetInstance.POS.IsOverrideForChangePrice)
            {
                Approving_DlgModel dlgModel = new Approving_DlgModel();
                overrideShift = model.WindowManager.ShowDialog(dlgModel).GetValueOrDefault();
                p_strManagerName = dlgModel.AccountManagerApproved;
            }

            if (overrideShift)
            {
                ChangeItemPrice_DlgModel dlgModel = new ChangeItemPrice_DlgModel(p_item);
                bool? success = model.WindowManager.ShowDialog(dlgModel);
                if (!success.HasValue) success = false;

                if (success.Value)
                {
                    NoteEntry_DlgModel noteModel = new NoteEntry_DlgModel(ref p_strNote);
                    success = model.WindowManager.ShowDialog(noteModel);
                    if (!success.HasValue) success = false;
                    if (success.Value)
                    {
                        p_strNote = noteModel.Note;
                    }
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Clears and focuses the SKU search box so the next entry starts empty.
        /// </summary>
        private void model_FocusAndResetSearchItem()
        {
            txtSearchID.Text = "";
            txtSearchID.Focus();
        }

        /// <summary>
        /// Asks whether to continue with an item that was deleted or has no price, returning true
        /// on Yes. Either way it clears and refocuses the SKU box. p_bolMarkAsReturnItem is left as
        /// passed.
        /// </summary>
        private bool model_ItemEmptyPrice(object sender, EventArgs e, ref bool p_bolMarkAsReturnItem)
        {
            bool status = false;
            var customerExpParamDOM = (XmlDataProvider)Application.Current.Resources["Language"];
            string message = LanguageDOM.GetLanguageInstance(customerExpParamDOM).GetLanguageByTagName("Message_ItemDeleted_or_EmptyPrice");
            string caption = LanguageDOM.GetLanguageInstance(customerExpParamDOM).GetLanguageByTagName("Message_WarningCaption");

            if (DialogHelper.ShowMessage(message, caption,
                                MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
            {
                status = true;
            }
            else
            {
                status = false;
            }
            //resets the text
            txtSearchID.Text = "";
            //sets the cursor 
            txtSearchID.Focus();

            return status;
        }

        /// <summary>
        /// Asks whether to sell an out-of-stock item. A Yes still needs manager approval, and the
        /// approval result is returned. A No clears and refocuses the SKU box and returns false.
        /// p_bolMarkAsSellItem is not changed here.
        /// </summary>
        private bool model_ItemOutOfStock(object sender, EventArgs e, ref bool p_bolMarkAsSellItem)
        {
            bool status = false;
            var customerExpParamDOM = (XmlDataProvider)Application.Current.Resources["Language"];
            string message = LanguageDOM.GetLanguageInstance(customerExpParamDOM).GetLanguageByTagName("Message_ItemOutOfStock");
            string caption = LanguageDOM.GetLanguageInstance(customerExpParamDOM).GetLanguageByTagName("Message_WarningCaption");

            if (DialogHelper.ShowMessage(message, caption,
                    MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
            {
                status = true;
            }
            else
            {
                txtSearchID.Text = "";

                //sets the cursor 
                txtSearchID.Focus();
                status = false;
            }
            // if sell anyway
            if (status)
            {
                MainWindowModel model = Application.Current.MainWindow.DataContext as MainWindowModel;
                if (model == null) return false;
                Approving_DlgModel dlgModel = new Approving_DlgModel();
                status = model.WindowManager.ShowDialog(dlgModel).GetValueOrDefault();
            }
            return status;
        }

        /// <summary>
        /// Warns about an unknown SKU, putting the rejected code into the message's {0} when the
        /// arguments are EventWrongCode. It then clears and refocuses the SKU box for the next
        /// entry.
        /// </summary>
        private void model_WrongSKU(object sender, EventArgs e)
        {
            var customerExpParamDOM = (XmlDataProvider)Application.Current.Resources["Language"];
            EventWrongCode eventArgs = e as EventWrongCode;
            string message = LanguageDOM.GetLanguageInstance(customerExpParamDOM).GetLanguageByTagName("Message_WrongSKU");
            string caption = LanguageDOM.GetLanguageInstance(customerExpParamDOM).GetLanguageByTagName("Message_WarningCaption");
            if (eventArgs != null) 
                message = string.Format(message, eventArgs.GetWrongCode);
            DialogHelper.ShowWarningMessage(message);
            txtSearchID.Text = "";

            //sets the cursor 
            txtSearchID.Focus();
        }

        /// <summary>
        /// Formats the message the same way as model_WrongSKU but shows it as an error and leaves
        /// focus where it is.
        /// </summary>
        private void model_WrongSalesmanCode(object sender, EventArgs e)
        {
            var customerExpParamDOM = (XmlDataProvider)Application.Current.Resources["Language"];
            EventWrongCode eventArgs = e as EventWrongCode;
            string message = LanguageDOM.GetLanguageInstance(customerExpParamDOM).GetLanguageByTagName("Message_WrongSalesmanCode");
            string caption = LanguageDOM.GetLanguageInstance(customerExpParamDOM).GetLanguageByTagName("Message_WarningCaption");
            if (eventArgs != null)
                message = string.Format(message, eventArgs.GetWrongCode);
            DialogHelper.ShowErrorMessage(message);
        }

        /// <summary>
        /// After the warning, the customer code box is focused with its text selected, so typing
        /// replaces the wrong code.
        /// </summary>
        private void model_WrongCustomerCode(object sender, EventArgs e)
        {
            var customerExpParamDOM = (XmlDataProvider)Application.Current.Resources["Language"];
            EventWrongCode eventArgs = e as EventWrongCode;
            string message = LanguageDOM.GetLanguageInstance(customerExpParamDOM).GetLanguageByTagName("Message_WrongCustomerCode");
            string caption = LanguageDOM.GetLanguageInstance(customerExpParamDOM).GetLanguageByTagName("Message_WarningCaption");
            if (eventArgs != null) 
                message = string.Format(message, eventArgs.GetWrongCode);
            DialogHelper.ShowWarningMessage(message);
            m_txtCustomerID.Focus();
            m_txtCustomerID.SelectAll();
        }

        /// <summary>
        /// Validates a finished edit of the quantity column (index 4); other columns pass with
        /// true. A negative quantity is accepted at once and marked as a return. A quantity above
        /// availableQty fails when IsAllowSellItemOutOfStock is off; when it is on, the user must
        /// confirm and a manager must approve. For example, available 3 and input 5 with
        /// overselling allowed gives true after Yes and an approval; a No gives false. b_markReturn
        /// is false on every path except the negative one.
        /// </summary>
        private bool model_CellEditEnding(object sender, object p_eventArg, int currentIndex, decimal availableQty, decimal inputQty, out bool b_markReturn)
        {
            bool status = true;
            var customerExpParamDOM = (XmlDataProvider)Application.Current.Resources["Language"];
            var cell = m_datagrid.CurrentCell;
            {
                const int c_QTY_COLUMN = 4;
                if (c_QTY_COLUMN == currentIndex)
                {
                    var sellItemOutOfStock = false;
                    if (inputQty < 0) 
                    {
                        b_markReturn = true;
                        return true;
                    }
                    if (availableQty < inputQty)
                    {
                        // m_Model must be set for this check; its PosInfo decides whether
                        // overselling can be approved at all.
                        if (!m_Model.PosInfo.IsAllowSellItemOutOfStock)
                        {
                            bool p_bolMarkAsReturn = false;
                            model_CannotSellItemOutOfQty(sender, out p_bolMarkAsReturn);
                            status = false;
                        }
                        else
                        {
                            string message = LanguageDOM.GetLanguageInstance(customerExpParamDOM).GetLanguageByTagName("Message_ItemOutOfStock");
                            string caption = LanguageDOM.GetLanguageInstance(customerExpParamDOM).GetLanguageByTagName("Message_WarningCaption");

                            if (DialogHelper.ShowMessage(message, caption,
                                    MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                            {
                                sellItemOutOfStock = true;
                            }
                            else
                            {
                                sellItemOutOfStock = false;
                            }

                            if (sellItemOutOfStock)
                            {
                                MainWindowModel model = Application.Current.MainWindow.DataContext as MainWindowModel;
                                if (model == null)
                                {
                                    // With no MainWindowModel, the approval dialog cannot be
                                    // shown, so the edit is rejected.
                                    b_markReturn = false;
                                    return false;
                                }
                                Approving_DlgModel dlgModel = new Approving_DlgModel();
                                if (model.WindowManager.ShowDialog(dlgModel).GetValueOrDefault())
                                    status = true;
                                else
                                    status = false;
                            }
                            else
                            {
                                status = false;
                            }
                        }
                    }
                }
            }
            b_markReturn = false;
            return status;
        }

        /// <summary>
        /// Shows the not-enough-quantity error; the out flag is always false.
        /// </summary>
        private void model_CannotSellItemOutOfQty(object sender, out bool p_bolMarkAsReturnItem)
        {
            var customerExpParamDOM = (XmlDataProvider)Application.Current.Resources["Language"];
            string message = LanguageDOM.GetLanguageInstance(customerExpParamDOM).GetLanguageByTagName("Message_Cannot_Sell_Item_Out_Of_Qty");
            string caption = LanguageDOM.GetLanguageInstance(customerExpParamDOM).GetLanguageByTagName("Message_WarningCaption");

            DialogHelper.ShowErrorMessage(message);
            p_bolMarkAsReturnItem = false;
        }

        /// <summary>
        /// Answers true only when the current cell is in the first displayed column (index 0); with
        /// no current column it answers false.
        /// </summary>
        private bool model_CanPrintDiscountItem(object sender, object e)
        {
            var cell = this.m_datagrid.CurrentCell;
            if (cell.Column != null)
            {
                const int c_ItemNoCol = 0;
                if (this.m_datagrid.CurrentCell.Column.DisplayIndex == c_ItemNoCol)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Runs after a customer search. It focuses the SKU box and rebuilds AlertHelper for the
        /// new customer while keeping the allergy data collected so far, then runs the birthday
        /// check. Next it checks allergies against the items already on the receipt and removes
        /// those whose SKUs fail. Finally the customer type is set to normal. The sender must be
        /// the AddSalesReceiptModel.
        /// </summary>
        private void model_OnFinishSearchCustomer(object sender, object e)
        {
            this.txtSearchID.Focus();
            var model = sender as AddSalesReceiptModel;
            // The previous allergy dictionary is copied onto the new AlertHelper; when there is
            // none, an empty dictionary is used.
            var dictAllergiesItemInfo = new Dictionary<string, AllergyVO>();
            if (model.AlertHelperObj != null && model.AlertHelperObj.AllergiesItemInfo != null && model.AlertHelperObj.AllergiesItemInfo.Count > 0)
            {
                dictAllergiesItemInfo = model.AlertHelperObj.AllergiesItemInfo;
            }
            model.AlertHelperObj = new AlertHelper(model.CustomerHelperObj);
            model.AlertHelperObj.CheckBirthday();
            model.AlertHelperObj.AllergiesItemInfo = dictAllergiesItemInfo;

            string[] failItem = null;

            // With no items on the receipt, the allergy check is skipped and nothing is removed.
            if (model.ItemsSource.Count > 0)
            {
                failItem = model.AlertHelperObj.CheckAllergy();
            }

            if (failItem != null)
            {
                model.RemoveItemBySKU(failItem);
            }
            model.CustomerType = Constants.CUSTOMER_TYPE_NORMAL;
        }


        private void BeginEditGrid(object sender, DataGridBeginningEditEventArgs e)
        {

        }

        /// <summary>
        /// Both key handlers defer to PoSHelper.TextBox_PreviewKeyUp, passing "1" for the quantity
        /// box and "0" for the discount box.
        /// </summary>
        private void Quantity_PreviewKeyUp(object sender, KeyEventArgs e)
        {
            PoSHelper.TextBox_PreviewKeyUp(sender, e, "1");
        }

        private void Discount_PreviewKeyUp(object sender, KeyEventArgs e)
        {
            PoSHelper.TextBox_PreviewKeyUp(sender, e, "0");
        }
    }
}
