/*
 * Names a membership and carries the same PointRuleAmount and IsGroupByYear settings as
 * MembershipLevelVO.
 */
namespace BriviRen.Services.LocalService.Models
{
    public class MembershipVO
    {
        public string MembershipCode { get; set; }

        public string MembershipName { get; set; }

        public int? PointRuleAmount { get; set; }

        public bool IsGroupByYear { get; set; }
    }
}
