/*
 * Contract for a sale's state as shared by the promotion rule engine and the preview and reward
 * views: customer and membership fields, the bill total, bindable item and applied-promotion
 * lists, per-promotion dictionaries, and operations to update the bill, refresh bindings, clone
 * the model and open payment or reward dialogs.
 */
using Caliburn.Micro;
using BriviRen.Common.PoS;
using BriviRen.Framework;
using BriviRen.Services.LocalService.Models;
using BriviRen.ServicesInterface.MDITab;
using BriviRen.ServicesInterface.Promotion.CustomEvent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows;

namespace BriviRen.ServicesInterface.Promotion
{
    #region ISaleModel interface
    public interface ISaleModel
    {
        string ReferrelByCustomerID { get; set; }
        Dictionary<string, string> ListEarningPointFormular { get; set; }
        string TerminalID { get; set; }
        bool IsForce { get; set; }
        bool IsBonusApplied { get; set; }
        string CustomerID { get; set; }
        /// <summary>
        /// Readable only through this contract, unlike the settable CustomerID.
        /// </summary>
        string RefCustomerID { get; }
        string CustomerName { get; set; }
        string CustomerCode { get; set; }
        string CustomerPhone { get; set; }
        int BonusTime { get; set; }
        Stopwatch stopWatch { get; set; }
        void Open_PaymentDlg();
        string CustomerMembershipLevel { get; }
        string StoreCode { get; }
        string CustomerMembershipCode { get; }
        string Customer_Group { get; }
        bool StopAllRules { get; set; }
        bool IsDelete { get; set; }
        /// <summary>
        /// Typed as Visibility like ViewModelBase.IsBusy, so it can bind straight to an indicator's
        /// Visibility.
        /// </summary>
        Visibility IsBusy { get; set; }

        BillTotal BillInfo { get; set; }
        string NotifyMessage { get; set; }
        string BillNote { get; set; }

        BindableCollection<ItemWrapper> ItemsSource { get; set; }

        BindableCollection<PromotionAppliedWrapper> ListPromotionApplied { get; set; }

        int DiscountTimes { get; set; }

        int FreeProductTimes { get; set; }

        int DiscountAmountTimes { get; set; }

        bool UpdateBill();

        void NotifyAll();

        Dictionary<string, string> listIDPromotion { get; set; }

        Dictionary<string, int> listIDRollback { get; set; }

        bool CanEnablePromotion { get; set; }
        bool CanDistributeReward { get; set; }
        List<string> ListStringForAlert { get; set; }
        string ImageFormat { get; set; }
        string ImagePromoFormat { get; set; }
        bool IsReferralCondition { get; set; }
        int ReferalValue { get; set; }
        int ReferalTotalPoint { get; set; }

        void SetStopAllRules();

        void AddToListPromotionConfirm(object vo);

        void ClearListPromotionConfirm();

        /// <summary>
        /// Keyed by long, unlike the string-keyed promotion dictionaries elsewhere in this
        /// contract.
        /// </summary>
        Dictionary<long, bool> dictPromotionApply { get; set; }

        ItemWrapper SelectedItem { get; set; }

        /// <summary>
        /// Takes two dictionaries with int keys, one holding EarningpointMethod values and the
        /// other decimal values.
        /// </summary>
        void SetCustomerEarningPoint(Dictionary<int, EarningpointMethod> method,Dictionary<int, decimal> value);

        Dictionary<string, int> EarningPointMinus { get; set; }

        Dictionary<string, PromotionAppliedWrapper> AllowMinusEarningPoint { get; set; }

        CUSTOMER_MEMBERSHIP_LEVEL customerMembershipLevelInfo { get; set; }

        bool DoNotAppliedEarningPoint { get; set; }

        string defaultBASelected { get; set; }

        SRExtraInfoModel extraInfoModel { get; set; }
        /// <summary>
        /// Returns the interface type, so callers never depend on the concrete sale model class.
        /// </summary>
        ISaleModel Clone();

        bool EnableF12 { get; set; }

        void Open_RewardDlg();
        BindableCollection<object> ListPromotionConfirm { get; set; }

        decimal GetCustomerPoints();

        /// <summary>
        /// The returned preview raises OnSaleModelChange, which hands an ISaleModel back through
        /// ResetDelegate.
        /// </summary>
        IPromotionPreview GetPreviewModel();

        /// <summary>
        /// This and the next three dictionaries all map string keys to decimal values.
        /// </summary>
        Dictionary<string, decimal> PromotionOrderSubTotalCollection { get; set; }

        Dictionary<string, decimal> PromotionOrderSubTotalOriginCollection { get; set; }

        Dictionary<string, decimal> PromotionQuantityCollection { get; set; }

        Dictionary<string, decimal> PromotionFriendGetFriendCollection { get; set; }

        void MergeItemSource();
    }
    #endregion
}
