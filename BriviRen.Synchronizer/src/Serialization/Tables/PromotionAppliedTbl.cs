/*
 * Maps an applied-promotion record onto promotion_applied_tbl, overwriting every field except the
 * record id. CopyTo always returns true. appliedDate is written only when it converts to a valid
 * date; otherwise the stored value is kept.
 */
using System;
using System.Data.Entity;
using System.Linq;
using System.Xml.Serialization;
using BriviRen.DBEntity;

namespace BriviRen.Synchronizer.Serialization.Tables
{
    [Serializable]
    public class PromotionAppliedTbl : EntityTableMapBase<promotion_applied_tbl>
    {
        /// <summary>
        /// Used only for KeyID and never written to the row.
        /// </summary>
        public long promotionAppliedId;

        public string transactionNumber;

        public string promotionCode;

        public string customerCode;

        public string appliedDate;

        public string counterCode;

        public Decimal discountAmount;

        public string receiptNumber;

        public string schemaGroup;

        [XmlIgnore]
        override public string KeyID
        {
            get { return this.promotionAppliedId.ToString(); }
        }

        public override bool CopyTo(promotion_applied_tbl obj, RmsEntities pEntity, bool isNew = true)
        {
            obj.transaction_number = this.transactionNumber;
            obj.promotion_code = this.promotionCode;
            obj.customer_code = this.customerCode;

            // An invalid appliedDate leaves applied_date unchanged, while every other field is
            // still overwritten.
            DateTime? dtTmp = convertDate(this.appliedDate);
            if (isValidDate(dtTmp))
            {
                obj.applied_date = dtTmp.Value;
            }

            obj.counter_code = this.counterCode;

            obj.discount_amount = this.discountAmount;
            obj.receipt_number = this.receiptNumber;
            obj.delete_flag = this.deleteFlag;
            // The update stamp is LastUpdateDate from the base class, not a value from the
            // package.
            obj.update_date = LastUpdateDate;
            obj.schema_group = this.schemaGroup;

            return true;
        }

        public override IQueryable<promotion_applied_tbl> GetQuery(DbSet<promotion_applied_tbl> tables, RmsEntities pEntity)
        {
            // Matching is by transaction number and promotion code, so each promotion on one
            // transaction has its own row.
            return tables.Where(tbl => tbl.transaction_number == this.transactionNumber
                                    && tbl.promotion_code == this.promotionCode);
        }


        public PromotionAppliedTbl()
        {
        }
    }
}
