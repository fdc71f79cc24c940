/*
 * Turns the code strings for promotion conditions and rewards into new, empty model objects of the
 * matching class. Both methods are static and keep no state, so each call builds a fresh instance
 * that the caller then fills and owns. Matching compares the whole string exactly and is
 * case-sensitive. A code that is not listed, including null, falls through every case, and the
 * caller gets null back, so callers must check the result. Conditions get their ConditionType set
 * here, while the discount rewards receive their BonusType through the constructor.
 */
using BriviRen.Common.Promotion;
using BriviRen.Promotion.Infrastructure;
using BriviRen.Promotion.Infrastructure.VO;
using BriviRen.Promotion.Model.Condition;
using BriviRen.Promotion.Models.Bonus;
using BriviRen.Promotion.Models.Condition;
using Caliburn.Micro;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;

namespace BriviRen.Promotion.Services
{
    /// <summary>
    /// Has no instance members, so callers use it only through its two static methods and never
    /// need an instance.
    /// </summary>
    public class PromotionFactory
	{
        /// <summary>
        /// 建立条件
        /// </summary>
        public static ConditionBase CreateCondition(string Code)
        {
            // Starts as null so that a code matching no case is returned as null. For example,
            // "ITEMS" yields an Item_SKU whose Type is SKU_Type, while "items" or "ITEMS " yields
            // null.
            ConditionBase condition = null;
            // Each matching case creates the condition and sets Type to the enum value for that
            // class, so code reading Type sees the same kind as the object's class.
            switch (Code)
            {
                case "Total Price Of Item":
                    condition = new TotalPrice();
                    condition.Type = ConditionType.TotalPrice_Type;
                    break;
                case "Item name":
                    condition = new Item_Name();
                    condition.Type = ConditionType.Item_Name_Type;
                    break;
                case "ITEMS":
                    condition = new Item_SKU();
                    condition.Type = ConditionType.SKU_Type;
                    break;
                case "ITEM_QTY":
                    // The full name fixes this to the Quantity class of
                    // BriviRen.Promotion.Model.Condition rather than any other Quantity type the
                    // imported namespaces may declare.
                    condition = new BriviRen.Promotion.Model.Condition.Quantity();
                    condition.Type = ConditionType.Qty_Type;
                   break;
                case "Total Cost Of Item":
                    condition = new TotalCost();
                    condition.Type = ConditionType.TotalCost_Type;
                    break;
                case "MEMBERSHIP":
                    condition = new Membership();
                    condition.Type = ConditionType.Membership_Type;
                    break;
                // The product hierarchy codes map in this order: AXE to Department, FRANCHISE to
                // SubDepartment, FUNCTION to Class and CATEGORY to SubClass. CreateBonus reuses
                // the first three words with a BONUS_ prefix.
                case "AXE":
                   
                    condition = new Department();
                    condition.Type = ConditionType.Department_Type;
                    break;
                case "FRANCHISE":                  
                    condition = new SubDepartment();
                    condition.Type = ConditionType.SubDepartment_Type;
                    break;
                case "FUNCTION":                  
                    condition = new Class();
                    condition.Type = ConditionType.Class_Type;
                    break;
                case "CATEGORY":                   
                    condition = new SubClass();
                    condition.Type = ConditionType.SubClass_Type;
                    break;
                case "BRAND":                   
                    condition = new Brand();
                    condition.Type = ConditionType.Brand_Type;
                    break;
                case "MEMBERSHIP_LEVEL":                  
                    condition = new MembershipLevel();
                    condition.Type = ConditionType.MembershipLevel_Type;
                    break;
                case "CUSTOMER_GROUP":                   
                    condition = new CustomerGroup();
                    condition.Type = ConditionType.CustomerGroup_Type;
                    break;
                case "ORDER_SUB_TOTAL":                   
                    condition = new OrderSubTotal();
                    condition.Type = ConditionType.Order_Sub_Total;
                    break;
                // REFERRAL builds a ReferalNumber condition. It is separate from REFERRAL_BY,
                // which builds ReferralBy further down.
                case "REFERRAL":
                  
                    condition = new  ReferalNumber();
                    condition.Type = ConditionType.Referal_Num_Type;
                   break;
                case "HAPPY_BIRTHDAY_TYPE":
                    condition = new HappyBirthDay();
                    condition.Type = ConditionType.Happy_BirthDay_Type;break;
                   
                case "ITEM_PRICE":
                    condition = new Item_Price();
                    condition.Type = ConditionType.Item_Price_Type;break;
                   
                case "DISCOUNT_ON_ITEM":
                    condition = new DiscountOnItem();
                    condition.Type = ConditionType.Discount_On_Item_Type;break;
                   
                case "APPLIED_TYPE":
                    condition = new CustomerAppliedTime();
                    condition.Type = ConditionType.Applied_Time_Type;break;
                   
                case "BUYER_TIMES":
                    condition = new CustomerBuyTime();
                    condition.Type = ConditionType.Buyer_Time_Type;break;
                   
                // The CRM_ code builds CustomerEarningPoint, while PRO_EARNING_POINT builds
                // EarningPoint. The two codes differ only in their prefix, so they must not be
                // confused.
                case "CRM_EARNING_POINT":
                    condition = new CustomerEarningPoint();
                    condition.Type =  ConditionType.Customer_Earning_Point_Type;break;
                   
                case "PRO_EARNING_POINT":
                    condition = new EarningPoint();
                    condition.Type = ConditionType.Earning_Point_Type;break;
                   
                // This case and the four after it do not assign Type, so Type keeps whatever value
                // the class itself gives it. A maintainer who adds a Type check for these
                // conditions must take that value into account.
                case "SOURCE_ORIGIN":
                    condition = new BriviRen.Promotion.Models.Condition.SourceOrigin();break;
                   
                case "REFERRAL_BY":
                    condition = new BriviRen.Promotion.Models.Condition.ReferralBy();break;
                   
                case "CRM_NEW_REPEAT":
                    condition = new BriviRen.Promotion.Models.Condition.NewRepeatCustomer();break;
                   
                case "CRM_LAPSED":
                    condition = new BriviRen.Promotion.Models.Condition.LapseCustomer();break;
                   
                case "JOIN_DATE":
                    condition = new BriviRen.Promotion.Models.Condition.JoinDate();break;
                   
            }

            // May be null, both for an unknown code and for a null one.
            return condition;
        }

