/*
 * Builds a monthly CRM sales workbook with DevExpress Spreadsheet, in one of two variants chosen
 * from the report code. ProvideReport sets the variant, CheckConditionError checks the MTD and
 * point-value inputs, and PagingSheet lays out the worksheet. PagingSheet copies the first
 * worksheet into a new named sheet and writes one four-column block per point range, plus a TOTAL
 * BILLS block. It then walks regions, counters and months, writing raw values on month rows and
 * Excel formulas on every total and percentage row. Formula text comes from column-letter
 * templates with a {0} row placeholder and from StringBuilders that gather row references across
 * counters and regions. The reportID and colService fields carry state from ProvideReport and the
 * header pass to the end of PagingSheet, where the pharmacy variant relabels totals and removes
 * the service columns.
 */
using DevExpress.Spreadsheet;
using BriviRen.Common.Report;
using BriviRen.Transformer.Report.DTO;
using BriviRen.Transformer.Report.DTO.CRMSale;
using BriviRen.Transformer.Report.SCO;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace BriviRen.Report.Provider
{
    public class CRMBySalesProvider : AbsProvider<CRMBySalesReportDTO>
    {
        private const int BEGIN_ROW = 6;
        private const int BEGIN_COLUMN_IDX = 2;
        /// <summary>
        /// Selects the variant: 28 for sales by month, 41 for pharmacy calls. ProvideReport sets
        /// it, and PagingSheet reads it to pick the ALL COUNTERS or ALL PHARMACIES label and to
        /// decide whether service columns are dropped. It is per-instance state, so it must be set
        /// on the same instance before PagingSheet runs.
        /// </summary>
        int reportID = 28;
        /// <summary>
        /// Zero-based indexes of the UNIT DOING SERVICE columns, largest first. Each index is
        /// inserted at position 0 while columns are laid out left to right, which gives that order.
        /// Deleting in this order keeps the indexes still waiting to be deleted pointing at the
        /// same columns.
        /// </summary>
        List<int> colService = new List<int>();
        /// <summary>
        /// Hàm xử lý sinh báo cáo
        /// </summary>
        public override IWorkbook ProvideReport(ReportDTO report, List<Common.Report.Template.AbsConditionTemplate> list,
            WSProxy.WcfReportService.requestCommand command, string counterSender, out string code,
            out string error, bool isTest = false, IWorkbook workbook = null,
            List<Common.Report.Template.AbsFilterTemplate> listFilter = null)
        {
            // The variant is chosen by comparing the report code with the enum name of
            // CRMSalesByMonth, not from the command argument. Any other code, including null,
            // falls through to the pharmacy variant.
            if (WSProxy.WcfReportService.requestCommand.CRMSalesByMonth.ToString().Equals(report.ReportCode))
            {
                reportID = 28;
                // Both branches pass the caller's remaining arguments through unchanged and differ
                // only in reportID and the command.
                return base.ProvideReport(report, list, WSProxy.WcfReportService.requestCommand.CRMSalesByMonth, counterSender, out code, out error, isTest, workbook, listFilter);
            }
            reportID = 41;
            return base.ProvideReport(report, list, WSProxy.WcfReportService.requestCommand.CRMCallPharmacyByMonth, counterSender, out code, out error, isTest, workbook, listFilter);

        }

        /// <summary>
        /// Hàm kiểm tra điều kiện nhập
        /// </summary>
        public override string CheckConditionError(AbsSCO sco, ref string code)
        {
            // Collects the names of the missing inputs, so a null mtd and an empty range list give
            // "MTD, Point Value". An empty result means the inputs passed, and code stays
            // untouched in that case.
            var error = string.Empty;
            // MTD fails when it is absent, has a year of 0 or less, or lists no months.
            if (sco.mtd == null || sco.mtd.year <= 0 || sco.mtd.Month == null || !sco.mtd.Month.Any())
            {
                error = "MTD";
            }

            if (sco.PointValueRanges == null
                || sco.PointValueRanges.Count() == 0)
            {
                // Adds the ", " separator only when MTD has already failed, so a lone range
                // failure reads just "Point Value".
                error = (string.IsNullOrEmpty(error) ? "" : error + ", ") + "Point Value";
            }

            // Missing inputs are reported before any range is inspected, which also keeps the loop
            // below from enumerating a null range list.
            if (!string.IsNullOrWhiteSpace(error))
            {
                return error;
            }

            // Any entry equal to "e" replaces the message with the From/To ordering error and sets
            // code to "{0}". Repeated hits set the same values, and when none match the empty
            // string is returned.
            foreach (var item in sco.PointValueRanges)
            {
                if(item.Equals("e"))
                {
                    error = "Point Value : To Value must be larger than From Value.";
                    code = "{0}";
                }
            }
            return error;
        }

        /// <summary>
        /// Hàm sinh sheet
        /// </summary>
        public override bool PagingSheet(IWorkbook workbook, CRMBySalesReportDTO reportDTO, string sheetName)
        {
            // colService is instance state, so it is emptied first; otherwise indexes from an
            // earlier sheet would be deleted again at the end.
            colService.Clear();
            var list = reportDTO.ReportList;

            // Only the month number of ToDate is compared with the month rows, so a month row
            // matches whatever its year.
            var iLatestMonth = reportDTO.ToDate.Month;
            // sbLatestMonthSumm1 and sbPercentYTD collect "{0}row+" references for one region and
            // are cleared after each region. sbLatestMonthSumm2 and sbGranTotal grow across every
            // region and feed the ALL REGIONS rows.
            var sbLatestMonthSumm1 = new StringBuilder();
            var sbLatestMonthSumm2 = new StringBuilder();
            var sbPercentYTD = new StringBuilder();
            var sbGranTotal = new StringBuilder();
            var yellow = System.Drawing.Color.Yellow;
            var green = System.Drawing.Color.FromArgb(146, 208, 80);
            var purple = System.Drawing.Color.FromArgb(178, 161, 199);

            // The first worksheet supplies the layout that is copied into the new sheet added
            // under sheetName.
            Worksheet sheet = workbook.Worksheets[0];
            Worksheet newSheet = null;
            newSheet = workbook.Worksheets.Add(sheetName);
            ReportUtils.CopyFrom(newSheet, sheet, "F", -1);
            // Appends the brand name, after a space, to the text C4 holds after the copy.
            newSheet.Cells["C4"].SetValue(newSheet.Cells["C4"].Value?.ToString() + " " + reportDTO.BrandName);


            // r and c are zero-based indexes here, so r = 5, c = 2 addresses C6. Block headers go
            // into row 6 and measure labels into row 7.
            int r = 5, c = 2;
            // One four-column block is laid out per point range. With two ranges, C-F and G-J are
            // the range blocks and K-N the TOTAL BILLS block.
            int pSeft = reportDTO.PointFromTo.Count();
            List<string> listNoCust = new List<string>();
            List<string> listAmount = new List<string>();
            List<string> listUnitRetail = new List<string>();
            List<string> listUnitService = new List<string>();
            c = 2;
            for (int i = 0; i < pSeft; i++)
            {
                // PointFromTo[i] becomes the block's header text in row 6.
                newSheet.Cells[r, c].SetValue(reportDTO.PointFromTo[i]);
                newSheet.Cells[r + 1, c].SetValue("# CUSTOMERS (SL KHÁCH HÀNG)");
                // Stores the column letter with a {0} row placeholder, such as "C{0}", so a later
                // string.Format with a row number yields a cell reference.
                listNoCust.Add(newSheet.Columns[c].Heading + "{0}");
                c++;
                newSheet.Cells[r + 1, c].SetValue("UNIT RETAIL");
                listUnitRetail.Add(newSheet.Columns[c].Heading + "{0}");
                c++;
                newSheet.Cells[r + 1, c].SetValue("UNIT DOING SERVICE");
                colService.Insert(0,c);
                listUnitService.Add(newSheet.Columns[c].Heading + "{0}");
                c++;
                newSheet.Cells[r + 1, c].SetValue("TOTAL AMOUNT (TỔNG TIỀN)");
                listAmount.Add(newSheet.Columns[c].Heading + "{0}");
                c++;
            }
            newSheet.Cells[r, c].SetValue("TOTAL BILLS (TỔNG SỐ HÓA ĐƠN)");
            newSheet.Cells[r + 1, c].SetValue("# CUSTOMERS (SL KHÁCH HÀNG)");
            // The TOTAL BILLS column indexes are kept because every percentage formula divides by
            // the matching total column.
            var iTotalBillNoCust = c;
            c++;
            newSheet.Cells[r + 1, c].SetValue("UNITS RETAIL (SL SẢN PHẨM)");
            var iTotalBillUnitRetails = c;
            c++;
            newSheet.Cells[r + 1, c].SetValue("UNITS DOING SERVICE (SL DỊCH VỤ ĐÃ LÀM)");
            colService.Insert(0, c);
            var iTotalBillUnitService = c;
            c++;
            newSheet.Cells[r + 1, c].SetValue("TOTAL AMOUNT (TỔNG TIỀN)");
            var iTotalBillTotalAmount = c;

            // Fills header rows 6 and 7 from column C to the last TOTAL BILLS column (N in the
            // two-range example).
            range = newSheet.Range[string.Format("C{0}:{2}{1}", r + 1, r + 2, newSheet.Columns[c].Heading)];
            range.FillColor = green;
            // merge cells
            c = 2;
            // Merges each block's header cell across its four columns, for pSeft range blocks plus
            // the TOTAL BILLS block; with two ranges that is C6:F6, G6:J6 and K6:N6. c moves by 3
            // to the block's last column, then by 1 to the next block's first column.
            for (int rs0 = 0; rs0 < pSeft + 1; rs0++)
            {
                var from = newSheet.Columns[c].Heading;
                c += 3;
                var to = newSheet.Columns[c].Heading;
                range = newSheet.Range[string.Format("{1}{0}:{2}{0}", 6, from, to)];
                range.Merge();
                range.Alignment.Horizontal = SpreadsheetHorizontalAlignment.Center;
                c += 1;
            }
            // Cell edits are batched between BeginUpdate and the EndUpdate at the end of the
            // method.
            newSheet.Cells.BeginUpdate();
            // bat dau vong lap for ra data cua region
            r = 8;
            // From here r is a one-based row number used in A1 strings such as "A8", and Cells[r -
            // 1, c2] addresses that same row by index. Data starts at row 8, just under the header
            // rows.
            c = 2;
            var fNoCust = string.Empty;
            var fUnitRetail = string.Empty;
            var fUnitService = string.Empty;
            var fAmount = string.Empty;
            // Each list holds one entry per range, so with two ranges fNoCust becomes "C{0},G{0}"
            // and string.Format(fNoCust, 12) gives SUM(C12,G12). All four stay empty when there
            // are no ranges, which switches off the TOTAL BILLS formulas below.
            if(listNoCust != null && listNoCust.Count > 0)
            {
                fNoCust = string.Join(",", listNoCust);
            }
            if(listAmount != null && listAmount.Count > 0)
            {
                fAmount = string.Join(",", listAmount);
            }
            if (listUnitRetail != null && listUnitRetail.Count > 0)
            {
                fUnitRetail = string.Join(",", listUnitRetail);
            }
            if (listUnitService != null && listUnitService.Count > 0)
            {
                fUnitService = string.Join(",", listUnitService);
            }
            int c2;
            if(list != null)
            {
                foreach (CRMBySalesReportRgDTO crmBySalesReportRgDTO in list)
                {
                    // A region takes one row for its name, and its counters follow from the next
                    // row.
                    newSheet.Cells["A" + r.ToString()].SetValue(crmBySalesReportRgDTO.RegionName);
                    range = newSheet.Range[string.Format("A{0}:B{0}", r)];
                    range.FillColor = yellow;
                    r++;
                    foreach (CRMBySalesCounterDTO crmBySalesCounterDTO in crmBySalesReportRgDTO.CounterVOs)
                    {
                        // The counter name row holds no values, because month data is written from
                        // the next row on.
                        newSheet.Cells["A" + r.ToString()].SetValue(crmBySalesCounterDTO.CounterName);
                        newSheet.Cells["A" + r.ToString()].FillColor = purple;

                        int iLatestMonthRow = r;
                        r++;
                        c2 = 0;
                        foreach (CRMBySalesMonthDTO crmBySalesMonthDTO in crmBySalesCounterDTO.MonthVOs)
                        {
                            c2 = 2;
                            // A matching month row is added to both latest-month lists: once for
                            // the region percentage, once for the ALL REGIONS percentage. If the
                            // month occurs more than once, every occurrence is added and the last
                            // becomes iLatestMonthRow.
                            if (crmBySalesMonthDTO.Month == iLatestMonth)
                            {
                                sbLatestMonthSumm1.Append("{0}" + r.ToString() + "+");
                                sbLatestMonthSumm2.Append("{0}" + r.ToString() + "+");
                                iLatestMonthRow = r;
                            }
                            // GetShortMonthByNumber follows the current culture, so the label text
                            // depends on where the report runs.
                            newSheet.Cells["B" + r.ToString()].SetValue(GetShortMonthByNumber(crmBySalesMonthDTO.Month));
                            newSheet.Cells["B" + r.ToString()].Borders.SetAllBorders(System.Drawing.Color.Black, BorderLineStyle.Thin);
                            // A month with null ItemVOs still gets its label row, left without
                            // values or totals, because r advances either way.
                            if (crmBySalesMonthDTO.ItemVOs != null)
                            {
                                // Each item fills four adjacent columns: customers, unit retail,
                                // unit doing service, amount. When the item count equals the
                                // number of point ranges, the values line up with the header
                                // blocks and c2 ends on the first TOTAL BILLS column. Other counts
                                // shift the totals into other columns.
                                for (int j = 0; j < crmBySalesMonthDTO.ItemVOs.Count(); j++)
                                {
                                    // Cells[r - 1, c2] is the zero-based form of A1 row r, the
                                    // current month row.
                                    newSheet.Cells[r - 1, c2].SetValue(crmBySalesMonthDTO.ItemVOs[j].NoCust);
                                    newSheet.Cells[r - 1, c2].NumberFormat = "#,##0;-#,##0;-";
                                    c2++;
                                    newSheet.Cells[r - 1, c2].SetValue(crmBySalesMonthDTO.ItemVOs[j].UnitRetail);
                                    newSheet.Cells[r - 1, c2].NumberFormat = "#,##0;-#,##0;-";
                                    c2++;
                                    newSheet.Cells[r - 1, c2].SetValue(crmBySalesMonthDTO.ItemVOs[j].UnitDoingService);
                                    newSheet.Cells[r - 1, c2].NumberFormat = "#,##0;-#,##0;-";
                                    c2++;
                                    newSheet.Cells[r - 1, c2].SetValue(crmBySalesMonthDTO.ItemVOs[j].Amount);
                                    newSheet.Cells[r - 1, c2].NumberFormat = "#,##0;-#,##0;-";
                                    c2++;
                                }
                                // Row totals add one measure across all point ranges, so with two
                                // ranges at row 12 the TOTAL BILLS customer cell gets
                                // SUM(C12,G12). c2 is incremented before each of the next three
                                // writes, so they fill the following columns.
                                if (!string.IsNullOrEmpty(fNoCust))
                                {
                                    var formular = string.Format(fNoCust, r);
                                    newSheet.Cells[r - 1, c2].Formula = string.Format("SUM({0})", formular);
                                    newSheet.Cells[r - 1, c2].NumberFormat = "#,##0;-#,##0;-";
                                }
                                if (!string.IsNullOrEmpty(fUnitRetail))
                                {
                                    c2++;
                                    var formular = string.Format(fUnitRetail, r);
                                    newSheet.Cells[r - 1, c2].Formula = string.Format("SUM({0})", formular);
                                    newSheet.Cells[r - 1, c2].NumberFormat = "#,##0;-#,##0;-";
                                }
                                if (!string.IsNullOrEmpty(fUnitService))
                                {
                                    c2++;
                                    var formular = string.Format(fUnitService, r);
                                    newSheet.Cells[r - 1, c2].Formula = string.Format("SUM({0})", formular);
                                    newSheet.Cells[r - 1, c2].NumberFormat = "#,##0;-#,##0;-";
                                }
                                if (!string.IsNullOrEmpty(fAmount))
                                {
                                    c2++;
                                    var formular = string.Format(fAmount, r);
                                    newSheet.Cells[r - 1, c2].Formula = string.Format("SUM({0})", formular);
                                    newSheet.Cells[r - 1, c2].NumberFormat = "#,##0;-#,##0;-";
                                }

                            }

                            r++;
                        }
                        // r is now the first row after the month rows. The counter gets a Total
                        // row, then a latest-month percentage row, then a YTD percentage row.
                        newSheet.Cells[string.Format("B{0}", r)].SetValue("Total");
                        newSheet.Cells[string.Format("B{0}", r + 1)].SetValue("Percentage latest month");
                        newSheet.Cells[string.Format("B{0}", r + 2)].SetValue("Percentage YTD");
                        range = newSheet.Range[string.Format("B{0}:B{1}", r, r + 2)];
                        range.FillColor = purple;
                        range.Borders.SetAllBorders(System.Drawing.Color.Black, BorderLineStyle.Thin);
                        // Registers this counter's Total row for the region total; Total rows 22
                        // and 40 build "{0}22+{0}40+".
                        sbPercentYTD.Append("{0}" + r.ToString() + "+");
                        c2 = 2;
                        for (int i = 0; i < pSeft; i++)
                        {
                            // The month rows run from r - MonthVOs.Count() to r - 1. With the
                            // counter name in row 9 and three months, r is 13 and the formula is
                            // =Sum(C10:C12).
                            newSheet.Cells[r - 1, c2].Formula = string.Format("=Sum({0}{1}:{0}{2})", newSheet.Columns[c2].Heading, r - crmBySalesCounterDTO.MonthVOs.Count(), r - 1);
                            newSheet.Cells[r - 1, c2].NumberFormat = "#,##0;-#,##0;-";
                            // Latest-month row = the month row of this counter whose Month matches
                            // iLatestMonth. Without such a row it is the counter-name row, which
                            // has no values in these columns.
                            newSheet.Cells[r, c2].Formula = string.Format("=IFERROR({0}{2}/{1}{2},)", newSheet.Columns[c2].Heading, newSheet.Columns[iTotalBillNoCust].Heading, iLatestMonthRow);
                            newSheet.Cells[r, c2].NumberFormat = "0%";
                            // The YTD percentage divides the counter's Total row by the matching
                            // TOTAL BILLS total, such as =IFERROR(C13/K13,). IFERROR turns a zero
                            // total into its empty fallback instead of an error.
                            newSheet.Cells[r + 1, c2].Formula = string.Format("=IFERROR({0}{2}/{1}{2},)", newSheet.Columns[c2].Heading, newSheet.Columns[iTotalBillNoCust].Heading, r);
                            newSheet.Cells[r + 1, c2].NumberFormat = "0%";
                            c2++;
                            // Unit retail, unit service and amount repeat the same three formulas,
                            // each divided by its own TOTAL BILLS column.
                            newSheet.Cells[r - 1, c2].Formula = string.Format("=Sum({0}{1}:{0}{2})", newSheet.Columns[c2].Heading, r - crmBySalesCounterDTO.MonthVOs.Count(), r - 1);
                            newSheet.Cells[r - 1, c2].NumberFormat = "#,##0;-#,##0;-";
                            newSheet.Cells[r, c2].Formula = string.Format("=IFERROR({0}{2}/{1}{2},)", newSheet.Columns[c2].Heading, newSheet.Columns[iTotalBillUnitRetails].Heading, iLatestMonthRow);
                            newSheet.Cells[r, c2].NumberFormat = "0%";
                            newSheet.Cells[r + 1, c2].Formula = string.Format("=IFERROR({0}{2}/{1}{2},)", newSheet.Columns[c2].Heading, newSheet.Columns[iTotalBillUnitRetails].Heading, r);
                            newSheet.Cells[r + 1, c2].NumberFormat = "0%";
                            c2++;

                            newSheet.Cells[r - 1, c2].Formula = string.Format("=Sum({0}{1}:{0}{2})", newSheet.Columns[c2].Heading, r - crmBySalesCounterDTO.MonthVOs.Count(), r - 1);
                            newSheet.Cells[r - 1, c2].NumberFormat = "#,##0;-#,##0;-";
                            newSheet.Cells[r, c2].Formula = string.Format("=IFERROR({0}{2}/{1}{2},)", newSheet.Columns[c2].Heading, newSheet.Columns[iTotalBillUnitService].Heading, iLatestMonthRow);
                            newSheet.Cells[r, c2].NumberFormat = "0%";
                            newSheet.Cells[r + 1, c2].Formula = string.Format("=IFERROR({0}{2}/{1}{2},)", newSheet.Columns[c2].Heading, newSheet.Columns[iTotalBillUnitService].Heading, r);
                            newSheet.Cells[r + 1, c2].NumberFormat = "0%";
                            c2++;

                            newSheet.Cells[r - 1, c2].Formula = string.Format("=Sum({0}{1}:{0}{2})", newSheet.Columns[c2].Heading, r - crmBySalesCounterDTO.MonthVOs.Count(), r - 1);
                            newSheet.Cells[r - 1, c2].NumberFormat = "#,##0;-#,##0;-";
                            newSheet.Cells[r, c2].Formula = string.Format("=IFERROR({0}{2}/{1}{2},)", newSheet.Columns[c2].Heading, newSheet.Columns[iTotalBillTotalAmount].Heading, iLatestMonthRow);
                            newSheet.Cells[r, c2].NumberFormat = "0%";
                            newSheet.Cells[r + 1, c2].Formula = string.Format("=IFERROR({0}{2}/{1}{2},)", newSheet.Columns[c2].Heading, newSheet.Columns[iTotalBillTotalAmount].Heading, r);
                            newSheet.Cells[r + 1, c2].NumberFormat = "0%";
                            c2++;
                        }
                        //neu tong lan + so luong + amount luon
                        string fGrandTotal = "";
                        // The counter Total row's TOTAL BILLS cells add across ranges on that row,
                        // as the month rows do. After the range loop, c2 already equals 2 + 4 *
                        // pSeft, the first TOTAL BILLS column.
                        if (!string.IsNullOrEmpty(fNoCust))
                        {
                            fGrandTotal = string.Format(fNoCust, r);
                            newSheet.Cells[r - 1, c2].Formula = string.Format("SUM({0})", fGrandTotal);
                            newSheet.Cells[r - 1, c2].NumberFormat = "#,##0;-#,##0;-";
                        }
                        if (!string.IsNullOrEmpty(fUnitRetail))
                        {
                            c2++;
                            fGrandTotal = string.Format(fUnitRetail, r);
                            newSheet.Cells[r - 1, c2].Formula = string.Format("SUM({0})", fGrandTotal);
                            newSheet.Cells[r - 1, c2].NumberFormat = "#,##0;-#,##0;-";
                        }
                        if (!string.IsNullOrEmpty(fUnitService))
                        {
                            c2++;
                            fGrandTotal = string.Format(fUnitService, r);
                            newSheet.Cells[r - 1, c2].Formula = string.Format("SUM({0})", fGrandTotal);
                            newSheet.Cells[r - 1, c2].NumberFormat = "#,##0;-#,##0;-";
                        }
                        if (!string.IsNullOrEmpty(fAmount))
                        {
                            c2++;
                            fGrandTotal = string.Format(fAmount, r);
                            newSheet.Cells[r - 1, c2].Formula = string.Format("SUM({0})", fGrandTotal);
                            newSheet.Cells[r - 1, c2].NumberFormat = "#,##0;-#,##0;-";
                        }
                        // Skips the Total row and both percentage rows, so the next counter name
                        // sits right after the YTD row; a Total at row 13 puts the next counter at
                        // row 16.
                        r += 3;
                    }

                    // Leaves one empty row between the region's last counter and its grand-total
                    // block.
                    r++;

                    //string tong
                    var nameGrandTotal = "ALL COUNTERS";
                    // Report 41 labels the region total as pharmacies; the formulas stay the same.
                    if(reportID == 41)
                    {
                        nameGrandTotal = "ALL PHARMACIES";
                    }    
                    newSheet.Cells["A" + r.ToString()].SetValue(nameGrandTotal);
                    newSheet.Cells["A" + r.ToString()].FillColor = purple;

                    newSheet.Cells[string.Format("B{0}", r)].SetValue("GRAND TOTAL");
                    newSheet.Cells[string.Format("B{0}", r + 1)].SetValue("Percentage latest month");
                    newSheet.Cells[string.Format("B{0}", r + 2)].SetValue("Percentage YTD");
                    range = newSheet.Range[string.Format("B{0}:B{1}", r, r + 2)];
                    range.FillColor = purple;
                    range.Borders.SetAllBorders(System.Drawing.Color.Black, BorderLineStyle.Thin);
                    // Registers the region's grand-total row for the ALL REGIONS total.
                    sbGranTotal.Append("{0}" + r.ToString() + "+");
                    c2 = 2;
                    for (int i = 0; i < pSeft; i++)
                    {
                        // Adds up the counter total rows of this region only. Example: rows 22 and
                        // 40 give =C22+C40. If the region has no counters, the sum is 0.
                        newSheet.Cells[r - 1, c2].Formula = string.Format("=" + TrimSum(sbPercentYTD), newSheet.Columns[c2].Heading);
                        newSheet.Cells[r - 1, c2].NumberFormat = "#,##0;-#,##0;-";
                        // The region's latest-month percentage adds the latest-month rows of all
                        // its counters, in both numerator and denominator. Latest rows 12 and 30
                        // give =IFERROR((C12+C30)/(K12+K30),).
                        var formular = "=IFERROR((" + string.Format(TrimSum(sbLatestMonthSumm1), newSheet.Columns[c2].Heading)
                            + ")/(" + string.Format(TrimSum(sbLatestMonthSumm1), newSheet.Columns[iTotalBillNoCust].Heading) + "),)";
                        newSheet.Cells[r, c2].Formula = formular;
                        newSheet.Cells[r, c2].NumberFormat = "0%";
                        // The region's YTD percentage divides its grand total by the matching
                        // TOTAL BILLS grand total on the same row.
                        newSheet.Cells[r + 1, c2].Formula = string.Format("=IFERROR({0}{2}/{1}{2},)", newSheet.Columns[c2].Heading, newSheet.Columns[iTotalBillNoCust].Heading, r);
                        newSheet.Cells[r + 1, c2].NumberFormat = "0%";
                        c2++;
                        newSheet.Cells[r - 1, c2].Formula = string.Format("=" + TrimSum(sbPercentYTD), newSheet.Columns[c2].Heading);
                        newSheet.Cells[r - 1, c2].NumberFormat = "#,##0;-#,##0;-";
                        formular = "=IFERROR((" + string.Format(TrimSum(sbLatestMonthSumm1), newSheet.Columns[c2].Heading)
                            + ")/(" + string.Format(TrimSum(sbLatestMonthSumm1), newSheet.Columns[iTotalBillUnitRetails].Heading) + "),)";
                        newSheet.Cells[r, c2].Formula = formular;
                        newSheet.Cells[r, c2].NumberFormat = "0%";
                        newSheet.Cells[r + 1, c2].Formula = string.Format("=IFERROR({0}{2}/{1}{2},)", newSheet.Columns[c2].Heading, newSheet.Columns[iTotalBillUnitRetails].Heading, r);
                        newSheet.Cells[r + 1, c2].NumberFormat = "0%";
                        c2++;

                        newSheet.Cells[r - 1, c2].Formula = string.Format("=" + TrimSum(sbPercentYTD), newSheet.Columns[c2].Heading);
                        newSheet.Cells[r - 1, c2].NumberFormat = "#,##0;-#,##0;-";
                        formular = "=IFERROR((" + string.Format(TrimSum(sbLatestMonthSumm1), newSheet.Columns[c2].Heading)
                            + ")/(" + string.Format(TrimSum(sbLatestMonthSumm1), newSheet.Columns[iTotalBillUnitService].Heading) + "),)";
                        newSheet.Cells[r, c2].Formula = formular;
                        newSheet.Cells[r, c2].NumberFormat = "0%";
                        newSheet.Cells[r + 1, c2].Formula = string.Format("=IFERROR({0}{2}/{1}{2},)", newSheet.Columns[c2].Heading, newSheet.Columns[iTotalBillUnitService].Heading, r);
                        newSheet.Cells[r + 1, c2].NumberFormat = "0%";
                        c2++;

                        newSheet.Cells[r - 1, c2].Formula = string.Format("=" + TrimSum(sbPercentYTD), newSheet.Columns[c2].Heading);
                        newSheet.Cells[r - 1, c2].NumberFormat = "#,##0;-#,##0;-";
                        formular = "=IFERROR((" + string.Format(TrimSum(sbLatestMonthSumm1), newSheet.Columns[c2].Heading)
                           + ")/(" + string.Format(TrimSum(sbLatestMonthSumm1), newSheet.Columns[iTotalBillTotalAmount].Heading) + "),)";
                        newSheet.Cells[r, c2].Formula = formular;
                        newSheet.Cells[r, c2].NumberFormat = "0%";
                        newSheet.Cells[r + 1, c2].Formula = string.Format("=IFERROR({0}{2}/{1}{2},)", newSheet.Columns[c2].Heading, newSheet.Columns[iTotalBillTotalAmount].Heading, r);
                        newSheet.Cells[r + 1, c2].NumberFormat = "0%";
                        c2++;
                    }
                    // Clearing here restarts both lists for the next region, while
                    // sbLatestMonthSumm2 and sbGranTotal are kept for ALL REGIONS. The clear must
                    // come after the percentage loop, which still reads them.
                    sbLatestMonthSumm1.Clear();
                    sbPercentYTD.Clear();
                    string fGrandTotalAll = "";
                    // Here c2 is incremented after each write instead of before, and the four
                    // cells land in the same TOTAL BILLS columns as in the counter block.
                    if (!string.IsNullOrEmpty(fNoCust))
                    {
                        fGrandTotalAll = string.Format(fNoCust, r);
                        newSheet.Cells[r - 1, c2].Formula = string.Format("SUM({0})", fGrandTotalAll);
                        newSheet.Cells[r - 1, c2].NumberFormat = "#,##0;-#,##0;-";
                        c2++;
                    }
                    if (!string.IsNullOrEmpty(fUnitRetail))
                    {
                        fGrandTotalAll = string.Format(fUnitRetail, r);
                        newSheet.Cells[r - 1, c2].Formula = string.Format("SUM({0})", fGrandTotalAll);
                        newSheet.Cells[r - 1, c2].NumberFormat = "#,##0;-#,##0;-";
                        c2++;
                    }
                    if (!string.IsNullOrEmpty(fUnitService))
                    {
                        fGrandTotalAll = string.Format(fUnitService, r);
                        newSheet.Cells[r - 1, c2].Formula = string.Format("SUM({0})", fGrandTotalAll);
                        newSheet.Cells[r - 1, c2].NumberFormat = "#,##0;-#,##0;-";
                        c2++;
                    }
                    if (!string.IsNullOrEmpty(fAmount))
                    {
                        fGrandTotalAll = string.Format(fAmount, r);
                        newSheet.Cells[r - 1, c2].Formula = string.Format("SUM({0})", fGrandTotalAll);
                        newSheet.Cells[r - 1, c2].NumberFormat = "#,##0;-#,##0;-";
                    }
                    // Skips the grand-total row and both percentage rows, so the next region name
                    // goes on the row after the YTD row.
                    r += 3;
                }
                // Leaves one empty row before the ALL REGIONS block.
                r++;
                // all region
                newSheet.Cells["A" + r.ToString()].SetValue("ALL REGIONS");
                newSheet.Cells["A" + r.ToString()].FillColor = purple;
                newSheet.Cells[string.Format("B{0}", r)].SetValue("GRAND TOTAL");
                newSheet.Cells[string.Format("B{0}", r + 1)].SetValue("Percentage latest month");
                newSheet.Cells[string.Format("B{0}", r + 2)].SetValue("Percentage YTD");
                range = newSheet.Range[string.Format("B{0}:B{1}", r, r + 2)];
                range.FillColor = purple;
                range.Borders.SetAllBorders(System.Drawing.Color.Black, BorderLineStyle.Thin);
                c2 = 2;
                for (int i = 0; i < pSeft; i++)
                {
                    // Adds up every region's ALL COUNTERS row. If the list is empty the sum is 0.
                    newSheet.Cells[r - 1, c2].Formula = string.Format("=" + TrimSum(sbGranTotal), newSheet.Columns[c2].Heading);
                    newSheet.Cells[r - 1, c2].NumberFormat = "#,##0;-#,##0;-";
                    // The ALL REGIONS latest-month percentage uses every latest-month row of every
                    // counter in all regions, as gathered in sbLatestMonthSumm2.
                    var formular = "=IFERROR((" + string.Format(TrimSum(sbLatestMonthSumm2), newSheet.Columns[c2].Heading)
                        + ")/(" + string.Format(TrimSum(sbLatestMonthSumm2), newSheet.Columns[iTotalBillNoCust].Heading) + "),)";
                    newSheet.Cells[r, c2].Formula = formular;
                    newSheet.Cells[r, c2].NumberFormat = "0%";
                    newSheet.Cells[r + 1, c2].Formula = string.Format("=IFERROR({0}{2}/{1}{2},)", newSheet.Columns[c2].Heading, newSheet.Columns[iTotalBillNoCust].Heading, r);
                    newSheet.Cells[r + 1, c2].NumberFormat = "0%";
                    c2++;
                    newSheet.Cells[r - 1, c2].Formula = string.Format("=" + TrimSum(sbGranTotal), newSheet.Columns[c2].Heading);
                    newSheet.Cells[r - 1, c2].NumberFormat = "#,##0;-#,##0;-";
                    formular = "=IFERROR((" + string.Format(TrimSum(sbLatestMonthSumm2), newSheet.Columns[c2].Heading)
                        + ")/(" + string.Format(TrimSum(sbLatestMonthSumm2), newSheet.Columns[iTotalBillUnitRetails].Heading) + "),)";
                    newSheet.Cells[r, c2].Formula = formular;
                    newSheet.Cells[r, c2].NumberFormat = "0%";
                    newSheet.Cells[r + 1, c2].Formula = string.Format("=IFERROR({0}{2}/{1}{2},)", newSheet.Columns[c2].Heading, newSheet.Columns[iTotalBillUnitRetails].Heading, r);
                    newSheet.Cells[r + 1, c2].NumberFormat = "0%";
                    c2++;

                    newSheet.Cells[r - 1, c2].Formula = string.Format("=" + TrimSum(sbGranTotal), newSheet.Columns[c2].Heading);
                    newSheet.Cells[r - 1, c2].NumberFormat = "#,##0;-#,##0;-";
                    formular = "=IFERROR((" + string.Format(TrimSum(sbLatestMonthSumm2), newSheet.Columns[c2].Heading)
                        + ")/(" + string.Format(TrimSum(sbLatestMonthSumm2), newSheet.Columns[iTotalBillUnitService].Heading) + "),)";
                    newSheet.Cells[r, c2].Formula = formular;
                    newSheet.Cells[r, c2].NumberFormat = "0%";
                    newSheet.Cells[r + 1, c2].Formula = string.Format("=IFERROR({0}{2}/{1}{2},)", newSheet.Columns[c2].Heading, newSheet.Columns[iTotalBillUnitService].Heading, r);
                    newSheet.Cells[r + 1, c2].NumberFormat = "0%";
                    c2++;

                    newSheet.Cells[r - 1, c2].Formula = string.Format("=" + TrimSum(sbGranTotal), newSheet.Columns[c2].Heading);
                    newSheet.Cells[r - 1, c2].NumberFormat = "#,##0;-#,##0;-";
                    formular = "=IFERROR((" + string.Format(TrimSum(sbLatestMonthSumm2), newSheet.Columns[c2].Heading)
                        + ")/(" + string.Format(TrimSum(sbLatestMonthSumm2), newSheet.Columns[iTotalBillTotalAmount].Heading) + "),)";
                    newSheet.Cells[r, c2].Formula = formular;
                    newSheet.Cells[r, c2].NumberFormat = "0%";
                    newSheet.Cells[r + 1, c2].Formula = string.Format("=IFERROR({0}{2}/{1}{2},)", newSheet.Columns[c2].Heading, newSheet.Columns[iTotalBillTotalAmount].Heading, r);
                    newSheet.Cells[r + 1, c2].NumberFormat = "0%";
                    c2++;
                }
                //grand total
                string fGrandTotalAll1 = "";
                // The TOTAL BILLS cells of ALL REGIONS add across ranges on this row, as in the
                // region block.
                if (!string.IsNullOrEmpty(fNoCust))
                {
                    fGrandTotalAll1 = string.Format(fNoCust, r);
                    newSheet.Cells[r - 1, c2].Formula = string.Format("SUM({0})", fGrandTotalAll1);
                    newSheet.Cells[r - 1, c2].NumberFormat = "#,##0;-#,##0;-";
                    c2++;
                }
                if (!string.IsNullOrEmpty(fUnitRetail))
                {
                    fGrandTotalAll1 = string.Format(fUnitRetail, r);
                    newSheet.Cells[r - 1, c2].Formula = string.Format("SUM({0})", fGrandTotalAll1);
                    newSheet.Cells[r - 1, c2].NumberFormat = "#,##0;-#,##0;-";
                    c2++;
                }
                if (!string.IsNullOrEmpty(fUnitService))
                {
                    fGrandTotalAll1 = string.Format(fUnitService, r);
                    newSheet.Cells[r - 1, c2].Formula = string.Format("SUM({0})", fGrandTotalAll1);
                    newSheet.Cells[r - 1, c2].NumberFormat = "#,##0;-#,##0;-";
                    c2++;
                }
                if (!string.IsNullOrEmpty(fAmount))
                {
                    fGrandTotalAll1 = string.Format(fAmount, r);
                    newSheet.Cells[r - 1, c2].Formula = string.Format("SUM({0})", fGrandTotalAll1);
                    newSheet.Cells[r - 1, c2].NumberFormat = "#,##0;-#,##0;-";
                }
                // r - 1 is now the ALL REGIONS YTD row, so the border spans from C6 down to that
                // row and across to the last TOTAL BILLS column.
                r += 3;
                range = newSheet.Range[string.Format("C6:{0}{1}", newSheet.Columns[iTotalBillTotalAmount].Heading, r - 1)];
                range.Borders.SetAllBorders(System.Drawing.Color.Black, BorderLineStyle.Thin);
            }
            
            // Autofits columns A through the last TOTAL BILLS column. With a null list r is still
            // 8, so the range stops at row 7, the label row.
            range = newSheet.Range[string.Format("A4:{0}{1}", newSheet.Columns[iTotalBillTotalAmount].Heading, r - 1)];
            range.AutoFitColumns();
            // For report 41 the service columns are removed from right to left, the order
            // colService holds them in. Each deletion then leaves the columns still to be deleted
            // at their recorded indexes. The borders and autofit above are applied before this
            // removal.
            if (reportID == 41)
            {
                foreach (int i in colService)
                {
                    newSheet.Columns[i].Delete();
                }
            }
            // Ends the batch started before the data loop; the method returns true on every path
            // that reaches here.
            newSheet.Cells.EndUpdate();
            return true;
        }

        /// <summary>
        /// Maps a month number to the current culture's abbreviated name, such as 1 to "Jan" under
        /// an English culture. The .NET call throws ArgumentOutOfRangeException below 1 or above
        /// 13, so month values from the data must stay in that range.
        /// </summary>
        private string GetShortMonthByNumber(int number)
        {
            return System.Globalization.CultureInfo.CurrentCulture
        .DateTimeFormat.GetAbbreviatedMonthName(number);
        }
    }
}
