#region

using System;
using System.Collections.Generic;
using System.Linq;
using BriviRen.DBEntity;
using BriviRen.Framework;
using BriviRen.Transformer.Report.DTO;
using DevExpress.Spreadsheet;
using Microsoft.Practices.EnterpriseLibrary.Logging;

#endregion

namespace MivoLix.Views.Sale
{
    public partial class ClosingDlgModel
    {
        /// <summary>
        /// Produces the closing report when constructed: the receipt lines this terminal sold on
        /// the given day between the two times ("hour:minute", e.g. "9:5"), held and deleted
        /// receipts left out, are written into a new workbook under a header row by FillData and
        /// saved to the file name. Nothing is saved when the period has no lines; failures are
        /// logged with the user and the log-in time the closing belongs to (the closing time
        /// itself is recorded by the dialog on that log-in's row).
        /// </summary>
        private class ClosingReportService
        {
            private static readonly string[] s_Headers = { "Date", "Receipt No", "Material", "Description VN", "Description EN",
                                                           "Qty", "Price", "Sold Price", "Amount", "Customer", "Phone",
                                                           "Promotion", "Created By", "Staff", "Note" };

            public ClosingReportService(string p_strFileName, DateTime p_Date, string p_strFromTime, string p_strToTime,
                                        string p_strUserName, DateTime p_LoginDateTime, string p_strStoreCode, string p_strTerminalCode)
            {
                try
                {
                    DateTime from = p_Date.Date.Add(ParseTime(p_strFromTime));
                    DateTime to = p_Date.Date.Add(ParseTime(p_strToTime));
                    using (RmsEntities entity = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
                    {
                        List<ClosingReportDTO> list = LoadLines(entity, from, to, p_strStoreCode, p_strTerminalCode);

                        Workbook workbook = new Workbook();
                        Worksheet sheet = workbook.Worksheets[0];
                        for (int i = 0; i < s_Headers.Length; i++)
                        {
                            sheet.Cells[((char)('A' + i)).ToString() + "1"].Value = s_Headers[i];
                        }
                        FillData(workbook, list, entity, p_strFileName);
                    }
                }
                catch (Exception ex)
                {
                    Logger.Write(string.Format("An Exception in ClosingReportService for [{0}] logged in at [{1}] {2}\n{3}", p_strUserName, p_LoginDateTime, ex.Message, ex.StackTrace), "General");
                }
                SQLConnectionManager.CloseSharedConnections();
            }

            /// <summary>
            /// "9:5" gives 9 h 5 min; a missing or unreadable part counts as 0.
            /// </summary>
            private static TimeSpan ParseTime(string p_strTime)
            {
                string[] parts = (p_strTime ?? string.Empty).Split(':');
                int hour = 0, minute = 0;
                if (parts.Length > 0) int.TryParse(parts[0], out hour);
                if (parts.Length > 1) int.TryParse(parts[1], out minute);
                return new TimeSpan(hour, minute, 0);
            }

            private static List<ClosingReportDTO> LoadLines(RmsEntities entity, DateTime p_From, DateTime p_To, string p_strStoreCode, string p_strTerminalCode)
            {
                var lines = from r in entity.sale_receipt_tbl
                            join d in entity.sale_receipt_detail_tbl on r.sale_receipt_id equals d.sale_receipt_id
                            join it in entity.item_tbl on d.sku equals it.sku into items
                            from item in items.DefaultIfEmpty()
                            where r.create_date >= p_From && r.create_date <= p_To
                                  && r.store_code == p_strStoreCode && r.terminal_code == p_strTerminalCode
                                  && r.delete_flag == false && r.sale_receipt_status != Constants.SR_STATUS_HOLD
                            select new { r, d, item_name_vn = item == null ? null : item.item_name_vn };

                return lines.ToList().Select(x => new ClosingReportDTO
                {
                    Date = x.r.create_date,
                    ReceiptNo = x.r.receipt_number,
                    Material = x.d.sku,
                    Description_VN = x.item_name_vn ?? x.d.description,
                    Description_EN = x.d.description,
                    Qty = x.d.quantity,
                    Price = x.d.org_price_vnd ?? x.d.sale_price_vnd,
                    SoldPrice = x.d.change_price_vnd ?? x.d.sale_price_vnd,
                    Discount = x.d.discount,
                    DiscountType = x.d.discount_type,
                    CustomerCode = x.r.customer_code,
                    CustomerInfo = x.r.customer_info,
                    PromotionApplied = x.r.promotion_info,
                    CreateBy = x.r.cashier_code,
                    Note = x.d.note,
                    ID = x.d.sale_receipt_detail_id
                }).ToList();
            }
        }

        /// <summary>
        /// Writes the subtotal row of one receipt: its number in A and the receipt's total from
        /// sale_receipt_tbl in B (0 when the receipt is not found), the cell the grand total sums.
        /// </summary>
        private static void PagingTotal(Worksheet sheet, int row, RmsEntities entity, ClosingReportDetailDTO first)
        {
            string receiptNo = first.Detail.ReceiptNo;
            decimal total = entity.sale_receipt_tbl.Where(r => r.receipt_number == receiptNo).Select(r => r.total).FirstOrDefault();
            sheet.Cells["A" + row.ToString()].Value = receiptNo;
            sheet.Cells["B" + row.ToString()].Value = total;
            sheet.Cells["B" + row.ToString()].NumberFormat = "#,##0 \"VND\"";
        }
    }
}