        /// <summary>
        /// Creates the reward of a code of the promotion's bonus list (master data
        /// GetPromotionBonusByType, or the BONUS_CATEGORY types of a counter), with the lists its
        /// editor fills; an unknown code gives null. Each reward's Serialize writes the
        /// BonusEngine call that runs it at the till.
        /// </summary>
        public static BonusBase CreateBonus(string Code)
        {
            // Stays null for an unknown or null code, just as in CreateCondition.
            BonusBase bonus = null;
            switch (Code)
            {
                // The PromotionConstants values used as case labels must be compile-time constant
                // strings. Because the compiler rejects duplicate labels, none of them can equal a
                // literal label in this switch. Both bill discounts are BonusDiscount objects that
                // differ only by BonusType, and neither gets an ItemsList here.
                case PromotionConstants.DISCOUNT_ON_BILL:
                    bonus = new BonusDiscount(BonusType.Bonus_Order_Discount);
                    break;
                case PromotionConstants.DISCOUNT_ON_BILL_WITH_LIMITATION:
                    bonus = new BonusDiscount(BonusType.Bonus_Order_Discount_With_Limitation);
                    break;
                // The item and product hierarchy discounts (the BONUS_* codes of CategoryConstant)
                // list their SKUs or hierarchy codes in ItemsList, which DiscountItemsInCombo
                // reads.
                case "BONUS_SKU":
                    bonus = new BonusDiscount(BonusType.Bonus_Item_Discount) { ItemsList = new ObservableCollection<Product>() };
                    break;
                case "BONUS_BRAND":
                    bonus = new BonusDiscount(BonusType.Bonus_Brand) { ItemsList = new ObservableCollection<Product>() };
                    break;
                case "BONUS_AXE":
                    bonus = new BonusDiscount(BonusType.Bonus_Department) { ItemsList = new ObservableCollection<Product>() };
                    break;
                case "BONUS_FRANCHISE":
                    bonus = new BonusDiscount(BonusType.Bonus_Sub_Department) { ItemsList = new ObservableCollection<Product>() };
                    break;
                case "BONUS_FUNCTION":
                    bonus = new BonusDiscount(BonusType.Bonus_Class) { ItemsList = new ObservableCollection<Product>() };
                    break;
                // The next-item discount is its own BonusDiscountItem class, not a BonusDiscount.
                // Like the earning-point rewards that follow, it gets no collection from this
                // method.
                case PromotionConstants.DISCOUNT_NEXT_ITEM:
                    bonus = new BonusDiscountItem();
                    break;
                case PromotionConstants.EARNING_POINT:
                    bonus = new BonusEarningPoint();
                    break;
                case PromotionConstants.EARNING_POINT_FOR_ITEM:
                    bonus = new BonusEarningPointForItem();
                    break;
                case PromotionConstants.REFERAL_EARNING_POINT:
                    bonus = new BonusReferalEarningPoint();
                    break;
                // The free product, gift, service and service card rewards each start with an
                // empty FreeProductList. That list is a Caliburn.Micro BindableCollection, an
                // ObservableCollection that raises its change notifications through
                // Caliburn.Micro's UI dispatching, whereas the discount rewards above use a plain
                // ObservableCollection.
                case "FREE_PRODUCT":
                    bonus = new BonusFreeProduct { FreeProductList = new BindableCollection<Product>() };
                    break;
                case "BONUS_FREE_GIFT":
                    bonus = new BonusFreeGift { FreeProductList = new BindableCollection<Product>() };
                    break;
                case "BONUS_FREE_SERVICE":
                    bonus = new BonusFreeService { FreeProductList = new BindableCollection<Product>() };
                    break;
                case "BONUS_FREE_SERVICE_CARD":
                    bonus = new BonusFreeServiceCard { FreeProductList = new BindableCollection<Product>() };
                    break;
                // The coupon and alert rewards are created bare, with no list, so any data they
                // need is set by the caller afterwards.
                case "GIVE_COUPON":
                    bonus = new BonusGiveCoupon();
                    break;
                case "ALERT":
                    bonus = new BonusAlert();
                    break;
            }

            // May be null for a code this switch does not list, so callers must check before using
            // the reward.
            return bonus;
        }

    }
}
