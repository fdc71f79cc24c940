/*
 * Carries one sale-receipt line as public fields that XmlSerializer can read and write, and maps
 * it onto a sale_receipt_detail_tbl entity. CopyTo pushes the field values into an entity the
 * caller supplies. GetQuery gives the query used against that entity set. Prices, costs and
 * changed prices each come in a VND and a USD pair, and each pair is copied column for column.
 */
using BriviRen.Synchronizer.Serialization.Tables;
using System;
using System.Linq;
using System.Data.Entity;
using System.Xml.Serialization;
using BriviRen.DBEntity;

namespace BriviRen.Synchronizer.SyncTables.Tables
{
   [Serializable]
    public class BillItemTbl : EntityTableMapBase<sale_receipt_detail_tbl>
    {
		public long saleReceiptDetailId;
		public long saleReceiptId;
		public int saleReceiptDetailType;
		public string sku;
		public string description;
		public decimal quantity;
		public decimal discount;
		public int discountType;
		public decimal tax;
		public decimal subTotal;
		public decimal salePriceVnd;
		public decimal salePriceUsd;
		public decimal costUsd;
		public decimal costVnd;
		public decimal orgPriceVnd;
		public decimal orgPriceUsd;
		public decimal changePriceUsd;
		public decimal changePriceVnd;
		public decimal realAmount;
		public decimal totalPercentDiscount;
		public bool allowPrintDiscFlag;
		public string promotionCode;
		public string promotionName;
		public string note;
		public string storeCode;
		/// <summary>
		/// Copied into the entity's ba_code column, not into a column named after staff.
		/// </summary>
		public string staffCode;
        public string extraInfo;
        /// <summary>
        /// Computed from saleReceiptDetailId, so XmlIgnore keeps it out of the serialized form; for
        /// example, id 1024 gives "1024".
        /// </summary>
        [XmlIgnore]
		public override string KeyID
		{
			get { return saleReceiptDetailId.ToString(); }
		}

        #region Copy column from non-entity object
        /// <summary>
        /// Assigns every mapped column the same way whatever isNew says, including the parent link
        /// sale_receipt_id, and always returns true. It writes neither update_date nor delete_flag.
        /// </summary>
        public override bool CopyTo(sale_receipt_detail_tbl obj, RmsEntities pEntity, bool isNew = true)
        {
            obj.sale_receipt_id = this.saleReceiptId;
            obj.sale_receipt_detail_type = this.saleReceiptDetailType;
            obj.sku = this.sku;
            obj.description = this.description;
            obj.quantity = this.quantity;
            obj.discount = this.discount;
            obj.discount_type = this.discountType;
            obj.tax = this.tax;
            obj.sub_total = this.subTotal;
            obj.sale_price_vnd = this.salePriceVnd;
            obj.sale_price_usd = this.salePriceUsd;
            obj.cost_usd = this.costUsd;
            obj.cost_vnd = this.costVnd;
            obj.org_price_vnd = this.orgPriceVnd;
            obj.org_price_usd = this.orgPriceUsd;
            obj.change_price_usd = this.changePriceUsd;
            obj.change_price_vnd = this.changePriceVnd;
            obj.total_percent_discount = this.totalPercentDiscount;
            obj.allow_print_disc_flag = this.allowPrintDiscFlag;
            obj.promotion_code = this.promotionCode;
            obj.promotion_name = this.promotionName;
            obj.note = this.note;
            obj.store_code = this.storeCode;
            // realAmount is copied as it arrives; nothing here recomputes it from quantity, price
            // or discount.
            obj.real_amount = this.realAmount;
            obj.ba_code = this.staffCode;
            obj.extra_info = this.extraInfo;
            return true;
        }
        #endregion

        /// <summary>
        /// Applies no filter, so the query covers every row in the set.
        /// </summary>
        public override IQueryable<sale_receipt_detail_tbl> GetQuery(DbSet<sale_receipt_detail_tbl> tables, RmsEntities pEntity)
        {
            return tables.Select(tbl => tbl);
        }
	}
}
