/*
 * Maps a voucher gift record onto voucher_gift_tbl. CopyTo fills a database row from the
 * serialized fields, and GetQuery finds the existing row to update by voucher gift code.
 */
using System;
using System.Linq;
using System.Xml.Serialization;
using BriviRen.DBEntity;

namespace BriviRen.Synchronizer.Serialization.Tables
{
    [Serializable]
    public class VoucherGiftTbl : EntityTableMapBase<voucher_gift_tbl>
    {
        public long voucherGiftId;
        public string voucherGiftCode;
        public string voucherGiftName;
        public int voucherGiftType;
        public int voucherType;
        public decimal voucherValue;
        public string customerCode;
        public decimal totalValue;
        public decimal availableValue;
        public string validFrom;
        public string validTo;
        public int status;
        public string refSku;
        public string storeCode;
        public string createdBy;
        public string note;
        public int? expiredDuration;
        public int? effectedDay;
        public int voucherSource;
    
        #region implement EntityTableMapBase
        [XmlIgnore]
        public override string KeyID { get { return voucherGiftId.ToString(); } }

        // Copy properties from map object to database object
        public override bool CopyTo(voucher_gift_tbl obj, RmsEntities pEntity, bool isNew = true)
        {
            // The code is always overwritten because it is also the lookup key used by GetQuery.
            obj.voucher_gift_code = this.voucherGiftCode;
            obj.voucher_gift_name = this.voucherGiftName;
            obj.voucher_gift_type = this.voucherGiftType;
            obj.customer_code = this.customerCode;
            obj.voucher_value = this.voucherValue;
            obj.voucher_type  = this.voucherType;
            obj.total_value = this.totalValue;
            obj.available_value = this.availableValue;
            obj.status = this.status;
            // A date is written only when convertDate returns a value; otherwise the stored date
            // is kept.
            DateTime? dtemp = this.convertDate(this.validFrom);
            if (dtemp.HasValue)
                obj.valid_from = dtemp.Value;
            dtemp = this.convertDate(this.validTo);
            if (dtemp.HasValue)
                obj.valid_to = dtemp.Value;
            // Note, store code and the other strings are copied even when null, so a missing value
            // clears the stored one.
            obj.note = this.note;
            obj.store_code = this.storeCode;
            // A null expiredDuration is stored as null, unlike effectedDay below.
            obj.expired_duration = this.expiredDuration;
            obj.update_date = this.LastUpdateDate;
            obj.ref_sku = this.refSku;
            // A missing effectedDay is stored as 0.
            obj.effected_day = effectedDay.HasValue ? effectedDay.Value : 0;
            obj.voucher_source = this.voucherSource;
            obj.delete_flag = deleteFlag;

            return true;
        }

        public override IQueryable<voucher_gift_tbl> GetQuery(System.Data.Entity.DbSet<voucher_gift_tbl> tables, RmsEntities pEntity)
        {
            // The match is on voucher gift code, not on id, so an incoming voucher with a new id
            // but an existing code updates that row.
            return tables.Where<voucher_gift_tbl>(tbl => tbl.voucher_gift_code == this.voucherGiftCode);
        }
        #endregion
    }
}
