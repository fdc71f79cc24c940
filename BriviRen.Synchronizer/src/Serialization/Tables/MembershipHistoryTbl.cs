/*
 * Maps one membership history entry received as XML onto a membership_history_tbl row. CopyTo
 * writes the customer, level, dates and point figures onto the entity. GetQuery finds the row to
 * update by customer code plus start date, while KeyID reports the numeric history id.
 */
using System;
using System.Linq;
using System.Xml.Serialization;
using BriviRen.DBEntity;

namespace BriviRen.Synchronizer.Serialization.Tables
{
    [Serializable]
    public class MembershipHistoryTbl : EntityTableMapBase<membership_history_tbl>
    {
        public long historyId;
        public string customerCode;
        public string membershipLevelCode;
        public string membershipCode;
        /// <summary>
        /// Dates travel as strings and are turned into DateTime values by convertDate, both in
        /// CopyTo and in GetQuery.
        /// </summary>
        public string effectedDate;
        public string startDate;
        public string pointsStartDate;
        public string expiredDate;
        public string createdBy;
        public decimal totalPoints;
        public decimal accumulationPoints;
        public decimal remainPoints;
        public decimal redeemPoints;
        public string nextLevel;
        public decimal nextUpPoints;
        /// <summary>
        /// Nullable in the XML, unlike the other point figures, so an entry can omit it.
        /// </summary>
        public decimal? expiredPoints;
        public decimal earningPoints;
        public int status;
       
        #region implement EntityTableMapBase
        /// <summary>
        /// XmlIgnore keeps this computed key out of the XML; it is the history id as text, so 42
        /// gives "42".
        /// </summary>
        [XmlIgnore]
        public override string KeyID { get { return historyId.ToString(); } }

        // Copy properties from map object to database object
        public override bool CopyTo(membership_history_tbl obj, RmsEntities pEntity, bool isNew = true)
        {
            obj.customer_code = this.customerCode;
            obj.membership_level_code = this.membershipLevelCode;
            // One nullable holder is reused for all four dates. Each column is written only when
            // isValidDate accepts the converted value, so a missing or rejected date leaves the
            // entity's current value in place.
            DateTime? date = null;
            date = this.convertDate(this.effectedDate);
            if (isValidDate(date))
                obj.effected_date = date.Value;
            date = this.convertDate(this.startDate);
            if (isValidDate(date))
                obj.start_date = date.Value;
            date = convertDate(this.pointsStartDate);
            if (isValidDate(date))
                obj.points_start_date = date.Value;
            date = this.convertDate(this.expiredDate);
            if (isValidDate(date))
                obj.expired_date = date.Value;

            // totalPoints goes into the points column; the other point figures keep their own
            // names.
            obj.points = this.totalPoints;
            obj.accumulation_points = this.accumulationPoints;
            obj.remain_points = this.remainPoints;
            obj.redeem_points = this.redeemPoints;
            obj.created_by = this.createdBy;
            obj.update_date = this.LastUpdateDate;
            // For example, an entry with no expiredPoints value gives null here, and the row gets
            // 0 rather than null.
            obj.expired_points = expiredPoints != null ? expiredPoints.Value : 0;
            obj.next_up_points = this.nextUpPoints;
            obj.next_level = this.nextLevel;
            obj.status = this.status;
            obj.earning_points = this.earningPoints;

            return true;
        }

        /// <summary>
        /// The match is on customer code and start date, so each history entry of a customer
        /// maps to its own row.
        /// </summary>
        public override IQueryable<membership_history_tbl> GetQuery(System.Data.Entity.DbSet<membership_history_tbl> tables, RmsEntities pEntity)
        {
            // dStartDate narrows the match to the history entry with this start date.
            DateTime? dStartDate = this.convertDate(this.startDate);
            return tables.Where<membership_history_tbl>(tbl => tbl.customer_code == this.customerCode && tbl.start_date == dStartDate);
        }
        #endregion
    }
}
