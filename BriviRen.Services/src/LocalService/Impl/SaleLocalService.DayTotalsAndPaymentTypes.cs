/*
 * Answers point-of-sale summary queries against the CALDAVIO entity context. It covers today's
 * receipt counts, payment totals and sold quantities, either per cashier or for everyone, plus
 * lookups of payment types, credit card types, voucher labels and staff names. Each method opens
 * its own context in a using block, runs LINQ queries that Entity Framework turns into SQL, and
 * calls SQLConnectionManager.CloseSharedConnections after the context is disposed. "Today" is
 * matched with DbFunctions.TruncateTime on both sides, so only the calendar date counts, not the
 * time. CalculateCurrentTotalQuantity builds on GetQtyCurrentDay.
 */
using System;
using System.Data.Entity;
using System.Linq;
using System.Text;

using BriviRen.DBEntity;
using BriviRen.Framework;

namespace BriviRen.Services.LocalService.Impl
{
    public partial class SaleLocalService : ISaleLocalService
    {
        /// <summary>
        /// Merge Code và tên của BA vào
        /// </summary>
        public override string MergeBACodeName(string[] baCodes)
        {
           StringBuilder rp = new StringBuilder(String.Empty);
            using (var caldavio = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
            {
                // Builds one row per staff member whose code is in baCodes. Codes without a staff
                // row add nothing, and rows come in database order, not in the order of baCodes.
                var query_Staff = from s in caldavio.staff_tbl
                                  where baCodes.Contains(s.staff_code)
                                  select new { code = s.staff_code, firstname = s.first_name, lastname = s.last_name };
                if (query_Staff.Count() > 0)
                {
                    foreach (var item in query_Staff)
                    {
                        // Each entry ends with ", ", so for codes S1 and S2 the builder holds "S1
                        // - First Last, S2 - First Last, " before the next step.
                        rp.Append(item.code + " - " + item.firstname + " " + item.lastname + ", ");
                    }
                    // Removes the last two characters, which are the trailing separator. This runs
                    // only after at least one row was appended, so an empty builder is never
                    // indexed, and no matches give an empty string.
                    rp.Replace(", ", String.Empty, rp.Length - 2, 2);
                }
            }
            SQLConnectionManager.CloseSharedConnections();
            return rp.ToString();
        }
        /// <summary>
        /// Đếm đơn hàng trong ngày
        /// </summary>
        public override decimal CountTotalTransactionCurrentDay()
        {
            decimal count = 0;
            DateTime now = DateTime.Now;
            using (var caldavio = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
            {
                // Counts today's receipts with status 0, a total above zero and no delete flag, so
                // zero-total receipts are left out. The int count is widened to decimal.
                count =  caldavio.sale_receipt_tbl.Where(s => s.sale_receipt_status == 0 && s.total >0 && !s.delete_flag && DbFunctions.TruncateTime(s.create_date) == DbFunctions.TruncateTime(DateTime.Now)).Count();
            }
            SQLConnectionManager.CloseSharedConnections();
            return count;
        }
        /// <summary>
        /// Lấy tổng tiền trong ngày của BA 
        /// </summary>
        public override decimal GetTotalByPaymentTypeCurrentBA(int type, string BA, string note)
        {
            decimal rp = 0;
            using (var caldavio = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
            {
                // Ids of today's undeleted payments taken by cashier BA. This stays a query, so
                // the later Contains is sent to the database as a subquery rather than as a loaded
                // list.
                var query_Payment = caldavio.payment_tbl.Where(s => DbFunctions.TruncateTime(s.payment_date) == DbFunctions.TruncateTime(DateTime.Now) && s.delete_flag == false && s.cashier_code.Equals(BA)).Select(s => s.payment_id);

                if (query_Payment.Count() > 0)
                {
                    

                    var query_Detail = caldavio.payment_detail_tbl.Where(s => s.payment_type_id == type && (query_Payment).Contains(s.payment_id));
                    if (query_Detail.Count() > 0)
                    {
                        // For type 2 with a nonempty note, only details whose payment_detail text
                        // equals the note are summed. This narrows the total to one sub-kind of
                        // that payment type.
                        if (type == 2 && !note.Equals(String.Empty))
                        {
                            query_Detail = query_Detail.Where(x => x.payment_detail.Equals(note));
                        }
                        // Checked again because the note filter can remove every row. Summing a
                        // non-nullable decimal over no rows would throw, so in that case the total
                        // stays 0.
                        if (query_Detail.Count() > 0)
                        {
                            rp = query_Detail.Sum(x => x.amount);
                        }
                    }
                }
            }
            SQLConnectionManager.CloseSharedConnections();
            return rp;
        }
        /// <summary>
        /// Đếm đơn hàng trong ngày của BA
        /// </summary>
        public override decimal CountTotalTransactionCurrentBA(string note)
        {
            decimal count = 0;
            DateTime now = DateTime.Now;
            using (var caldavio = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
            {
                // The note argument is matched against cashier_code, so the result counts
                // payments, not receipts, taken by that cashier today and not deleted.
                count = caldavio.payment_tbl.Where(s =>  DbFunctions.TruncateTime(s.payment_date) == DbFunctions.TruncateTime(DateTime.Now) && s.delete_flag == false && s.cashier_code.Equals(note)).Count();
            }
            SQLConnectionManager.CloseSharedConnections();
            return count;
        }
        /// <summary>
        /// Get Payment type list
        /// </summary>
        public override payment_type_tbl[] GetPaymentTypeList()
        {
            payment_type_tbl[] rp = null;
            using (var caldavio = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
            {
                var query_PaymentType = caldavio.payment_type_tbl.Where(s => s.delete_flag == false);
                // Returns null, not an empty array, when no undeleted payment type exists, so
                // callers must handle null.
                if (query_PaymentType.Count() > 0)
                {
                    rp = query_PaymentType.ToArray();
                }
            }
            SQLConnectionManager.CloseSharedConnections();
            return rp;
        }
        /// <summary>
        /// get Credit Card type 
        /// </summary>
        public override credit_card_type_tbl[] GetCreditCardType()
        {
            credit_card_type_tbl[] rp = null;
            using (var caldavio = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
            {
                var query_CreditType = caldavio.credit_card_type_tbl.Where(s => s.delete_flag == false);
                // As with payment types, the result is null when every credit card type is deleted
                // or none exist.
                if (query_CreditType.Count() > 0)
                {
                    rp = query_CreditType.ToArray();
                }
            }
            SQLConnectionManager.CloseSharedConnections();
            return rp;
        }
        /// <summary>
        /// Get SL sản phẩm bán trong ngày của BA
        /// </summary>
        public override decimal GetQtyCurrentBA(string BA)
        {
            decimal rp = 0;
            DateTime now = DateTime.Now;
            // Limits the result to receipts of the terminal set in the configuration.
            string terminal_Code = Config.GetInstance.Terminal.ID;
            using(var caldavio = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
            {
                // Today's undeleted sale receipts with status 0 from this terminal, rung up by
                // cashier BA.
                var query_Sale = caldavio.sale_receipt_tbl.Where(s => DbFunctions.TruncateTime(s.create_date) == DbFunctions.TruncateTime(DateTime.Now) && s.terminal_code == terminal_Code && s.delete_flag == false && s.sale_receipt_status == 0 && s.cashier_code.Equals(BA)).Select(s => s.sale_receipt_id);
                if (query_Sale.Count() > 0)
                {
                    var query_Detail = caldavio.sale_receipt_detail_tbl.Where(s => query_Sale.Contains(s.sale_receipt_id)).Select(s => s.quantity);
                    if(query_Detail.Count() > 0)
                    {
                        // Sums quantity over every detail line of those receipts; for example,
                        // lines of 2 and 3 units give 5.
                        rp = query_Detail.Sum(x => x);
                    }
                }
            }  
            SQLConnectionManager.CloseSharedConnections();
            return rp;
        }
        /// <summary>
        /// Tách lấy số của Mã Voucher Tiền / Số Phút DV
        /// </summary>
        public override string GetTypeVoucherCodeString(string voucherCode)
        {
            // Starts as "{Code} - " followed by the code. When no voucher has this code, the
            // placeholder is returned unreplaced.
            StringBuilder sb = new StringBuilder("{Code} - "+voucherCode);
            using(var caldavio = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
            {
                var query = caldavio.voucher_gift_tbl.Where(vg => vg.voucher_gift_code == voucherCode) ;
                if(query.Count() > 0)
                {
                    var rp = query.FirstOrDefault();
                    // For type 2 the placeholder becomes voucher_value, so a value of 30 and code
                    // ABC give "30 - ABC". For other types it becomes the numeric voucher_type
                    // itself, such as "0 - ABC".
                    if (rp.voucher_type ==2)
                    {
                        sb.Replace("{Code}", query.FirstOrDefault().voucher_value.Value.ToString());
                    }
                    else
                    {
                        sb.Replace("{Code}", query.FirstOrDefault().voucher_type.Value.ToString());
                    }
                    switch (rp.voucher_type)
                    {
                        case 0:
                            sb.Replace("{Code}", "Tiền");
                            break;
                        case 1:
                            sb.Replace("{Code}", "Giảm %");
                            break;
                        case 2:
                            sb.Replace("{Code}", "Số Phút DV");
                            break;
                        case 3:
                            sb.Replace("{Code}", "Tiền DV");
                            break;
                    }
                }
            }
            SQLConnectionManager.CloseSharedConnections();
            return sb.ToString();
        }
        /// <summary>
        /// Lấy tổng tiền trong ngày theo loại thanh toán, của mọi BA
        /// </summary>
        public override decimal GetTotalByPaymentTypeCurrentDay(int type, string note)
        {
            decimal rp = 0;
            using (var caldavio = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
            {
                // Same rule as GetTotalByPaymentTypeCurrentBA without the cashier filter: today's
                // undeleted payments, and for credit card payments with a note, only the details
                // whose payment_detail is that card type.
                var query_Detail = from d in caldavio.payment_detail_tbl
                                   join p in caldavio.payment_tbl on d.payment_id equals p.payment_id
                                   where d.payment_type_id == type
                                      && p.delete_flag == false
                                      && DbFunctions.TruncateTime(p.payment_date) == DbFunctions.TruncateTime(DateTime.Now)
                                   select d;
                // A null or empty note leaves every detail of the type in the total.
                if (type == PaymentConstant.TYPE_CREDIT && !String.IsNullOrEmpty(note))
                {
                    query_Detail = query_Detail.Where(x => x.payment_detail.Equals(note));
                }
                // The nullable sum gives null rather than throwing when no detail matches.
                rp = query_Detail.Sum(x => (decimal?)x.amount) ?? 0;
            }
            SQLConnectionManager.CloseSharedConnections();
            return rp;
        }
        /// <summary>
        /// Get SL sản phẩm bán trong ngày của terminal
        /// </summary>
        public override decimal GetQtyCurrentDay()
        {
            decimal rp = 0;
            // Only receipts of this terminal are counted. The nullable sum turns no matching rows
            // into 0 instead of throwing.
            string terminal_Code = Config.GetInstance.Terminal.ID;
            using (var caldavio = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
            {
                // Same receipts as GetQtyCurrentBA, for every cashier of this terminal.
                rp = (from d in caldavio.sale_receipt_detail_tbl
                      join s in caldavio.sale_receipt_tbl on d.sale_receipt_id equals s.sale_receipt_id
                      where DbFunctions.TruncateTime(s.create_date) == DbFunctions.TruncateTime(DateTime.Now)
                         && s.terminal_code == terminal_Code
                         && s.delete_flag == false
                         && s.sale_receipt_status == Constants.SR_STATUS_SALE
                      select (decimal?)d.quantity).Sum() ?? 0;
            }
            SQLConnectionManager.CloseSharedConnections();
            return rp;
        }
        /// <summary>
        /// The day's sold quantity of GetQtyCurrentDay as a whole number; a fractional part is
        /// dropped.
        /// </summary>
        public override int CalculateCurrentTotalQuantity()
        {
            // The decimal-to-int cast truncates toward zero, so 12.7 becomes 12. It throws
            // OverflowException if the sum is outside the int range.
            return (int)GetQtyCurrentDay();
        }
        /// <summary>
        /// Names of the payment types used to pay the receipt, each once, joined by ", ". Empty
        /// when the receipt has no undeleted payment.
        /// </summary>
        public override string GetPaymentTypeByReceiptNo(string receiptNo)
        {
            string[] names;
            using (var caldavio = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
            {
                // Joins each undeleted payment of the receipt to its details and their type names.
                // Distinct keeps one name per type even when several details or payments use it.
                // No ordering is applied, so the name order is left to the database.
                names = (from p in caldavio.payment_tbl
                         join d in caldavio.payment_detail_tbl on p.payment_id equals d.payment_id
                         join t in caldavio.payment_type_tbl on d.payment_type_id equals t.payment_type_id
                         where p.receipt_number == receiptNo && p.delete_flag == false
                         select t.payment_type_name).Distinct().ToArray();
            }
            SQLConnectionManager.CloseSharedConnections();
            // String.Join on an empty array gives an empty string, and two types give a result
            // like "Type A, Type B".
            return String.Join(", ", names);
        }
    }
}
