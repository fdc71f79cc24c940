/*
 * Maps a staff document record onto staff_doc_tbl. CopyTo overwrites the copied fields and always
 * returns true. The issued and expiry dates come in as text and are written only when they convert
 * to valid dates. GetQuery applies no filter and returns all rows of the table.
 */
using System;
using System.Data.Entity;
using System.Linq;
using System.Xml.Serialization;

using BriviRen.DBEntity;


namespace BriviRen.Synchronizer.Serialization.Tables
{
    /// <summary>
    /// Table "staff_doc_tbl".
    /// </summary>
    [Serializable]
    public class StaffDocTbl : EntityTableMapBase<staff_doc_tbl>
    {
        /// <summary>
        /// Used only for KeyID and never written to the row.
        /// </summary>
        public long staffDocId;

        public long staffId;

        public string docNo;

        public string docName;

        public int docType;

        public string issuedBy;

        public string issuedDate;

        public string expiredDate;

        public string docPath;

        [XmlIgnore]
        override public string KeyID
        {
            get { return this.staffDocId.ToString(); }
        }

        public override bool CopyTo(staff_doc_tbl obj, RmsEntities pEntity, bool isNew = true)
        {

            obj.staff_id = this.staffId;
            obj.doc_no = this.docNo;
            obj.doc_name = this.docName;
            obj.issued_by = this.issuedBy;

            // An invalid issuedDate or expiredDate leaves that stored date unchanged while the
            // other fields are still overwritten.
            DateTime? dtTmp = convertDate(this.issuedDate);
            if (isValidDate(dtTmp))
            {
                obj.issued_date = dtTmp.Value;
            }


            dtTmp = convertDate(this.expiredDate);
            if (isValidDate(dtTmp))
            {
                obj.expired_date = dtTmp.Value;
            }


            obj.doc_path = this.docPath;
            obj.update_date = LastUpdateDate;
            obj.delete_flag = this.deleteFlag;
            return true;
        }

        public override IQueryable<staff_doc_tbl> GetQuery(DbSet<staff_doc_tbl> tables, RmsEntities pEntity)
        {
            // Selects every row, with no condition tied to this record.
            return tables.Select(tbl => tbl);
        }

        public StaffDocTbl()
        {
        }
    }
}
