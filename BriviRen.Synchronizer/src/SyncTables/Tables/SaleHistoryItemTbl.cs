/*
 * Maps one sale-history line item onto its entity row; CopyTo overwrites each mapped column on
 * every call and always reports a change.
 */
namespace BriviRen.Synchronizer.SyncTables.Tables
{
    using System;
    using System.Data;
    using System.Data.Entity;
    using System.Linq;
    using System.Xml.Serialization;
    using DBEntity;
    using Serialization.Tables;

    [Serializable]
    public class SaleHistoryItemTbl : EntityTableMapBase<sale_history_item_tbl>
    {
        public long saleHistoryItemId;

        public String sku;

        public String baCode;

        public String description;

        public decimal qty;

        public decimal price;

        public decimal amount;

        public String note;

        [XmlIgnore]
        public override string KeyID
        {
            get => saleHistoryItemId.ToString();
        }

        /// <summary>
        /// Neither delete_flag nor update_date is written here, unlike SaleHistoryTbl, whose items
        /// list carries these entries.
        /// </summary>
        public override bool CopyTo(sale_history_item_tbl obj, RmsEntities pEntity, bool isNew = true)
        {
            obj.sku = sku;
            obj.ba_code = baCode;
            obj.description = description;
            obj.qty = qty;
            obj.price = price;
            obj.amount = amount;
            obj.note = note;
            return true;
        }

        /// <summary>
        /// Applies no filter, so the query yields every row of the table rather than one matching
        /// this item.
        /// </summary>
        public override IQueryable<sale_history_item_tbl> GetQuery(DbSet<sale_history_item_tbl> tables, RmsEntities pEntity)
        {
            return tables.Select(tbl => tbl);
        }
    }
}
