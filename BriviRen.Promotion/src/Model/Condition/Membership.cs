using BriviRen.Promotion.Infrastructure.VO;

namespace BriviRen.Promotion.Model.Condition
{
    /// <summary>
    /// Membership condition: the customer's membership codes are matched against ListItem; Expression 0 asks for all of
    /// them, 1 for any and 2 for none.
    /// </summary>
    public class Membership : CodeListCondition
    {
        public Membership()
            : base()
        {
            this.Type = ConditionType.Membership_Type;
        }
    }
}
