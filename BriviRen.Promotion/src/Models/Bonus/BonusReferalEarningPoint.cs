/*
 * Models a referral earning-point bonus built on BonusEarningPoint. DiscountExpression is always
 * stored in upper case. Serialize() emits BonusEngine.ApplyReferalEarningPoint with the object's
 * JSON, quotes swapped for @. Serialize(true) places the expression directly in
 * this.ApplyReferalEarningPoint("...").
 */
using BriviRen.Promotion.Infrastructure.VO;
using Newtonsoft.Json;
using System;
using System.Linq;
using System.Text;
using System.Xml.Serialization;

namespace BriviRen.Promotion.Models.Bonus
{
    [Serializable]
    public class BonusReferalEarningPoint : BonusEarningPoint
    {
        private string _discountExpression;
        public string DiscountExpression
        {
            get { return _discountExpression; }
            set 
            { 
                _discountExpression = value;
                // Null and empty values are stored unchanged. Anything else is upper-cased using
                // the current culture, so "a+b" becomes "A+B".
                if (!String.IsNullOrEmpty(value))
                {
                    _discountExpression = value.ToUpper();
                }
                NotifyOfPropertyChange(() => DiscountExpression);
            }
        }

        public BonusReferalEarningPoint()
        {
            Type = BonusType.Bonus_Referal_Earning_Point;
        }

        public override StringBuilder Serialize()
        {
            StringBuilder builder = new StringBuilder();
            var jsonString = JsonConvert.SerializeObject(this);
            // Only double quotes are replaced here. @ and backslashes are left as they are, unlike
            // in the other bonus serializers.
            jsonString = jsonString.Replace('"', '@');
            builder.Append(string.Format("BonusEngine.ApplyReferalEarningPoint(\"{0}\", false);", jsonString));
            return builder;
        }

        public override string Serialize(bool javaScript)
        {
            if (javaScript)
            {
                // The expression is inserted as it is, and null gives an empty argument. Example:
                // "X*2" becomes this.ApplyReferalEarningPoint("X*2");
                return string.Format("this.ApplyReferalEarningPoint(\"{0}\");", DiscountExpression);
            }
            return Serialize().ToString();
        }
    }
}
