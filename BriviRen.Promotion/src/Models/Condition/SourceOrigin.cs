using BriviRen.Promotion.Infrastructure.VO;
using BriviRen.Promotion.Model.Condition;

namespace BriviRen.Promotion.Models.Condition
{
    /// <summary>
    /// Source origin condition: the customer's source origin is matched against the codes in
    /// ListItem; Expression 0 asks for all of them, 1 for any and 2 for none.
    /// </summary>
    public class SourceOrigin : CodeListCondition
    {
        public SourceOrigin()
            : base()
        {
            this.Type = ConditionType.Source_Origin;
        }
    }
}
