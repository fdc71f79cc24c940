using BriviRen.Promotion.Infrastructure.VO;

namespace BriviRen.Promotion.Model.Condition
{
    /// <summary>
    /// Earning point condition: the customer's points are compared with NumOfEarningPoint using the
    /// comparison code in Comparison (=, &lt;, &lt;=, &gt;, &gt;=, !=).
    /// </summary>
    public class EarningPoint : ConditionBase
    {
        public EarningPoint()
            : base()
        {
            this.Type = ConditionType.Earning_Point_Type;
        }

        public int Comparison { get; set; }

        public int NumOfEarningPoint { get; set; }
    }
}
