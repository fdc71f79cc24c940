/*
 * Maps one earning-point history record from the sync package onto earning_point_history_tbl,
 * matching stored rows by transaction number. CopyTo compares each field with the stored row and
 * writes only those that differ. It returns whether any field was written, so a caller can tell a
 * real change from a no-op.
 */
using System;
using System.Data.Entity;
using System.Linq;
using System.Xml.Serialization;
using BriviRen.DBEntity;

namespace BriviRen.Synchronizer.Serialization.Tables
{
    [Serializable]
    public class EarningPointHistoryTbl : EntityTableMapBase<earning_point_history_tbl>
    {
        /// <summary>
        /// Used only for KeyID and never written to the row.
        /// </summary>
        public long earningPointHistoryId;

        public string transactionNumber;

        public string customerCode;

        /// <summary>
        /// Kept as text and turned into a date in CopyTo; if the conversion does not give a valid
        /// date, the stored date stays as it was.
        /// </summary>
        public string createdDate;

        public string storeCode;

        public string itemGroupCode;

        public byte earningType;

        public decimal value;

        public string refDocNumber;

        public long membershipHistoryId;

        public string levelCode;

        public string expiredDate;

        public decimal availablePoints;

        [XmlIgnore]
        override public string KeyID
        {
            get { return this.earningPointHistoryId.ToString(); }
        }

        public override bool CopyTo(earning_point_history_tbl obj, RmsEntities pEntity, bool isNew = true)
        {
            // Set to true as soon as any field is written.
            bool bResult = false;


            // String comparisons ignore case under the current culture, so "abc" against a stored
            // "ABC" counts as equal and the stored casing stays; null against a non-null string
            // counts as a difference.
            if (String.Compare(obj.transaction_number, this.transactionNumber, StringComparison.CurrentCultureIgnoreCase) != 0)
            {
                bResult = true;
                obj.transaction_number = this.transactionNumber;
            }
            // A null stored value, or one that differs from this.value, is overwritten.
            if ((!obj.value.HasValue) || (obj.value.HasValue && !obj.value.Equals(this.value) || !this.value.Equals(obj.value)))
            {
                bResult = true;
                obj.value = this.value;
            }
            // The same rule as for value: a null or differing stored value is replaced.
            if (!obj.available_points.HasValue || (obj.available_points.HasValue && !obj.available_points.Equals(this.availablePoints)))
            {
                bResult = true;
                obj.available_points = this.availablePoints;
            }

            if (String.Compare(obj.customer_code, this.customerCode, StringComparison.CurrentCultureIgnoreCase) != 0)
            {
                bResult = true;
                obj.customer_code = this.customerCode;
            }

            if (String.Compare(obj.store_code, this.storeCode, StringComparison.CurrentCultureIgnoreCase) != 0)
            {
                bResult = true;
                obj.store_code = this.storeCode;
            }

            if (!(this.earningType.Equals(obj.earning_type)))
            {
                bResult = true;
                obj.earning_type = this.earningType;
            }

            if (String.Compare(obj.ref_doc_number, this.refDocNumber, StringComparison.CurrentCultureIgnoreCase) != 0)
            {
                bResult = true;
                obj.ref_doc_number = this.refDocNumber;
            }

            if (String.Compare(obj.level_code, this.levelCode, StringComparison.CurrentCultureIgnoreCase) != 0)
            {
                bResult = true;
                obj.level_code = this.levelCode;
            }

            // A change to the delete flag alone is enough to make CopyTo return true.
            if (!obj.delete_flag.Equals(this.deleteFlag))
            {
                bResult = true;
                obj.delete_flag = this.deleteFlag;
            }


            // An invalid or unparsable createdDate leaves created_date untouched and does not set
            // bResult.
            DateTime? dtTmp = convertDate(this.createdDate);
            if (isValidDate(dtTmp))
            {
                if (!dtTmp.Equals(obj.created_date))
                {
                    bResult = true;
                    obj.created_date = dtTmp.Value;
                }
            }

            dtTmp = convertDate(this.expiredDate);
            if (isValidDate(dtTmp))
            {
                if (!dtTmp.Equals(obj.expired_date))
                {
                    bResult = true;
                    obj.expired_date = dtTmp.Value;
                }
            }


            // update_date is written on every call but does not affect bResult, so a row with no
            // real differences still gets a new update_date while CopyTo returns false.
            obj.update_date = LastUpdateDate;

            return bResult;
        }

        public override IQueryable<earning_point_history_tbl> GetQuery(DbSet<earning_point_history_tbl> tables, RmsEntities pEntity)
        {
            // Matching is only by transaction number, so two history records in the package that
            // share one transaction number target the same row.
            return tables.Where(tbl => tbl.transaction_number == this.transactionNumber);
        }

        public EarningPointHistoryTbl()
        {
        }
    }
}
