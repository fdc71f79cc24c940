/*
 * Carries one sale receipt as XML-serializable data and merges it into a sale_receipt_tbl entity.
 * GetQuery finds the stored row by receipt number. CopyTo then compares each mapped field with
 * that row, writes only the fields that differ and returns whether any did. Line items travel in
 * the items list, which CopyTo leaves untouched. The update timestamp is written on every call but
 * never counts as a change by itself.
 */
namespace BriviRen.Synchronizer.SyncTables.Tables
{
    using System;
    using System.Collections;
    using System.Data;
    using System.Data.Entity;
    using System.Linq;
    using System.Linq.Expressions;
    using System.Xml.Serialization;
    using DBEntity;
    using Serialization.Tables;
    /// <summary>
    /// The public fields form the XML wire shape; KeyID is excluded from it and is derived from
    /// saleReceiptId.
    /// </summary>
    [Serializable]
    public class BillTbl : EntityTableMapBase<sale_receipt_tbl>
    {
        public long saleReceiptId;

        public String receiptNumber;

        public String storeCode;

        public String salemanCode;

        public String cashierCode;

        public String customerCode;

        public String terminalCode;

        public int saleReceiptType;

        public int saleReceiptStatus;

        public String refDocumentCode;

        public String note;

        public decimal discount;

        public decimal tax;

        public decimal totalQty;

        public decimal subTotal;

        public decimal total;
        public string approvedFrom;
        /// <summary>
        /// createDate arrives as text and is parsed by convertDate in CopyTo; a value that
        /// isValidDate rejects leaves the stored date as it is.
        /// </summary>
        public string createDate;

        /// <summary>
        /// CopyTo writes neither this flag nor saleReceiptId to the row.
        /// </summary>
        public bool dirtyFlag;

        

        public int customerType;

        public string membershipInfo;
        public string customerInfo;
        public string promotionInfo;

        [XmlIgnore]
        public override string KeyID
        {
            get => saleReceiptId.ToString();
        }

        public string extraInfo;
        public bool newCustomerFlag;

