/*
 * Holds the state and permission gates behind a point-of-sale sales receipt screen: the customer,
 * salesman, item list, bill totals, loyalty points, promotion flags and the events the view
 * listens to. Most `Can*` properties call `securityService.Authorize` with one operation name, and
 * some also require sell mode (`IsSellProduct`) or a clone-receipt check
 * (`CanHandleCloneAsNormal`). Customer properties keep no state of their own; they read and write
 * through `CustomerHelperObj`, so that object must be assigned before any of them is used. Setting
 * `CurrentDateTime` re-prices the current lines unless the receipt is a clone. Setters raise
 * change notifications, sometimes for dependent properties as well, so that bound controls
 * refresh.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Caliburn.Micro;
using DevExpress.Xpf.Core;
using BriviRen.Cache;
using BriviRen.Common;
using BriviRen.Common.PoS;
using BriviRen.Framework;
using BriviRen.Framework.Configurable;
using BriviRen.Report.Template;
using BriviRen.Security;
using BriviRen.Services;
using BriviRen.Services.LocalService;
using BriviRen.Services.LocalService.Models;
using BriviRen.Services.SaleServices;
using BriviRen.ServicesInterface;
using BriviRen.DBEntity;
using BriviRen.ServicesInterface.MDITab;
using BriviRen.ServicesInterface.Promotion;
using BriviRen.WSProxy.WcfCatalogService;
using BriviRen.WSProxy.WcfInventoryService;
using MivoLix.Models;
using MivoLix.Models.Sales;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using Button = System.Windows.Controls.Button;
using Brushes = System.Windows.Media.Brushes;
using FontFamily = System.Windows.Media.FontFamily;
using TextBox = System.Windows.Controls.TextBox;
using MivoLix.Views.Common;
using MivoLix.Views.Sale.Objects;
using MivoLix.Views.Sale.PoS.PoSHelper;
using System.Windows.Media;
using System.Windows.Documents;
using System.Windows.Media.TextFormatting;
using Newtonsoft.Json;

namespace MivoLix.Views
{
    public partial class AddSalesReceiptModel : MDITabViewBase<ISSMSaleService>, ISaleModel, IHandle<object>
    {
        /// <summary>
        /// Point-of-sale context exposed as a public field rather than a property, so setting it
        /// raises no change notification.
        /// </summary>
        public IPOSInfo PosInfo;

        /// <summary>
        /// Store, terminal and local-service references used by this part of the class; `StoreCode`
        /// reads `storeInfo.ID`, so `storeInfo` must be set before `StoreCode` is read.
        /// </summary>
        private IStoreInfo storeInfo;
        private ITerminalInfo terminalInfo;
        private IMasterLocalService masterLocalService;
        private IPromotionLocalService promotionLocalService;
        private ISaleLocalService saleLocalService;
        private IMembershipLocalService membershipLocalService;
        private IInventoryLocalService inventoryLocalService;
        private ICatalogLocalService catalogLocalService;
        private ICustomerLocalService customerLocalService;
        private BriviRen.WSProxy.WcfInventoryService.stockItemSCO _ItemSelectSKU;
        private string imageFormat;
        private string imagePromoFormat;
        private bool _isReferral;
        private decimal oldQty;
        private string AutoApplyReasonCode;
        private string oldReceiptNumber;
        /// <summary>
        /// Clone flags drive `CanHandleCloneAsNormal`: `isCloneReceipt` marks a receipt copied from
        /// another, and `isCloneInDay` says whether that copy still counts as normal for promotion
        /// purposes.
        /// </summary>
        private bool isCloneReceipt;
        private bool isCloneInDay;
        private bool isMergeBillItem;
        private bool isAddRewardWhenBuying;
        private bool newJoinLoyalty;
        private Visibility viewUpcCol;
        private ItemHistory BillHistory;
        /// <summary>
        /// Read by `CanApplyPromotion` as the sole deciding flag for customers with code "KHS" or
        /// type 3.
        /// </summary>
        private bool IsApplyPromotionKHS;
        private bool EnableRunRule;
        private BriviRen.WSProxy.WcfCatalogService.itemVO item;
        private string m_strApprovalNote;
        private IPromotionRuleEngine engine;
        private BindableCollection<PromotionAppliedWrapper> _listPromotionApplied;
        private Visibility _re_add;
        public bool turnOnWhoseSaleConfirm;
        private bool _enableF12;

        /// <summary>
        /// Quantities keyed by string, kept as a public settable dictionary so other parts of the
        /// class can fill or replace it.
        /// </summary>
        public Dictionary<string, decimal> PromotionQuantityCollection { get; set; }

        public bool CanHandleCloneAsNormal
        {
            get
            {
                // A receipt that is not a clone is always handled as normal, whatever the
                // promotion state.
                if (!isCloneReceipt) return true;
                if (CanApplyPromotion)
                {
                    // Execution reaches this line only when `isCloneReceipt` is true, so the
                    // expression reduces to `isCloneInDay`. For example, a clone made the same day
                    // with promotions allowed returns true, and a clone from an earlier day
                    // returns false.
                    return ((isCloneReceipt && isCloneInDay) || !isCloneReceipt) ? true : false;
                }

                // A clone whose customer may not get promotions is never handled as normal.
                return false;
            }
        }
        #region Operations
        public bool CanReAddSaleReceit
        {
            get
            {
                return securityService.Authorize(ListOperationName_New.RA_Sales_Receipt);
            }
        }
        public bool CanDiscountBill
        {
            get
            {
                return securityService.Authorize(ListOperationName_New.A_Discnt_Bill);
            }
        }
        public bool CanChangePrice
        {
            get
            {
                // Both conditions must hold: the screen must be in sell mode and the user must
                // hold the Change_Price right. The `||` short-circuits, so when not selling,
                // `Authorize` is not called.
                if (!IsSellProduct || !securityService.Authorize(ListOperationName_New.Change_Price))
                {
                    return false;
                }
                return true;
            }
        }

        public bool CanViewCustomerDetail
        {
            get
            {
                return securityService.Authorize(ListOperationName_New.V_Cust_Info_Details);
            }
        }
        public bool CanSearchCustomer
        {
            get
            {
                return securityService.Authorize(ListOperationName_New.Use_Adv_S_Cust);
            }
        }

        public bool CanAddCustomer
        {
            get
            {
                return securityService.Authorize(ListOperationName_New.A_POS_Customer);
            }
        }
        public bool CanReturnItem
        {
            get
            {
                // Item returns are offered only in sell mode; the permission check comes second
                // and is skipped when not selling.
                if (!IsSellProduct)
                {
                    return false;
                }
                if (!securityService.Authorize(ListOperationName_New.Return_Item))
                {
                    return false;
                }
                return true;
            }
        }

        public bool CanRecallReceipt
        {
            get
            {
                // Depends only on the Recall_Receipt right; unlike several neighbours it does not
                // require sell mode.
                if (!securityService.Authorize(ListOperationName_New.Recall_Receipt))
                {
                    return false;
                }
                return true;
            }
        }

        public bool CanViewDailyReport
        {
            get
            {
                // Same gating pattern as `CanReturnItem`: sell mode first, then the V_Daily_Report
                // right.
                if (!IsSellProduct)
                {
                    return false;
                }
                if (!securityService.Authorize(ListOperationName_New.V_Daily_Report))
                {
                    return false;
                }
                return true;
            }
        }

        public bool CanViewExRate
        {
            get
            {
                return securityService.Authorize(ListOperationName_New.V_Ex_Rate);
            }
        }

        public bool CanVoidReceipt
        {
            get
            {
                return securityService.Authorize(ListOperationName_New.Void_Receipt);
            }
        }

        public bool CanClosing
        {
            get
            {
                // Closing is allowed only while selling and when the Closing right is granted.
                if (!IsSellProduct)
                {
                    return false;
                }
                if (!securityService.Authorize(ListOperationName_New.Closing))
                {
                    return false;
                }                
                return true;
            }
        }

        public bool CanViewCustomerInfo
        {
            get
            {
                return securityService.Authorize(ListOperationName_New.V_Cust_Info);
            }
        }

        public bool CanViewReward
        {
            get
            {
                // Three conditions are checked in order and the first false one short-circuits the
                // rest. For example, if reward distribution is off (`CanDistributeReward` false),
                // `Authorize` is never called and the result is false.
                if (!CanDistributeReward || !securityService.Authorize(ListOperationName_New.V_Reward_Info) || !CanHandleCloneAsNormal)
                {
                    return false;
                }
                return true;
            }
        }

        public bool CanViewPromotion
        {
            get
            {
                // Mirrors `CanViewReward` but is keyed on `CanEnablePromotion` and the
                // V_Promo_Info right, and also requires the receipt to be handled as normal.
                if (!CanEnablePromotion || !securityService.Authorize(ListOperationName_New.V_Promo_Info) || !CanHandleCloneAsNormal)
                {
                    return false;
                }
                return true;
            }
        }

        public bool CanViewPromoApplied
        {
            get
            {
                return securityService.Authorize(ListOperationName_New.V_Promo_Applied);
            }
        }

        public bool CanInputNote
        {
            get
            {
                if (!IsSellProduct)
                {
                    return false;
                }
                if (!securityService.Authorize(ListOperationName_New.Input_Note))
                {
                    return false;
                }
                return true;
            }
        }

        public bool CanHoldReceipt
        {
            get
            {
                // Holding is refused for a clone receipt that `CanHandleCloneAsNormal` rejects,
                // even when the Hold_Receipt right is granted.
                if (!securityService.Authorize(ListOperationName_New.Hold_Receipt) || !CanHandleCloneAsNormal)
                {
                    return false;
                }
                return true;
            }
        }

        public bool CanViewHoldReceiptList
        {
            get
            {
                return securityService.Authorize(ListOperationName_New.V_Hold_Receipt_L);
            }
        }

        public bool CanAddSalesReceipt
        {
            get
            {
                return securityService.Authorize(ListOperationName_New.A_Sales_Receipt);
            }
        }

        public bool CanSellGift
        {
            get
            {
                return securityService.Authorize(ListOperationName_New.Sell_Gift_Cert);
            }
        }

        public bool CanAutoCompletedItem
        {
            get
            {
                return securityService.Authorize(ListOperationName_New.Auto_Complete_Item);
            }
        }
        public bool CanRunPromotionManual
        {
            get
            {

                // Reading this getter has a side effect: it copies the result into `EnableF12` and
                // raises a notification for it, so the F12 key binding follows the latest
                // evaluation of this property.
                bool value = CanHandleCloneAsNormal ? true : false;
                EnableF12 = value;
                NotifyOfPropertyChange(() => this.EnableF12);
                return value;
            }
        }
        public bool CanApplyPromotion
        {
            get
            {
                // `"KHS".Equals(CustomerID)` is an ordinal, case-sensitive comparison, and it
                // returns false rather than throwing when `CustomerID` is null. For these
                // customers the `IsApplyPromotionKHS` flag alone decides, and `CanEnablePromotion`
                // is ignored.
                if ("KHS".Equals(CustomerID) || CustomerType == 3)
                {
                    if (IsApplyPromotionKHS)
                    {
                        return true;
                    }
                    else
                        return false;
                }
                // Every other customer follows the general promotion switch.
                return CanEnablePromotion;
            }
        }
        #endregion
        #region  Promotion

        /// <summary>
        /// Earning-point adjustments keyed by string, with a companion map from key to the applied
        /// promotion that allows a negative earning.
        /// </summary>
        public Dictionary<string, int> EarningPointMinus { get; set; }
        public Dictionary<string, PromotionAppliedWrapper> AllowMinusEarningPoint { get; set; }

        /// <summary>
        /// Referral values read and written by the promotion logic; `IsReferralCondition` simply
        /// wraps `_isReferral`.
        /// </summary>
        public int ReferalValue { get; set; }
        public int ReferalTotalPoint { get; set; }
        public bool IsReferralCondition
        {
            get { return _isReferral; }
            set { _isReferral = value; }
        }
        public bool IsBonusApplied { get; set; }
        public bool IsDelete { get; set; }
        public bool IsForce { get; set; }
        public bool IsConfirmClose { get; set; }       

        /// <summary>
        /// Earning method and earning value per integer key. `EarningPointValue` has no access
        /// modifier, so it is private to the class.
        /// </summary>
        public Dictionary<int, EarningpointMethod> EarningAppliedMethod { get; set; }
        Dictionary<int, decimal> EarningPointValue { get; set; }

        public string defaultBASelected { get; set; }
        /// <summary>
        /// Image format strings; each setter raises a notification so bound image views pick up the
        /// change.
        /// </summary>
        public string ImageFormat
        {
            get { return imageFormat; }
            set
            {
                imageFormat = value;
                NotifyOfPropertyChange(() => ImageFormat);
            }
        }
        public string ImagePromoFormat
        {
            get { return imagePromoFormat; }
            set
            {
                imagePromoFormat = value;
                NotifyOfPropertyChange(() => ImagePromoFormat);
            }
        }
        #endregion
#region PropertyCommon

        #region Status Type
        public bool IsSellProduct
        {
            get
            {
                return _isSellProduct;
            }
            set
            {
                // Besides its own notification, the setter raises one for `CanChangePrice` because
                // that getter reads `IsSellProduct`.
                _isSellProduct = value;
                NotifyOfPropertyChange(() => IsSellProduct);
                NotifyOfPropertyChange(() => CanChangePrice);
            }
        }
        private bool _isSellProduct;

        public bool ModeSaleGiftCard
        {
            get
            {
                return _modeSaleGiftCard;
            }
            set
            {
                _modeSaleGiftCard = value;
                NotifyOfPropertyChange(() => ModeSaleGiftCard);
            }
        }
        private bool _modeSaleGiftCard;


        public bool ModeSaleItem
        {
            get
            {
                return modeSaleItem;
            }
            set
            {
                modeSaleItem = value;
                NotifyOfPropertyChange(() => ModeSaleItem);
            }
        }
        private bool modeSaleItem;

        /// <summary>
        /// Read-only here; the value comes only from `_customerPointTotal`, which is assigned
        /// elsewhere in the class.
        /// </summary>
        public System.Nullable<decimal> CustomerPointTotal
        {
            get { return _customerPointTotal; }
            
        }
        private System.Nullable<decimal> _customerPointTotal;

        public System.Nullable<decimal> CustomerPointUse
        {
            // Returns the absolute value, so a used-points balance stored as negative still shows
            // as a positive count. Reading it gives null while
            // _customerPointUsed has no value, and CustomerPointRemain reads it.
            get { return _customerPointUsed.HasValue ? new Nullable<decimal>(Math.Abs(_customerPointUsed.Value)) : default(Nullable<decimal>); }
        }
        private System.Nullable<decimal> _customerPointUsed;

        public System.Nullable<decimal> CustomerPointRemain
        {
            get
            {
                // Returns null unless both the total and the used amount have values. Example: a
                // total of 500 and a used value stored as -120 give `CustomerPointUse` 120 and a
                // remainder of 380.
                System.Nullable<decimal> left = CustomerPointTotal;
                System.Nullable<decimal> right = CustomerPointUse;
                if (left.HasValue && right.HasValue)
                    return new Nullable<decimal>(left.GetValueOrDefault() - right.GetValueOrDefault());
                return default(Nullable<decimal>);
            }
        }

        public decimal GetCustomerPoints()
        {
            // Flattens the nullable remainder into a plain decimal, with zero standing in for
            // "unknown". `CustomerPointRemain` is evaluated twice here, so both of its inputs are
            // read twice.
            if (!CustomerPointRemain.HasValue)
                return decimal.Zero;
            return CustomerPointRemain.Value;
        }

        public List<string> ListStringForAlert
        {
            get { return listStringForAlert; }
            set { listStringForAlert = value; }
        }
        private List<string> listStringForAlert;

        /// <summary>
        /// The getter and setter pass straight through to the public field `_listPromotionConfirm`
        /// and raise no notification.
        /// </summary>
        public BindableCollection<object> ListPromotionConfirm
        {
            get
            {
                return _listPromotionConfirm;
            }
            set
            {
                _listPromotionConfirm = value;
            }
        }
        public BindableCollection<object> _listPromotionConfirm;

        /// <summary>
        /// Raises a notification on every assignment, even when the value has not changed.
        /// </summary>
        public string ListBAMain
        {
            get { return _ListBA; }
            set
            {
                _ListBA = value;
                NotifyOfPropertyChange(() => ListBAMain);
            }
        }
        private string _ListBA;

        public int BonusTime { get; set; }
        public int CustomerRefNum { get; set; }

        public DataGridRowDetailsVisibilityMode ShowDetailItemVis { get; set; }

        private bool isCustomerIDNormal(string customerCode)
        {// Kiểm tra nếu mã customer khác KVL, KHS, KVLC, KNN
            // The comparisons are ordinal and case-sensitive, so "khs" counts as normal. A null
            // code matches none of the four and returns true.
            if (
                "KVL".Equals(customerCode) 
                || "KHS".Equals(customerCode) 
                || "KVLC".Equals(customerCode) 
                || "KNN".Equals(customerCode)
            ) return false;

            return true;
        }

        #endregion
        #region Salesman
        /// <summary>
        /// Salesman selection state kept as plain auto-properties, which raise no change
        /// notifications.
        /// </summary>
        public SRExtraInfoModel extraInfoModel { get; set; }
        public string SalesmanCode { get; set; }
        public Person SelectedSalesman { get; set; }


        /// <summary>
        /// Throws if the terminal division is null. The comparison is case-sensitive, so only
        /// exactly "VALVORIA" shows the column.
        /// </summary>
        public Visibility IsVALVORIADivision{ get { 
                // `Division` is read from the global `Config` singleton on every get, so the
                // result follows any later change to the terminal configuration.
                if(Config.GetInstance.Terminal.Division.Equals("VALVORIA"))
                {
                    return Visibility.Visible;
                }
                return Visibility.Collapsed; 
            } 
        }

        public DateTime CurrentDateTime
        {
            get
            {
                return _currentDateTime;
            }
            set
            {
                // The notification is raised first; the re-pricing runs only for receipts that are
                // not clones, so a cloned receipt keeps the prices it was copied with.
                _currentDateTime = value;
                NotifyOfPropertyChange(() => CurrentDateTime);
                if (!isCloneReceipt)
                {
                    UpdatePriceForAllItem();
                }
            }
        }

        private void UpdatePriceForAllItem()
        {
            // An empty or null list is left alone, and in that case no `ItemsSource` notification
            // is raised.
            if (ItemsSource != null && ItemsSource.Count > 0)
            {
                foreach (ItemWrapper item in ItemsSource)
                {
                    // Lines carrying a promotion, or with a zero original or sell price, keep
                    // their current price. For example, a line with `SellPriceVND` 0 is skipped.
                    if (!item.hasPromotion && item.OrgPriceVND != 0 && item.SellPriceVND != 0)
                    {
                        if(item.itemType == 2)
                        {
                            continue; // nếu là Item khuyến mãi thì không lấy giá
                        }
                        // When re-adding is hidden, prices are taken as of the receipt's
                        // `CurrentDateTime`. When it is visible, they are taken as of the current
                        // clock time.
                        if (Re_AddSaleReceipt == Visibility.Collapsed)
                        {
                            FillItemPrice(item, CurrentDateTime, item.SKU);
                        }
                        else
                        {
                            FillItemPrice(item, DateTime.Now, item.SKU);
                        }
                    }
                }
                // A single notification after the loop, so the grid refreshes once for all
                // re-priced lines.
                NotifyOfPropertyChange(() => ItemsSource);
            }
        }
        private DateTime _currentDateTime;



        public string SalesmanName { get; set; }
        #endregion


        #region Customer
        public CustomerHelper CustomerHelperObj { get; set; }

        public AlertHelper AlertHelperObj { get; set; }

        /// <summary>
        /// Throws `NullReferenceException` if `CustomerHelperObj` is null; the same holds for every
        /// property that delegates to it without a check.
        /// </summary>
        public bool LoyaltyFlag
        {
            get
            {
                return CustomerHelperObj.LoyaltyFlag;
            }
        }

        public string CustomerID
        {
            set
            {
                // The value is trimmed before it is stored. `CanOpenEditCustomer` is notified
                // because its availability depends on the customer code.
                CustomerHelperObj.CustomerID = MivoLix.Views.Common.StringHelper.Trim(value);
                NotifyOfPropertyChange(() => CanOpenEditCustomer);
                NotifyOfPropertyChange(() => CustomerID);
            }
            get
            {
                return CustomerHelperObj.CustomerID;
            }
        }

        public string RefCustomerID
        {
            get
            {
                // Returns an empty string, not null, when there is no helper or the last customer
                // search found nothing.
                if (CustomerHelperObj != null && CustomerHelperObj.HasResult)
                {
                    return CustomerHelperObj.RefCustomerCode;
                }
                return string.Empty;
            }
        }

        public CUSTOMER_MEMBERSHIP_LEVEL customerMembershipLevelInfo { get; set; }
        private string _customer_memberShip;
        public string CustomerMembership
        {
            get
            {
                return _customer_memberShip;
            }
        }
        private void SearchMemberShip()
        {

            // Membership is looked up only for loyalty customers. Otherwise the previous
            // `_customer_memberShip` value stays and no notification is raised.
            if (LoyaltyFlag)
            {
                customerMembershipLevelInfo = PoSHelper.SearchCustomerMembershipInfo(CustomerID);
                // A null level name is stored as an empty string so the bound text shows blank.
                // `customerMembershipLevelInfo` itself must be non-null for this line to run.
                if (customerMembershipLevelInfo.LevelName != null)
                {
                    _customer_memberShip = customerMembershipLevelInfo.LevelName;
                }
                else
                {
                    _customer_memberShip = "";
                }
                NotifyOfPropertyChange(() => CustomerMembership);
            }
        }



        public string CustomerMembershipCode
        {
            get
            {
                // Computed by a lookup on every read rather than cached, so it always reflects the
                // current `CustomerID`.
                return PoSHelper.SearchCustomerMembership(CustomerID);
            }
        }

        public string CustomerName
        {
            set
            {
                CustomerHelperObj.CustomerName = value;
                NotifyOfPropertyChange(() => CustomerName);
            }
            get
            {
                return CustomerHelperObj.CustomerName;
            }
        }

        public string CustomerBarcode
        {
            set
            {
                CustomerHelperObj.CustomerBarcode = value;
                NotifyOfPropertyChange(() => CustomerBarcode);
            }
            get
            {
                return CustomerHelperObj.CustomerBarcode;
            }
        }

        /// <summary>
        /// Unlike `CustomerName`, the first and last name setters raise no change notification.
        /// </summary>
        public string CustomerFirstName
        {
            set
            {
                CustomerHelperObj.CustomerFirstName = value;
            }
            get
            {
                return CustomerHelperObj.CustomerFirstName;
            }
        }

        public string CustomerLastName
        {
            set
            {
                CustomerHelperObj.CustomerLastName = value;
            }
            get
            {
                return CustomerHelperObj.CustomerLastName;
            }
        }

        /// <summary>
        /// Held locally, not in `CustomerHelperObj`. `CanApplyPromotion` treats the value 3 the
        /// same as customer code "KHS".
        /// </summary>
        public int CustomerType
        {
            get
            {
                return customerType;
            }
            set
            {
                customerType = value;
                NotifyOfPropertyChange(() => CustomerType);
            }
        }
        private int customerType;

        public string CustomerPhone
        {
            set
            {
                CustomerHelperObj.CustomerPhone = value;
                NotifyOfPropertyChange(() => CustomerPhone);
            }
            get
            {
                return CustomerHelperObj.CustomerPhone;
            }
        }

        /// <summary>
        /// These lookup lists live in the helper; the setters replace the helper's collection
        /// without raising a notification here.
        /// </summary>
        public ObservableCollection<string> LstCustomerCode
        {
            set
            {
                CustomerHelperObj.LstCustomerCode = value;
            }
            get
            {
                return CustomerHelperObj.LstCustomerCode;
            }
        }

        public ObservableCollection<Person> LstCustomerName
        {
            set
            {
                CustomerHelperObj.LstCustomerName = value;
            }
            get
            {
                return CustomerHelperObj.LstCustomerName;
            }
        }

        public ObservableCollection<string> LstCustomerPhone
        {
            set
            {
                CustomerHelperObj.LstCustomerPhone = value;
            }
            get
            {
                return CustomerHelperObj.LstCustomerPhone;
            }
        }

        public Visibility ViewUpcCol
        {
            get
            {
                return viewUpcCol;
            }
            set
            {
                viewUpcCol = value;
                NotifyOfPropertyChange(() => ViewUpcCol);
            }
        }
        #endregion

        #region PaymentInfo

        public BillTotal BillInfo { get; set; }

        public BindableCollection<PaymentParam> PaymentList
        {
            get; private set;
        }

        /// <summary>
        /// List of voucher selected from payment window
        /// </summary>
        public BindableCollection<voucher_gift_tbl> VoucherList
        {
            get; private set;
        }

        /// <summary>
        /// collection of the payment items info e.g currency code, amount, change
        /// </summary>
        public Dictionary<long, PaymentItem> PaymentItems { get; set; }
        public decimal Total
        {
            get
            {
                // `Total` and `SubTotal` pass through to `BillInfo`, which must be set before
                // either is read.
                return BillInfo.Total;
            }
        }

        public decimal SubTotal
        {
            get
            {
                return BillInfo.SubTotal;
            }
        }

        public decimal DiscountAmount
        {
            get
            {
                // When a percentage is set it takes precedence over the stored amount, and the
                // result is forced non-negative. Example: 10% of a 250,000 subtotal gives 25,000;
                // -10% gives -25,000, which is returned as 25,000.
                if (decimal.Zero != BillInfo.DiscountPercent)
                {
                    decimal result = (BillInfo.DiscountPercent * BillInfo.SubTotal) / 100;
                    if (result >= decimal.Zero)
                    {
                        return result;
                    }
                    else
                    {
                        return result * decimal.MinusOne;
                    }
                }
                else
                {
                    // With no percentage, the stored amount is returned unchanged, including its
                    // sign.
                    return BillInfo.DiscountAmount;
                }

            }
        }

        public decimal DiscountPercent
        {
            get
            {
                return BillInfo.DiscountPercent;
            }
        }
        public decimal TotalUnit
        {
            get
            {
                // Sums `Quantity` over every line, so negative quantities reduce the count; an
                // empty list gives 0.
                decimal ret = ItemsSource.Sum(x => x.Quantity);
                return ret;
            }
        }
        #endregion

        #region Item

        public string ItemCode
        {
            set
            {
                // Trimmed on assignment, so codes pasted with leading or trailing spaces match as
                // entered.
                itemCode = MivoLix.Views.Common.StringHelper.Trim(value);
                NotifyOfPropertyChange(() => ItemCode);
            }
            get
            {
                return itemCode;
            }
        }

        private string itemCode;

        public string ItemName
        {
            set
            {
                _itemName = MivoLix.Views.Common.StringHelper.Trim(value);
                NotifyOfPropertyChange(() => ItemName);
            }
            get
            {
                return _itemName;
            }
        }

        private string _itemName;

        public BindableCollection<ItemWrapper> ItemsSource { get; set; }

        /// <summary>
        /// Store item that be selected
        /// </summary>
        private ItemWrapper _SelectedItem;

        /// <summary>
        /// Update serial number of all items of list order
        /// </summary>
        private void UpdateNumber()
        {
            int index = 0;
            foreach (var item in ItemsSource)
            {
                item.Sequence = ++index;
            }
        }
        #endregion

        public ObservableCollection<string> LstSKU { get; set; }
        public ObservableCollection<Person> LstSalesman { get; set; }

        public string TerminalID
        {
            get; set;
        }

        public string StoreCode
        {
            get
            {
                // Read fresh from `storeInfo` each time rather than stored.
                return storeInfo.ID;
            }
        }

        public string CashierID
        {
            set; get;
        }
        public string CashierName
        {
            get; set;
        }

        /// <summary>
        /// Receipt number and creation date can be set only from inside the class.
        /// </summary>
        public string ReceiptNumber
        {
            get; private set;
        }

        public DateTime ReceiptCreateDate
        {
            get; private set;
        }

        private string m_strNote;
        #endregion
        #region Events
        /// <summary>
        /// Commands exposed read-only; the backing fields are assigned elsewhere in the class.
        /// </summary>
        public ICommand SearchCmd
        {
            get { return _SearchCmd; }
        }
        private ICommand _SearchCmd;

        public ICommand SearchSKUCmd
        {
            get { return _SearchSKUCmd; }
        }
        private ICommand _SearchSKUCmd;

        public ICommand SearchItemNameCmd
        {
            get { return _searchItemNameCmd; }
        }
        ICommand _searchItemNameCmd;

        public ICommand ItemActionCmd
        {
            get { return _ItemActionCmd; }
        }
        private ICommand _ItemActionCmd;

        public bool CanShowCustomerInfo
        {
            get
            {
                return _CanShowCustomerInfo;
            }
            set
            {
                _CanShowCustomerInfo = value;
                NotifyOfPropertyChange(() => CanShowCustomerInfo);
            }
        }
        private bool _CanShowCustomerInfo;

        public bool CanEnablePromotion
        {
            get
            {
                return _CanEnablePromotion;
            }
            set
            {
                // Notifies only `CanEnablePromotion` itself. Dependent getters such as
                // `CanViewPromotion` and `CanApplyPromotion` must be refreshed separately.
                _CanEnablePromotion = value;
                NotifyOfPropertyChange(() => CanEnablePromotion);
            }
        }
        private bool _CanEnablePromotion;

        public bool CanDistributeReward
        {
            get
            {
                return _CanDistributeReward;
            }
            set
            {
                // Raises a notification for `CanViewReward` instead of for itself, since that is
                // the bound property that depends on this flag.
                _CanDistributeReward = value;
                NotifyOfPropertyChange(() => CanViewReward);
            }
        }
        private bool _CanDistributeReward;

        #endregion

        #region FlagMode
        /// <summary>
        /// Mode flags for clearing, for the receipt value object, and for whether initialisation
        /// has finished; `IsInited` starts false.
        /// </summary>
        private bool IsClear;

        private SaleReceiptVO receiptVO;

        private bool IsInited = false;

        #endregion

        #region Delegates


        /// <summary>
        /// Event for requiring Add Sales Receipt View Model Closing
        /// </summary>
        public event ConfirmHandler CloseScreen;

        /// <summary>
        /// Event when wrong salesman code is keyed in
        /// </summary>
        public event EventHandler WrongSalesmanCode;

        /// <summary>
        /// Event when wrong customer code is keyed in
        /// </summary>
        public event EventHandler WrongCustomerCode;

        /// <summary>
        /// Events raised toward the view for confirmations, edits, payment and stock problems.
        /// `ItemNotExist` serves as the handler type for three separate "cannot sell" cases.
        /// </summary>
        public event ConfirmHandler ConfirmClearnReceipt;
        public event QuantityChangedHandler QuantityChanged;
        public event ChangeItemPriceHandler ChangeItemPrice;
        public event BillDiscountHandler BillDiscount;
        public event BeginingEditSelectedItemHandler BeginingEditSelectedItem;
        public event EndingEditSelectedItemHandler EndingEditSelectedItem;
        public event OpenPaymentHandler OpenPayment;
        public event EventHandler MoneyOutOfRange;
        public event ReturnItemHandler ReturnItem;
        public event EventHandler EmptyReceiptDetail;
        public event EventHandler CannotSaveReceipt;
        public event EventHandler OnFinishSearchCustomer;
        public event EventHandler WrongSKU;
        public event StockEventHandler ItemOutOfStock;
        public event ReturnChange_ConfirmPrintSaveReceiptHandler ReturnChange_ConfirmPrintSaveReceipt;
        public event SKUDoesNotExistHandler SKUDoesNotExist;
        public event SetAutoCompleteStatusHandler SetAutoCompleteStatus;
        public event ItemNotExist CannotSellItemNotInCatalog;
        public event ItemNotExist CannotSellItemOutOfStock;
        public event EndingEditCellHandler EndingEditCell;
        public event ItemNotExist CannotSellItemOutOfQty;
        public event MouseUpHandler CanNotPrintDiscountItem;
        /// <summary>
        /// Lets the view move focus back to the item search box and reset it.
        /// </summary>
        public event FocusAndResetSearchItemHandler FocusAndResetSearchItem;

        #endregion
    }
}
