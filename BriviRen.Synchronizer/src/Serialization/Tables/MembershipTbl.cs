/*
 * Holds the XML shapes for a membership program and for the per-table record counts of a download
 * check. MembershipTbl copies its scalar fields onto membership_tbl and finds its row by
 * membership code, carrying its levels as a nested list. AvailableDownloadRecords reads a Sync
 * document that lists how many records each table has waiting.
 */
using System;
using System.Linq;
using System.Xml.Serialization;
using System.Collections;

using BriviRen.DBEntity;

namespace BriviRen.Synchronizer.Serialization.Tables
{
    [Serializable]
    public class MembershipTbl : EntityTableMapBase<membership_tbl>
    {
        public string membershipCode;
        public string membershipName;
        public string description;
        public int pointRuleAmount;
        public string brandCode;
        public string storeCodes;
        public bool groupByYearFlag;

        /// <summary>
        /// Levels arrive as nested MembershipLevelTbl elements under membershipLevels; CopyTo does
        /// not write them.
        /// </summary>
        [XmlArray("membershipLevels")]
        [XmlArrayItem("MembershipLevelTbl", typeof(MembershipLevelTbl))]
        public ArrayList MembershipLevelTbls = new ArrayList();
    

        #region implement EntityTableMapBase
        /// <summary>
        /// Unlike the maps keyed by a numeric id, this key is the membership code itself.
        /// </summary>
        [XmlIgnore]
        public override string KeyID { get { return membershipCode; } }

        // Copy properties from map object to database object
        public override bool CopyTo(membership_tbl obj, RmsEntities pEntity, bool isNew = true)
        {
            obj.membership_code = this.membershipCode;
            // Name, description and store codes are overwritten only when present, so an omitted
            // element keeps the stored text; brand code is copied even when null.
            if (this.membershipName != null)
                obj.membership_name = this.membershipName;
            if (this.description != null)
                obj.description = this.description;
            obj.point_rule_amount = this.pointRuleAmount;
            obj.brand_code = this.brandCode;
            if (this.storeCodes != null)
                obj.store_codes = this.storeCodes;

            obj.group_by_year_flag = this.groupByYearFlag;
            obj.update_date = this.LastUpdateDate;
            obj.delete_flag = this.deleteFlag;

            return true;
        }

        public override IQueryable<membership_tbl> GetQuery(System.Data.Entity.DbSet<membership_tbl> tables, RmsEntities pEntity)
        {
            return tables.Where<membership_tbl>(tbl => tbl.membership_code == this.membershipCode);
        }
        #endregion

    }
    [Serializable]
    public class DownloadInfo
    {
        public string tableName;
        public int count;
    }

    [System.Xml.Serialization.XmlRootAttribute("Sync", Namespace = "", IsNullable = false)]
    public class AvailableDownloadRecords
    {
        [XmlArray("availableRecords")]
        [XmlArrayItem("checkDownloadInfo", typeof(DownloadInfo))]
        public ArrayList Records = new ArrayList();

        /// <summary>
        /// Returns the count of the first record whose table name matches without regard to case,
        /// or 0 when none matches; for example, a record membership_tbl/5 answers 5 for
        /// "MEMBERSHIP_TBL".
        /// </summary>
        public int GetNumberOfRecord(string strTableName)
        {
            foreach (DownloadInfo info in Records)
            {
                if (String.Compare(info.tableName, strTableName, true) == 0)
                    return info.count;
            }

            return 0;
        }


    }
}
