/*
 * Holds one membership history row: the level code, point balances, status, the dates that bound
 * the membership, and the next level with the points it needs.
 */
namespace BriviRen.Services.LocalService.Models
{
    using System;

    public class MembershipHistoryVO
    {
        /// <summary>
        /// Nullable, so a row can exist without an ID.
        /// </summary>
        public long? MembershipHistoryID { get; set; }

        public string CustomerCode { get; set; }

        public string MembershipLevelCode { get; set; }

        public string CreatedBy { get; set; }

        public decimal Point { get; set; }

        public decimal AccumulationPoint { get; set; }

        public decimal RemainPoint { get; set; }

        public decimal RedeemPoint { get; set; }

        public int Status { get; set; }

        public DateTime EffectedDate { get; set; }

        public DateTime StartDate { get; set; }

        public DateTime PointsStartDate { get; set; }

        /// <summary>
        /// ExpiredDate and ExpiredPoints are nullable, so "no value" is kept apart from a real date
        /// or zero; the other dates and points can't be null.
        /// </summary>
        public DateTime? ExpiredDate { get; set; }

        public DateTime UpdateDate { get; set; }
        public decimal? ExpiredPoints { get; set; }
        public string NextLevel { get; set; }
        public decimal NextUpPoints { get; set; }
        public decimal EarningPoints { get; set; }
    }
}
