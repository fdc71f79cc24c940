using BriviRen.Promotion.Infrastructure.VO;

namespace BriviRen.Promotion.Model.Condition
{
    /// <summary>
    /// Condition created for the code "Total Cost Of Item"; it carries no values of its own.
    /// </summary>
    public class TotalCost : ConditionBase
    {
        public TotalCost()
            : base()
        {
            this.Type = ConditionType.TotalCost_Type;
        }
    }
}
