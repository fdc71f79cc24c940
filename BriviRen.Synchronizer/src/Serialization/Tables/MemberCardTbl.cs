using System;
using System.Linq;
using System.Xml.Serialization;
using BriviRen.DBEntity;

namespace BriviRen.Synchronizer.Serialization.Tables
{
    /// <summary>
    /// Maps a member card row onto member_card_tbl, keyed for lookup by card number rather than id.
    /// </summary>
    [Serializable]
    public class MemberCardTbl : EntityTableMapBase<member_card_tbl>
    {
        public long memberCardId;
        public string memberCardNumber;
        public string customerCode;
        public string startDate;
        public string endDate;
        public int status;
      

        #region implement EntityTableMapBase
        [XmlIgnore]
        public override string KeyID { get { return memberCardId.ToString(); } }

        // Copy properties from map object to database object
        public override bool CopyTo(member_card_tbl obj, RmsEntities pEntity, bool isNew = true)
        {
            obj.member_card_number = this.memberCardNumber;
            obj.customer_code = this.customerCode;

            // A null date leaves the stored value untouched; a non-null string that does not parse
            // makes DateTime.Parse throw.
            if (this.startDate != null)
                obj.start_date = DateTime.Parse(this.startDate);

            if (this.endDate != null)
                obj.end_date = DateTime.Parse(this.endDate);

            obj.status = this.status;
            // The update date and delete flag come from the base map object, not from the card
            // fields.
            obj.update_date = this.LastUpdateDate;
            obj.delete_flag = this.deleteFlag;


            return true;
        }

        ///  Get LinQuery expression used to reack uo to an existing database record for updating.
        /// <remarks> Often, this LinQuery expression uses the value of 'ObjectId' property of map 
        /// object as a criteria for selecting the right record.
        /// </returns></remarks>>
        public override IQueryable<member_card_tbl> GetQuery(System.Data.Entity.DbSet<member_card_tbl> tables, RmsEntities pEntity)
        {
            // Rows are matched by card number, so two incoming cards with the same number update
            // the same row.
            return tables.Where<member_card_tbl>(tbl => tbl.member_card_number == this.memberCardNumber);    
        }
        #endregion
    }
}