        /// <summary>
        /// Returns true when at least one compared field differed; isNew is not read, so inserts
        /// and updates take the same path. Strings compare by current culture ignoring case, so a
        /// stored "abc" against an incoming "ABC" gives 0 and the stored casing stays. Null sorts
        /// before every string, so null against "" counts as a change. Decimals use Equals, so 5.0m
        /// and 5.00m are equal and the stored scale stays.
        /// </summary>
        public override bool CopyTo(sale_receipt_tbl obj, RmsEntities pEntity, bool isNew = true)
        {
            bool ret = false;


            if (0 != String.Compare(obj.receipt_number, receiptNumber, StringComparison.CurrentCultureIgnoreCase))
            {
                ret = true;
                obj.receipt_number = receiptNumber;
            }

            if (0 != String.Compare(obj.store_code, storeCode, StringComparison.CurrentCultureIgnoreCase))
            {
                ret = true;
                obj.store_code = storeCode;
            }

            if (0 != String.Compare(obj.saleman_code, salemanCode, StringComparison.CurrentCultureIgnoreCase))
            {
                ret = true;
                obj.saleman_code = salemanCode;
            }

            if (0 != String.Compare(obj.cashier_code, cashierCode, StringComparison.CurrentCultureIgnoreCase))
            {
                ret = true;
                obj.cashier_code = cashierCode;
            }

            if (0 != String.Compare(obj.customer_code, customerCode, StringComparison.CurrentCultureIgnoreCase))
            {
                ret = true;
                obj.customer_code = customerCode;
            }

            if (0 != String.Compare(obj.terminal_code, terminalCode, StringComparison.CurrentCultureIgnoreCase))
            {
                ret = true;
                obj.terminal_code = terminalCode;
            }

            if (!saleReceiptType.Equals(obj.sale_receipt_type))
            {
                ret = true;
                obj.sale_receipt_type = saleReceiptType;
            }

            if (!saleReceiptStatus.Equals(obj.sale_receipt_status))
            {
                ret = true;
                obj.sale_receipt_status = saleReceiptStatus;
            }

            if (0 != String.Compare(obj.ref_document_code, refDocumentCode, StringComparison.CurrentCultureIgnoreCase))
            {
                ret = true;
                obj.ref_document_code = refDocumentCode;
            }

            if (0 != String.Compare(obj.note, note, StringComparison.CurrentCultureIgnoreCase))
            {
                ret = true;
                obj.note = note;
            }

            if (!discount.Equals(obj.discount))
            {
                ret = true;
                obj.discount = discount;
            }

            if (!tax.Equals(obj.tax))
            {
                ret = true;
                obj.tax = tax;
            }

            if (!totalQty.Equals(obj.total_qty))
            {
                ret = true;
                obj.total_qty = totalQty;
            }

            if (!subTotal.Equals(obj.sub_total))
            {
                ret = true;
                obj.sub_total = subTotal;
            }

            if (!total.Equals(obj.total))
            {
                ret = true;
                obj.total = total;
            }

            if (0 != String.Compare(obj.approved_from, approvedFrom, StringComparison.CurrentCultureIgnoreCase))
            {
                ret = true;
                obj.approved_from = approvedFrom;
            }

            if (!customerType.Equals(obj.customer_type))
            {
                ret = true;
                obj.customer_type = customerType;
            }

            if (0 != String.Compare(obj.membership_info, membershipInfo, StringComparison.CurrentCultureIgnoreCase))
            {
                ret = true;
                obj.membership_info = membershipInfo;
            }

            if (0 != String.Compare(obj.customer_info, customerInfo, StringComparison.CurrentCultureIgnoreCase))
            {
                ret = true;
                obj.customer_info = customerInfo;
            }

            if (0 != String.Compare(obj.promotion_info, promotionInfo, StringComparison.CurrentCultureIgnoreCase))
            {
                ret = true;
                obj.promotion_info = promotionInfo;
            }

            if (!newCustomerFlag.Equals(obj.new_customer_flag))
            {
                ret = true;
                obj.new_customer_flag = newCustomerFlag;
            }

            // deleteFlag and LastUpdateDate are inherited from the base class.
            if (!deleteFlag.Equals(obj.delete_flag))
            {
                ret = true;
                obj.delete_flag = deleteFlag;
            }

            if (0 != String.Compare(obj.extra_info, extraInfo, StringComparison.CurrentCultureIgnoreCase))
            {
                ret = true;
                obj.extra_info = extraInfo;
            }


            // A date that cannot be parsed or is invalid neither overwrites create_date nor sets
            // ret.
            DateTime? dt = convertDate(createDate);
            if (isValidDate(dt) && !obj.create_date.Equals(dt))
            {
                ret = true;
                obj.create_date = (DateTime)dt;
            }


            // This is written unconditionally and outside ret, so a receipt whose fields all match
            // still gets a new update_date while CopyTo returns false.
            obj.update_date = LastUpdateDate;


            return ret;
        }

        /// <summary>
        /// Finds the row by exact receipt_number. Whether case matters here depends on the database
        /// collation, unlike the ignore-case checks in CopyTo.
        /// </summary>
        public override IQueryable<sale_receipt_tbl> GetQuery(DbSet<sale_receipt_tbl> tables, RmsEntities pEntity)
        {
            return tables.Where(tbl => tbl.receipt_number == receiptNumber);
        }

        /// <summary>
        /// Serialized as an Items element holding BillItemTbl entries. The list starts empty, so a
        /// receipt without that element deserializes to an empty list rather than null.
        /// </summary>
        [XmlArray("Items")]
        [XmlArrayItem(typeof(BillItemTbl))]
        public ArrayList items = new ArrayList();
    }
}
