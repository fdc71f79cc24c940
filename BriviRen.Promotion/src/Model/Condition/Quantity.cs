using BriviRen.Promotion.Infrastructure.VO;

namespace BriviRen.Promotion.Model.Condition
{
    /// <summary>
    /// Quantity condition: the number of bill units not yet taken by a promotion is compared with
    /// Qty using the comparison code in Expression (=, &lt;, &lt;=, &gt;, &gt;=, !=).
    /// </summary>
    public class Quantity : ConditionBase
    {
        public Quantity()
            : base()
        {
            this.Type = ConditionType.Qty_Type;
        }

        public int Expression { get; set; }

        public int Qty { get; set; }
    }
}
