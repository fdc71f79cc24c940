using BriviRen.Promotion.Infrastructure.VO;

namespace BriviRen.Promotion.Models.Condition
{
    /// <summary>
    /// Referred-by condition: a customer with no open bill who was referred by another customer.
    /// </summary>
    public class ReferralBy : ConditionBase
    {
        public ReferralBy()
            : base()
        {
            this.Type = ConditionType.Referal_By_Type;
        }
    }
}
