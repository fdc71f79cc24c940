/*
 * Builds a customer sell-out worksheet for each paging call from a template sheet. PagingSheet
 * fills it from row 7 down, one block per customer type: FillSellOutCustomerType hands each
 * customer to FillSellOutDetail, which writes the customer row and then calls
 * FillSellOutItemDetail for that customer's purchase lines. Each of these methods returns the next
 * free row, and that value is threaded through as the running row index. Each type block ends with
 * a total row. After filling, the sheet may lose column B, depending on the terminal's division,
 * and the body is styled as a whole.
 */
using DevExpress.Spreadsheet;
using BriviRen.Common;
using BriviRen.Common.Report;
using BriviRen.Common.Report.Template;
using BriviRen.Framework;
using BriviRen.Transformer.Report.DTO;
using BriviRen.WSProxy.WcfReportService;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace BriviRen.Report.Provider
{
    public class CustomerSellOutVALVORIAProvider : AbsProvider<CustomerSellOutDTO>
    {
        /// <summary>
        /// Row number of the first body row. The template header sits above it, and PagingSheet
        /// freezes only the top five rows.
        /// </summary>
        private static int BEGIN_BODY_ROW = 7;
        Color ITEMS_COLOR = Color.FromArgb(196, 215, 155);
        string ITEMS_HEADER_RANGE = "C{0}:R{0}";
        string CUSTOMER_INFO_HEADER_RANGE = "A{0}:P{0}";
        /// <summary>
        /// The body spans columns A to R because R is the last column written, by the item rows.
        /// PagingSheet fills in its first and last rows.
        /// </summary>
        string BODY_RANGE = "A{0}:R{1}";
        public CustomerSellOutVALVORIAProvider()
        {
            // Both constructors set the same last-column label, so the base class sees "Q"
            // whichever constructor is used.
            _LAST_COLUNM_LABLE = "Q";
        }

        public CustomerSellOutVALVORIAProvider(List<CustomerSellOutDTO> list) : base(list)
        {
            _LAST_COLUNM_LABLE = "Q";
        }

        public override IWorkbook ProvideReport(ReportDTO report, List<AbsConditionTemplate> list, requestCommand command, string counterSender, out string code, out string error, bool isTest = false, IWorkbook workbook = null, List<AbsFilterTemplate> listFilter = null)
        {
            // The command argument is ignored; RS012_SELLOUT_CUSTOMER is always passed to the base
            // class.
            return base.ProvideReport(report, list, requestCommand.RS012_SELLOUT_CUSTOMER, counterSender, out code, out error, isTest, workbook, listFilter);
        }
        public override bool PagingSheet(IWorkbook workbook, CustomerSellOutDTO reportDTO, string sheetName)
        {
            var sellInSheet = workbook.Worksheets[0];
            var pagingSheet = workbook.Worksheets.Add(sheetName);
            // The new sheet is built from the first worksheet, which acts as the template for the
            // header rows.
            ReportUtils.CopyFrom(pagingSheet, sellInSheet, GetEndColLabel(), -1);
            // Cell A4 of the template holds a format string: {0} receives the from date, {1} the
            // to date, both as dd/MM/yyyy, and {2} the counter.
            pagingSheet.Cells["A4"].SetValue(string.Format(pagingSheet.Cells["A4"].Value.ToString(), reportDTO.FromDate.ToString("dd/MM/yyyy"), reportDTO.ToDate.ToString("dd/MM/yyyy"), reportDTO.Counter));

            // All cell writes and formatting for the sheet happen between this call and the
            // EndUpdate call at the end of the method.
            pagingSheet.Cells.BeginUpdate();
            var datas = reportDTO.CustomerSellOuts;
            var index = BEGIN_BODY_ROW;
            if (datas != null && datas.Any())
            {
                foreach (var item in datas)
                {
                    // A customer-type group with no details is skipped entirely, so it gets no
                    // total row.
                    if (item.Details != null && item.Details.Any())
                    {
                        index = FillSellOutCustomerType(pagingSheet, index, item);
                    }
                }
            }

            // Every fill method returns the row after its last write, so subtracting one gives the
            // last body row.
            var endIndex = index - 1;
            // For this division, column B (the created-at values) is removed after filling, which
            // shifts every column from C onward one place left.
            if (Config.GetInstance.Terminal.Division.Equals(Constant.VALVORIA_STORE))
            {
                pagingSheet.Columns["B"].Delete();
            }
            pagingSheet.FreezeRows(5);
            var range = pagingSheet[string.Format(BODY_RANGE, BEGIN_BODY_ROW, endIndex)];
            range.Font.Size = 10;
            range.Borders.SetAllBorders(Color.Black, BorderLineStyle.Thin);
            range.AutoFitColumns();
            pagingSheet.Cells.EndUpdate();
            return true;
        }

        /// <summary>
        /// Writes the customers of one type, then a total row directly below them. Returns the row
        /// after the total. For example, with beginIndex 7, customers at rows 7 and 11 and their
        /// item rows in between, the total lands at row 14 and the method returns 15.
        /// </summary>
        private int FillSellOutCustomerType(Worksheet mainSheet, int index, CustomerSellOutCTypeDTO datas)
        {
            List<int> indexs = new List<int>();
            var beginIndex = index;
            index = FillSellOutDetail(mainSheet, index, datas.Details, indexs);
            var typeLocation = string.Format("A{0}", index);
            // Columns A to N of the total row are merged under a label such as "RETAIL - TOTAL",
            // using the upper-cased type.
            mainSheet.Cells[typeLocation].SetValue(string.Format("{0} - TOTAL", datas.CusType.ToUpper()));

            var range = mainSheet.Range[string.Format("A{0}:N{0}", index)];
            range.Merge();

            var receiveCell = mainSheet.Cells["O" + index];
            // Only rows with a non-blank column A are summed. Item rows never write column A, so
            // only customer rows count. In the example, =SUMIF(A7:A13,"<>",O7:O13) adds O7 and
            // O11. A customer row with an empty A cell would be left out of the total.
            receiveCell.Formula = string.Format("=SUMIF(A{0}:A{1},\"<>\",O{0}:O{1})", beginIndex, index - 1);

            var discountCell = mainSheet.Cells["P" + index];
            discountCell.Formula = string.Format("=SUMIF(A{0}:A{1},\"<>\",P{0}:P{1})", beginIndex, index - 1);
            // Column P holds amounts and gets the VND format. Column O holds purchase quantities
            // and is left unformatted.
            discountCell.NumberFormat = "#,##0 \"VND\"";

            range = mainSheet.Range[string.Format(CUSTOMER_INFO_HEADER_RANGE, index)];
            range.Font.Bold = true;
            range.FillColor = Color.LightBlue;
            index = index + 1;

            return index;
        }

        /// <summary>
        /// Writes one bold, colored header row across C to R, then one row per purchase line.
        /// Returns the row after the last line. If datas is null, only the header row is written.
        /// </summary>
        private int FillSellOutItemDetail(Worksheet mainSheet, int index, List<CustomerSellOutDetailItemDTO> datas, string createdAt)
        {
            var range = mainSheet[string.Format(ITEMS_HEADER_RANGE, index)];
            range.Font.Bold = true;
            range.Fill.BackgroundColor = ITEMS_COLOR;
            mainSheet.Cells["B" + index].SetValue(createdAt);
            mainSheet.Cells["C" + index].SetValue("NGÀY MUA HÀNG");
            mainSheet.Cells["D" + index].SetValue("SỐ HÓA ĐƠN");
            mainSheet.Cells["E" + index].SetValue("MÃ NHÂN VIÊN");
            mainSheet.Cells["F" + index].SetValue("TÊN NHÂN VIÊN");
            mainSheet.Cells["G" + index].SetValue("CỬA HÀNG");
            mainSheet.Cells["H" + index].SetValue("NGÀNH HÀNG");
            mainSheet.Cells["I" + index].SetValue("NHÓM HÀNG");
            mainSheet.Cells["J" + index].SetValue("LOẠI HÀNG");
            mainSheet.Cells["K" + index].SetValue("MÃ VẠCH");
            mainSheet.Cells["L" + index].SetValue("MÃ HÀNG");
            mainSheet.Cells["M" + index].SetValue("TÊN HÀNG");
            mainSheet.Cells["N" + index].SetValue("SỐ LƯỢNG");
            mainSheet.Cells["O" + index].SetValue("ĐƠN GIÁ");
            mainSheet.Cells["P" + index].SetValue("THÀNH TIỀN");
            mainSheet.Cells["Q" + index].SetValue("TIỀN CHIẾT KHẤU");
            mainSheet.Cells["R" + index].SetValue("THỰC THU");
            index = index + 1;

            if (datas != null)
            {
                foreach (var item in datas)
                {
                    // Column B repeats the customer's created-at value on every line. Column A
                    // stays empty so the type total's SUMIF skips these rows.
                    mainSheet.Cells["B" + index].SetValue(createdAt);
                    mainSheet.Cells["C" + index].SetValue(item.ReceiptDate.ToString("dd/MM/yyyy"));
                    mainSheet.Cells["D" + index].SetValue(item.ReceiptNumber);
                    mainSheet.Cells["E" + index].SetValue(item.CashierName);
                    mainSheet.Cells["F" + index].SetValue(item.CashierNickname);
                    mainSheet.Cells["G" + index].SetValue(item.CashierCounter);
                    mainSheet.Cells["H" + index].SetValue(item.Axis);
                    mainSheet.Cells["I" + index].SetValue(item.Category);
                    mainSheet.Cells["J" + index].SetValue(item.Material);
                    mainSheet.Cells["K" + index].SetValue(item.UPC);
                    mainSheet.Cells["L" + index].SetValue(item.SKU);
                    mainSheet.Cells["M" + index].SetValue(item.ItemNameEn);
                    // The quantity is written as a long so it shows as a whole number.
                    mainSheet.Cells["N" + index].SetValue((long)item.Quantity);
                    mainSheet.Cells["O" + index].SetValue(item.OrgPriceVnd);
                    mainSheet.Cells["O" + index].NumberFormat = "#,##0 \"VND\"";
                    // The line amount is computed here, not by a formula. For example, Quantity 3
                    // × OrgPriceVnd 150000 gives 450000.
                    mainSheet.Cells["P" + index].SetValue(item.Quantity * item.OrgPriceVnd);
                    mainSheet.Cells["P" + index].NumberFormat = "#,##0 \"VND\"";
                    mainSheet.Cells["Q" + index].SetValue(item.DiscountAmount);
                    mainSheet.Cells["Q" + index].NumberFormat = "#,##0 \"VND\"";
                    mainSheet.Cells["R" + index].SetValue(item.ActualTotal);
                    mainSheet.Cells["R" + index].NumberFormat = "#,##0 \"VND\"";
                    index = index + 1;
                }
            }
            return index;
        }

        /// <summary>
        /// Writes one bold customer row per entry in columns A to P, with that customer's purchase
        /// lines right below it. Returns the next free row, which becomes the next customer's row
        /// or the type's total row.
        /// </summary>
        private int FillSellOutDetail(Worksheet mainSheet, int index, List<CustomerSellOutDetailDTO> datas, List<int> rows)
        {
            if (datas != null)
            {
                foreach (var item in datas)
                {
                    // Collects each customer row number into the caller's list.
                    rows.Add(index);
                    var range = mainSheet[string.Format(CUSTOMER_INFO_HEADER_RANGE, index)];
                    range.Font.Bold = true;
                    mainSheet.Cells["A" + index].SetValue(item.CustomerCode);
                    mainSheet.Cells["B" + index].SetValue(item.CreatedAt);
                    mainSheet.Cells["C" + index].SetValue(item.PurchasingNo);
                    mainSheet.Cells["D" + index].SetValue(item.CustomerName);
                    mainSheet.Cells["E" + index].SetValue(item.Address);
                    mainSheet.Cells["F" + index].SetValue(item.Street);
                    mainSheet.Cells["G" + index].SetValue(item.Ward);
                    mainSheet.Cells["H" + index].SetValue(item.District);
                    mainSheet.Cells["I" + index].SetValue(item.Province);
                    mainSheet.Cells["J" + index].SetValue(item.Region);
                    mainSheet.Cells["K" + index].SetValue(item.Tel1);
                    mainSheet.Cells["L" + index].SetValue(item.Tel2);
                    // Birthday and JoinDate are optional; when null, cells M and N stay blank.
                    if (item.Birthday != null)
                    {
                        mainSheet.Cells["M" + index].SetValue((object)item.Birthday);
                    }
                    if (item.JoinDate != null)
                    {
                        mainSheet.Cells["N" + index].SetValue(((DateTime)item.JoinDate).ToString("dd/MM/yyyy"));
                    }
                    mainSheet.Cells["O" + index].SetValue((long)item.PurchasingQty);
                    mainSheet.Cells["P" + index].SetValue(item.PurchasingAmount);
                    mainSheet.Cells["P" + index].NumberFormat = "#,##0 \"VND\"";
                    // Item rows start one row below the customer row.
                    index = FillSellOutItemDetail(mainSheet, index + 1, item.details, item.CreatedAt);
                }
            }
            return index;
        }
    }
}
