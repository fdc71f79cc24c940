/*
 * Carries extra sale-receipt information: the default BA choice, a promotion-limit note, referral
 * data, and several dictionaries of earning-point values, methods, formulas and deductions, plus
 * the applied bill promotions. It has no logic; every dictionary and the list stay null until a
 * caller assigns them.
 */
using BriviRen.Framework;
using System.Collections.Generic;

namespace BriviRen.Services.LocalService.Models
{
    public class SRExtraInfoModel
    {
        /// <summary>
        /// sử dụng để lưu default BA đã chọn
        /// </summary>
        private bool isDefaultBASelected;
        public string DefaultBASelected { get; set; }

        public string NoteLimitPromotionInBill { get; set; }

        /// <summary>
        /// Reads and writes the private field directly, with no extra logic.
        /// </summary>
        public bool IsDefaultBASelected
        {
            get { return this.isDefaultBASelected; }
            set { this.isDefaultBASelected = value; }
        }

        /// <summary>
        /// The nullable bools leave "not set" distinct from false.
        /// </summary>
        public bool? DoNotAppliedEarningPoint { get; set; }

        public int? ReferalValue { get; set; }

        public bool? IsReferralCondition { get; set; }

        /// <summary>
        /// EarningPointValue and EarningAppliedMethod are keyed by int; the formula, minus and
        /// allow-minus maps are keyed by string.
        /// </summary>
        public Dictionary<int, decimal> EarningPointValue { get; set; }

        public Dictionary<int, EarningpointMethod> EarningAppliedMethod { get; set; }

        public Dictionary<string, string> ListEarningPointFormular { get; set; }

        public string ReferrelByCustomerID { get; set; }

        public Dictionary<string, int> EarningPointMinus { get; set; }

        public Dictionary<string, PromotionAppliedWrapper> AllowMinusEarningPoint { get; set; }
        /// <summary>
        /// Null until assigned, like every collection in this class.
        /// </summary>
        public List<BillPromotion> BillPromotions { get; set; }
    }
}
