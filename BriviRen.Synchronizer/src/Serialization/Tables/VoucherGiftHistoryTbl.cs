/*
 * Maps a voucher gift history record onto voucher_gift_history_tbl. Rows are matched by the
 * history id, and CopyTo also writes that id into the row, so a new row takes the id from the
 * package. createdDate is written only when it converts to a valid date. CopyTo always returns
 * true.
 */
using System;
using System.Data.Entity;
using System.Linq;
using System.Xml.Serialization;

using BriviRen.DBEntity;


namespace BriviRen.Synchronizer.Serialization.Tables
{
    /// <summary>
    /// Table "voucher_gift_history_tbl".
    /// </summary>
    [Serializable]
    public class VoucherGiftHistoryTbl : EntityTableMapBase<voucher_gift_history_tbl>
    {
        public long voucherGiftHistoryId;

        public string paymentNumber;

        public decimal value;

        public string createdDate;

        public string voucherGiftCode;

        public int status;

        public string notes;

        public string customerCode;

        [XmlIgnore]
        override public string KeyID
        {
            get { return this.voucherGiftHistoryId.ToString(); }
        }


        public override bool CopyTo(voucher_gift_history_tbl obj, RmsEntities pEntity, bool isNew = true)
        {

            // Writing the id keeps the stored row's key equal to the value that GetQuery matches
            // on.
            obj.voucher_gift_history_id = this.voucherGiftHistoryId;
            obj.voucher_gift_code = this.voucherGiftCode;
            obj.payment_number = this.paymentNumber;
            obj.value = this.value;
            obj.status = this.status;
                        
            obj.notes = this.notes;
            obj.update_date = LastUpdateDate;
            
            // An invalid createdDate leaves created_date unchanged while the other fields are
            // still overwritten.
            DateTime? dtTmp = convertDate(this.createdDate);
            if (isValidDate(dtTmp))
            {
                obj.created_date = dtTmp.Value;
            }

            obj.customer_code = this.customerCode;
            
            return true;
        }

        public override IQueryable<voucher_gift_history_tbl> GetQuery(DbSet<voucher_gift_history_tbl> tables, RmsEntities pEntity)
        {            
            DateTime? dtTmp = convertDate(this.updateDate);
            // Matching is only by history id, so an id seen again in a later package updates the
            // same row.
            return tables.Where(tbl => tbl.voucher_gift_history_id == this.voucherGiftHistoryId);
        }

        public VoucherGiftHistoryTbl()
        {
        }
    }
}
