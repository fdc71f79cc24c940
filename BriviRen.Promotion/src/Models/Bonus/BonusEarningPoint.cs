using BriviRen.Promotion.Infrastructure.VO;
using Newtonsoft.Json;
using System;
using System.Text;
using System.Xml.Serialization;

namespace BriviRen.Promotion.Models.Bonus
{
    /// <summary>
    /// Earning point bonus for the customer: Expression 0 adds Discount to the points of the sale,
    /// any other value multiplies them by it (see PromotionUtils.GetEarningMethod).
    /// </summary>
    [Serializable]
    [XmlInclude(typeof(BonusEarningPoint))]
    public class BonusEarningPoint : BonusBase
    {
        private int _expression;
        [XmlElement("Expression")]
        public int Expression
        {
            get { return _expression; }
            set
            {
                _expression = value;
                NotifyOfPropertyChange(() => Expression);
            }
        }

        private decimal _discount;
        [XmlElement("Discount")]
        public decimal Discount
        {
            get { return _discount; }
            set
            {
                _discount = value;
                NotifyOfPropertyChange(() => Discount);
            }
        }

        public BonusEarningPoint()
        {
            Type = BonusType.Bonus_Earning_Point;
        }

        public override StringBuilder Serialize()
        {
            StringBuilder builder = new StringBuilder();
            var jsonString = JsonConvert.SerializeObject(this);
            // Same '@' quoting rule as the other bonuses.
            jsonString = jsonString.Replace('"', '@');
            builder.Append(string.Format("BonusEngine.ApplyEarningPoint(\"{0}\", false);", jsonString));
            return builder;
        }
    }
}
