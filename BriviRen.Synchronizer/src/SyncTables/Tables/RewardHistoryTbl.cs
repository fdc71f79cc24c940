/*
 * Maps one reward-points history record onto reward_history_tbl, with the creation date sent as
 * text. CopyTo writes the codes, points and status, and writes the date only when it validates.
 * usedInfo travels with the serialized record but is not copied. GetQuery finds the row by
 * rewardNumber.
 */
using System;
using System.Xml.Serialization;
using BriviRen.Synchronizer.Serialization.Tables;
using BriviRen.DBEntity;
using System.Data.Entity;
using System.Linq;
using System.Collections.Generic;

namespace BriviRen.Synchronizer.SyncTables.Tables
{
   [Serializable]
   public class RewardHistoryTbl : EntityTableMapBase<reward_history_tbl>
   {
		public long rewardHistoryId;
		public string rewardNumber;
		public string customerCode;
		public string refCustomerCode;
		public int points;
        /// <summary>
        /// Nullable and copied straight to reward_status, so null stays null.
        /// </summary>
        public int? rewardStatus;
        public string receiptNumber;
		public string createDate;
		public List<string> usedInfo;

        [XmlIgnore]
		public override string KeyID
		{
			get { return rewardHistoryId.ToString(); }
		}
        
        #region Copy column from non-entity object
        public override bool CopyTo(reward_history_tbl obj, RmsEntities pEntity, bool isNew = true)
        {
            obj.customer_code = customerCode;
            obj.reward_number = rewardNumber;
            obj.ref_customer_code = refCustomerCode;
            obj.points = points;
            obj.reward_status = rewardStatus;
            DateTime? cDate = convertDate(this.createDate);
            // An unparsable or rejected createDate leaves create_date unchanged.
            if (isValidDate(cDate))
            {
                obj.create_date = cDate.Value;
            }

            obj.receipt_number = receiptNumber;
            obj.update_date = this.LastUpdateDate;

            return true;
        }
        #endregion

        /// <summary>
        /// Matches by rewardNumber rather than by rewardHistoryId, which only feeds KeyID.
        /// </summary>
        public override IQueryable<reward_history_tbl> GetQuery(DbSet<reward_history_tbl> tables, RmsEntities pEntity)
        {
            return tables.Where(tbl => tbl.reward_number == this.rewardNumber);
        }
    }
}
