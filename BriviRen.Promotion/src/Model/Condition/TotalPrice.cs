using BriviRen.Promotion.Infrastructure.VO;

namespace BriviRen.Promotion.Model.Condition
{
    /// <summary>
    /// Condition created for the code "Total Price Of Item"; it carries no values of its own.
    /// </summary>
    public class TotalPrice : ConditionBase
    {
        public TotalPrice()
            : base()
        {
            this.Type = ConditionType.TotalPrice_Type;
        }
    }
}
