/*
 * Maps one downloaded payment and its detail lines onto a payment_tbl entity. CopyTo writes the
 * header and GetQuery finds the stored payment by payment number. The details list is read
 * separately by SaleUpdate.OnUpdatePaymentRecord, which replaces the stored detail rows.
 */
using System;
using System.Collections;
using System.Linq;
using System.Xml.Serialization;
using System.Data.Entity;

namespace BriviRen.Synchronizer.Serialization.Tables
{
    [Serializable]
    public class PaymentTbl : EntityTableMapBase<DBEntity.payment_tbl>
    {
        public long paymentId;
        public string paymentNumber;
        public string paymentDate;
        public string paymentForCode;
        public decimal amount;
        public string customerCode;
        public string storeCode;
        public string note;
        public string terminalCode;
        public string cashierCode;
        public string receiptNumber;

        [XmlIgnore]
        public override string KeyID
        {
            get { return paymentId.ToString(); }
        }

        /// <summary>
        /// Unlike CategoryTbl, the id is never copied, whatever isNew says.
        /// </summary>
        public override bool CopyTo(DBEntity.payment_tbl obj, DBEntity.RmsEntities pEntity, bool isNew = true)
        {
            obj.payment_number = this.paymentNumber;
            // An absent or unparsable date leaves payment_date as it was, and the parse failure is
            // only logged.
            DateTime? dtPaymentDate = convertDate(paymentDate);
            if (dtPaymentDate.HasValue)
            {
                obj.payment_date = dtPaymentDate.Value;
            }
            obj.payment_for_code = this.paymentForCode;
            obj.amount = this.amount;
            obj.receipt_number = this.receiptNumber;
            // Customer, cashier, store and note keep their stored values when null. Receipt number
            // and terminal code are overwritten every time, even with null.
            if (customerCode != null)
            {
                obj.customer_code = this.customerCode;
            }
            if (cashierCode != null)
            {
                obj.cashier_code = this.cashierCode;
            }
            if (storeCode != null)
            {
                obj.store_code = this.storeCode;
            }
            if (note != null)
            {
                obj.note = this.note;
            }
            obj.terminal_code = this.terminalCode;

            obj.update_date = this.LastUpdateDate;
            obj.delete_flag = this.deleteFlag;
            return true;
        }

        public override IQueryable<DBEntity.payment_tbl> GetQuery(DbSet<DBEntity.payment_tbl> tables, BriviRen.DBEntity.RmsEntities pEntity)
        {
            return tables.Where(tbl => tbl.payment_number == this.paymentNumber);
        }
         
        /// <summary>
        /// Filled from the paymentDetailVOs XML element, one PaymentDetailTbl per item. The foreach
        /// in OnUpdatePaymentRecord casts every element to that type.
        /// </summary>
        [XmlArray("paymentDetailVOs"), XmlArrayItem("PaymentDetailTbl", typeof(PaymentDetailTbl))]
        public ArrayList details = new ArrayList();

    } // class

} // namespace
