/*
 * Declares the boolean condition checks that generated promotion script calls on the engine, each
 * receiving a condition that AbsParser.TryParse serialized to JSON with its quotes swapped for
 * '@'. The protected Model field is left for subclasses to fill, and Parse is the shared step that
 * turns a JSON argument back into a typed condition.
 */
using BriviRen.ServicesInterface.Promotion;
using BriviRen.Promotion.Infrastructure.VO;
using Newtonsoft.Json;
using System;

namespace BriviRen.Promotion.Services
{
    /// <summary>
    /// Condition checks called from generated script. Each takes the condition JSON produced by
    /// AbsParser.TryParse. The test flag is passed as false in the generated call.
    /// </summary>
    public abstract class AbsConditionEngine
    {
        /// <summary>
        /// Nothing in this class assigns Model, so it stays null until a subclass sets it.
        /// </summary>
        protected BriviRen.ServicesInterface.Promotion.ISaleModel Model;

        public abstract void SetModel(ISaleModel model);

        public abstract bool SetPromotion(string code);

        public abstract bool RefreshRule();

        public abstract bool CheckRules();

        public abstract bool SetStopAllRules();
        public abstract bool ResetStopAllRules();

        public abstract bool HasEnoughItemPrice(string json, bool test = false);

        public abstract bool HasEnoughItemDiscount(string json, bool test = false);

        public abstract bool IsOnItemName(string json, bool test = false);

        public abstract bool HasBuyEnoughQty(string json, bool test = false);

        public abstract bool HasBuyEnoughOrderSubTotal(string json, bool test = false);

        public abstract bool HasEnoughReferalNum(string json, bool test = false);

        /// <summary>
        /// Unlike most checks, this one takes the inventory codes as a plain string rather than
        /// condition JSON, and it has no test flag.
        /// </summary>
        public abstract bool IsFromInventories(string p_inventoryCodes);

        public abstract bool IsOnItemSKU(string json, bool test = false);

        public abstract bool IsOnMembershipLevel(string json, bool test = false);

        public abstract bool IsOnMembership(string json, bool test = false);

        public abstract bool IsOnCustomerGroup(string json, bool test = false);

        public abstract bool IsOnDepartment(string json, bool test = false);

        public abstract bool IsOnSubDepartment(string json, bool test = false);

        public abstract bool IsOnClass(string json, bool test = false);

        public abstract bool IsOnSubClass(string json, bool test = false);

        public abstract bool IsOnBrand(string json, bool test = false);

        public abstract bool IsOnBirthday(string json, bool test = false);

        public abstract bool HasEnoughBuyTime(string json, bool test = false);

        public abstract bool HasEnoughAppliedTime(string json, bool test = false);

        public abstract bool HasEnoughEarningPoint(string json, bool test = false);

        public abstract bool HasEnoughCustomerEarningPoint(string json, bool test = false);

        public abstract bool HasReferralBy(string json, bool test = false);

        public abstract bool IsOnSourceOrigin(string json, bool test = false);

        public abstract bool IsLapseCustomer(string json, bool test = false);

        public abstract bool IsNewRepeatCustomer(string json, bool test = false);
        /// <summary>
        /// The test flag here has no default, so every caller must pass it explicitly.
        /// </summary>
        public abstract bool HasJoinDate(string json, bool test);

        public abstract bool CheckVoucher();

        #region " PROTECTED UTILITIES "
        
        /// <summary>
        /// Reverses the quote escaping applied in AbsParser.TryParse, which writes a literal '@'
        /// in the values as \u0040.
        /// </summary>
        protected virtual ConditionModel Parse<ConditionModel>(string json) where ConditionModel : ConditionBase
        {
            json = json.Replace('@', '"');
            // Json.NET throws on malformed text, and nothing here catches it.
            var model = JsonConvert.DeserializeObject<ConditionModel>(json);
            
            return model;
        }

        #endregion
    }
}
