/*
 * Maps one inventory transaction header from XML onto transaction_tbl and resolves the inventory
 * code to its database id. CopyTo refuses the record when the inventory is unknown. GetQuery finds
 * the existing row by transaction number, so that number, not the numeric id in KeyID, links
 * incoming and stored headers.
 */
using System;
using System.Linq;
using System.Collections;
using System.Xml.Serialization;

using BriviRen.DBEntity;
using BriviRen.Framework;

namespace BriviRen.Synchronizer.Serialization.Tables
{
    [Serializable]
    public class TransactionTbl : EntityTableMapBase<BriviRen.DBEntity.transaction_tbl>
    {
        public long transactionId;
        public string transactionNumber;
        public string inventoryCode;
        public string refDocNum;
        public int transactionType;
        public string staffCode;
        public string note;
        public string createDate;

        /// <summary>
        /// Detail lines arrive nested here; CopyTo does not write them.
        /// </summary>
        [XmlArray("TransactionDetailTbls")]
        [XmlArrayItem("TransactionDetailTbl", typeof(TransactionDetailTbl))]
        public ArrayList TransactionDetailTbls = new ArrayList();


        #region implement EntityTableMapBase
        [XmlIgnore]
        public override string KeyID { get { return transactionId.ToString(); } }

        // Copy properties from map object to database object
        public override bool CopyTo(transaction_tbl obj, RmsEntities pEntity, bool isNew = true)
        {
            // When several inventories share the code, First takes the id of whichever row the
            // query returns first.
            var inv = pEntity.inventory_tbl.Where(o => o.inventory_code == inventoryCode);
            if (inv.Count() <= 0)
            {
                LogUtil.WriteLog(String.Format("The inventory code [{0}] does not exist in database", inventoryCode), LogCategory.General, System.Diagnostics.TraceEventType.Error);

                // Returning false before any field is set tells the caller the record was not
                // copied, and obj is left as it was.
                return false;
            }

            obj.transaction_number = this.transactionNumber;
            obj.inventory_id = inv.First().inventory_id;

            if (this.refDocNum != null)
                obj.ref_doc_num = this.refDocNum;

            obj.transaction_type = this.transactionType;
            if (this.staffCode != null)
                obj.staff_code = this.staffCode;
            if (this.note != null)
                obj.note = this.note;
            // DateTime.Parse uses the current culture and throws FormatException on text it cannot
            // read. A null createDate keeps the stored date, just as a null refDocNum, staffCode
            // or note keeps its stored value.
            if (this.createDate != null)
                obj.create_date = DateTime.Parse(this.createDate);
            obj.update_date = LastUpdateDate;
            obj.delete_flag = deleteFlag;

            return true;
        }

        ///  Get LinQuery expression used to reack uo to an existing database record for updating.
        /// <remarks> Often, this LinQuery expression uses the value of 'ObjectId' property of map 
        /// object as a criteria for selecting the right record.
        /// </returns></remarks>>
        public override IQueryable<transaction_tbl> GetQuery(System.Data.Entity.DbSet<transaction_tbl> tables, RmsEntities pEntity)
        {
            return tables.Where<transaction_tbl>(tbl => tbl.transaction_number == this.transactionNumber);    
        }
        #endregion
    }
}
