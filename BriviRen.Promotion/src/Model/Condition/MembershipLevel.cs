using BriviRen.Promotion.Infrastructure.VO;

namespace BriviRen.Promotion.Model.Condition
{
    /// <summary>
    /// Membership level condition: the customer's level code is matched against ListItem; Expression 0 asks for all of
    /// them, 1 for any and 2 for none.
    /// </summary>
    public class MembershipLevel : CodeListCondition
    {
        public MembershipLevel()
            : base()
        {
            this.Type = ConditionType.MembershipLevel_Type;
        }
    }
}
