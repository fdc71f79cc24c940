using System;
using System.Linq;
using System.Xml.Serialization;

using BriviRen.DBEntity;

namespace BriviRen.Synchronizer.Serialization.Tables
{
    /// <summary>
    /// Maps one level of a membership onto membership_level_tbl.
    /// </summary>
    [Serializable]
    public class MembershipLevelTbl : EntityTableMapBase<membership_level_tbl>
    {
        public long membershipLevelId;
        public string levelCode;
        public string membershipCode;
        public string levelName;
        public string note;
        public decimal startPoints;
        public int expireDuration;
        public decimal resetPoints;
        public int remindDownBefore;
        public decimal remindUpPoints;

        #region implement EntityTableMapBase
        [XmlIgnore]
        public override string KeyID { get { return membershipLevelId.ToString(); } }

        // Copy properties from map object to database object
        public override bool CopyTo(membership_level_tbl obj, RmsEntities pEntity, bool isNew = true)
        {
            obj.level_code = this.levelCode;
            obj.membership_code = this.membershipCode;

            // A null name or note keeps the stored text instead of clearing it.
            if (this.levelName != null)
                obj.level_name = this.levelName;
            if (this.note != null)
                obj.note = this.note;
            // Point and duration fields are value types and are always overwritten, so a missing
            // element writes zero.
            obj.reset_points = this.resetPoints;
            obj.remind_down_before = this.remindDownBefore;
            obj.remind_up_points = this.remindUpPoints;
            obj.start_points = this.startPoints;
            obj.expire_duration = this.expireDuration;
            obj.update_date = this.LastUpdateDate;
            obj.delete_flag = this.deleteFlag;

            return true;
        }

        ///  Get LinQuery expression used to reack uo to an existing database record for updating.
        /// <remarks> Often, this LinQuery expression uses the value of 'ObjectId' property of map 
        /// object as a criteria for selecting the right record.
        /// </returns></remarks>>
        public override IQueryable<membership_level_tbl> GetQuery(System.Data.Entity.DbSet<membership_level_tbl> tables, RmsEntities pEntity)
        {
            // A level is found by the pair of membership code and level code, not by its id.
            return tables.Where<membership_level_tbl>(tbl => tbl.membership_code == this.membershipCode && 
                tbl.level_code == this.levelCode);    
        }
        #endregion
    }
}
