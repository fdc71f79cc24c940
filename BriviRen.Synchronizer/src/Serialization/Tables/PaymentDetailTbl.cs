/*
 * Maps one payment detail line onto payment_detail_tbl. CopyTo overwrites every field except the
 * record id and always returns true. GetQuery applies no filter and returns all rows of the table.
 */
using System;
using System.Linq;
using System.Data.Entity;
using System.Xml.Serialization;

using BriviRen.DBEntity;
using BriviRen.WSProxy.WcfSyncService;

namespace BriviRen.Synchronizer.Serialization.Tables
{
    /// <summary>
    /// Table "payment_detail_tbl".
    /// </summary>
    [Serializable]
    public class PaymentDetailTbl : EntityTableMapBase<payment_detail_tbl>
    {
        /// <summary>
        /// Used only for KeyID and never written to the row.
        /// </summary>
        public long paymentDetailId;

        public long paymentId;

        public string paymentDetail;

        public string voucherGiftCode;

        public Decimal amount;

        public int paymentTypeId;

        public string refSku;

        [XmlIgnore]
        override public string KeyID
        {
            get { return this.paymentDetailId.ToString(); }
        }

        /// <summary>
        /// Unlike most mappers, this one sets neither update_date nor delete_flag.
        /// </summary>
        public override bool CopyTo(payment_detail_tbl obj, RmsEntities pEntity, bool isNew = true)
        {
            obj.payment_id = this.paymentId;

            obj.payment_detail = this.paymentDetail;
            obj.payment_type_id = this.paymentTypeId;
            obj.voucher_gift_code = this.voucherGiftCode;
            obj.amount = this.amount;
            obj.ref_sku = this.refSku;
            return true;
        }

        public override IQueryable<payment_detail_tbl> GetQuery(DbSet<payment_detail_tbl> tables, RmsEntities pEntity)
        {
            // Selects every row, with no condition tied to this record.
            return tables.Select(tbl => tbl);
        }

        public PaymentDetailTbl()
        {
        }
    }
}
