/*
 * Describes one membership level: its ID, code, names, point figures and rule settings.
 */
namespace BriviRen.Services.LocalService.Models
{
    public class MembershipLevelVO
    {
        public int MembershipLevelID { get; set; }

        public string LevelCode { get; set; }

        public string LevelName { get; set; }

        /// <summary>
        /// StarPoint, ExpireDuration and PointRuleAmount are nullable, so a level may leave them
        /// unset.
        /// </summary>
        public decimal? StarPoint { get; set; }

        public decimal? ExpireDuration { get; set; }

        public string MembershipName { get; set; }

        public int? PointRuleAmount { get; set; }
        public bool IsGroupByYear { get; set; }
    }
}
