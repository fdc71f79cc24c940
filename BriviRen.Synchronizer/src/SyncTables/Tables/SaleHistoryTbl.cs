/*
 * Carries one sale-history header with its line items and maps the header onto a sale_history_tbl
 * row. GetQuery finds the row by history number, and CopyTo overwrites its columns and always
 * returns true. CopyTo does not write the nested items.
 */
namespace BriviRen.Synchronizer.SyncTables.Tables
{
    using System;
    using System.Collections;
    using System.Data;
    using System.Data.Entity;
    using System.Linq;
    using System.Xml.Serialization;
    using DBEntity;
    using Serialization.Tables;
    [Serializable]
    public class SaleHistoryTbl : EntityTableMapBase<sale_history_tbl>
    {
        public long saleHistoryId;

        public String saleHistoryNumber;

        public String receiptNumber;

        public String customerCode;

        public String customerName;

        public String counterCode;

        public decimal totalQty;

        public decimal totalAmount;

        /// <summary>
        /// This text date is parsed in CopyTo; when isValidDate rejects it, created_date keeps its
        /// stored value.
        /// </summary>
        public string createdDate;

        [XmlIgnore]
        public override string KeyID
        {
            get => saleHistoryId.ToString();
        }

        /// <summary>
        /// saleHistoryId is not copied; update_date and delete_flag come from the inherited
        /// LastUpdateDate and deleteFlag.
        /// </summary>
        public override bool CopyTo(sale_history_tbl obj, RmsEntities pEntity, bool isNew = true)
        {
            obj.sale_history_number = saleHistoryNumber;
            obj.receipt_number = receiptNumber;
            obj.customer_code = customerCode;
            obj.customer_name = customerName;
            obj.counter_code = counterCode;
            obj.total_qty = totalQty;
            obj.total_amount = totalAmount;

            DateTime? dt = convertDate(createdDate);
            if (isValidDate(dt))
            {
                obj.created_date = (DateTime)dt;
            }

            obj.update_date = LastUpdateDate;
            obj.delete_flag = deleteFlag;
            return true;
        }

        public override IQueryable<sale_history_tbl> GetQuery(DbSet<sale_history_tbl> tables, RmsEntities pEntity)
        {
            return tables.Where(tbl => tbl.sale_history_number == saleHistoryNumber);
        }

        /// <summary>
        /// Serialized as SaleHistoryItems with SaleHistoryItemTbl entries, and left as an empty
        /// list when that element is absent.
        /// </summary>
        [XmlArray("SaleHistoryItems")]
        [XmlArrayItem(typeof(SaleHistoryItemTbl))]
        public ArrayList items = new ArrayList();
    }
}
