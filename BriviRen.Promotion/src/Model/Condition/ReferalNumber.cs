using BriviRen.Promotion.Infrastructure.VO;

namespace BriviRen.Promotion.Model.Condition
{
    /// <summary>
    /// Referral condition: the customer's referral points equal Qty (Expression 0) or reach it
    /// (Expression 1).
    /// </summary>
    public class ReferalNumber : ConditionBase
    {
        public ReferalNumber()
            : base()
        {
            this.Type = ConditionType.Referal_Num_Type;
        }

        public int Expression { get; set; }

        public int Qty { get; set; }
    }
}
