using BriviRen.Promotion.Infrastructure.VO;
using System;
using System.Xml.Serialization;

namespace BriviRen.Promotion.Models.Bonus
{
    /// <summary>
    /// Alert bonus: the coupon message model under the Bonus_Alert type, so its script shows the
    /// Note in the promotion alert list.
    /// </summary>
    [Serializable]
    [XmlInclude(typeof(BonusAlert))]
    public class BonusAlert : BonusGiveCoupon
    {
        public BonusAlert()
            : base(BonusType.Bonus_Alert)
        {
        }
    }
}
