/*
 * Builds a DevExpress stock-movement workbook. For each month in the data, it writes one detail
 * sheet per DTO with a six-column block per day, then one month total sheet that sets every outlet
 * side by side per SKU. FillData drives the flow: it groups the DTOs by month, stamps each item
 * with its outlet's CounterCode, calls PagingSheet for each DTO (which writes headers and hands
 * the rows to FillDetailData), then calls PagingTotalSheet for the month. Sheets 0 and 1 of the
 * incoming workbook are the detail and totals templates, and both are removed only after all
 * generated sheets exist. Because Cells takes the row first, variables named colIndex mostly hold
 * row indexes and rowIndex holds column indexes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using DevExpress.Spreadsheet;
using BriviRen.Common.Report;
using BriviRen.Common.Report.Template;
using BriviRen.Transformer.Report.DTO;
using BriviRen.Transformer.Report.SCO;
using BriviRen.Transformer.Report.VO;
using BriviRen.WSProxy.WcfReportService;

namespace BriviRen.Report.Provider
{
    /// <summary>
    /// Each MStockMovementReportSheetDTO becomes one detail sheet, carrying its date range, outlet
    /// fields, Month, SheetName and ReportList of items.
    /// </summary>
    public class PharmacyStockMovementReportProvider : AbsProvider<MStockMovementReportSheetDTO>
    {
        public PharmacyStockMovementReportProvider()
        {
        }

        public PharmacyStockMovementReportProvider(List<MStockMovementReportSheetDTO> list) : base(list)
        {
        }

        /// <summary>
        /// Whatever command is passed in, the base call always receives MStockMovementDetailReport;
        /// every other argument and both out values pass straight through.
        /// </summary>
        public override IWorkbook ProvideReport(ReportDTO report, List<AbsConditionTemplate> list, requestCommand command, string counterSender,
            out string code, out string error,
            bool isTest = false, IWorkbook workbook = null, List<AbsFilterTemplate> listFilter = null)
        {
            return base.ProvideReport(report, list, requestCommand.MStockMovementDetailReport,
                counterSender, out code, out error,
                isTest, workbook, listFilter);
        }

        /// <summary>
        /// Returns "MTD" when the search object has no mtd, a year of zero or less, or a null or
        /// empty Month list; otherwise it returns an empty string. The ref code is never changed
        /// here.
        /// </summary>
        public override string CheckConditionError(AbsSCO sco, ref string code)
        {
            var error = string.Empty;
            if (sco.mtd == null || sco.mtd.year <= 0 || sco.mtd.Month == null || !sco.mtd.Month.Any())
            {
                error = "MTD";
            }

            return error;
        }

        /// <summary>
        /// Always returns true once the sheets are built; any exception from the sheet builders
        /// propagates out of this method.
        /// </summary>
        public override bool FillData(IWorkbook workbook, List<MStockMovementReportSheetDTO> _objectDTOs)
        {
            // Copies the totals template (sheet 1) into a sheet of a separate new workbook;
            // PagingTotalSheet copies its layout from this sheet rather than from the workbook's
            // own sheet 1.
            Worksheet tempMainSheet = new Workbook().Worksheets.Add();
            tempMainSheet.CopyFrom(workbook.Worksheets[1]);
            // One entry per distinct Month; within each month, every detail sheet is added before
            // that month's total sheet.
            var objectDTOsByMonth = _objectDTOs.GroupBy(x => x.Month).ToDictionary(y => y.Key, y => y.ToList());
            foreach (var objectDTOSByMonth in objectDTOsByMonth)
            {
                foreach (var objectDTO in objectDTOSByMonth.Value)
                {
                    var counterCode = objectDTO.CounterCode;
                    // Stamps the outlet's CounterCode on every item. PagingTotalSheet pools the
                    // items of all outlets and finds each outlet's item by this field, so this
                    // must run before it.
                    objectDTO.ReportList.ForEach(x =>
                    {
                        x.CounterCode = counterCode;
                    });
                    // PagingSheet reads sheet 0 as its template, so the template sheets must still
                    // be present at this point.
                    PagingSheet(workbook, objectDTO, objectDTO.SheetName);
                }

                // The month key is treated as zero-based: Month 0 gives GetShortMonthByInt(1), so
                // under an English culture the sheet is named "TOTAL-JAN" after ToUpper. The last
                // argument is a reduced outlet list holding only code, name and DKSHCode, in the
                // month's DTO order, and that order sets the outlets' column order on the total
                // sheet.
                PagingTotalSheet(workbook, objectDTOSByMonth.Value, tempMainSheet, string.Format("Total-{0}", GetShortMonthByInt(objectDTOSByMonth.Key + 1)).ToUpper(), objectDTOSByMonth.Value.Select(x => new MStockMovementReportSheetDTO
                {
                    CounterCode = x.CounterCode,
                    CounterName = x.CounterName,
                    DKSHCode = x.DKSHCode
                }).ToList());
            }

            // New sheets are appended after the two templates, so removing index 0 twice drops the
            // detail template and then the totals template, leaving only generated sheets.
            workbook.Worksheets.RemoveAt(0);
            workbook.Worksheets.RemoveAt(0);

            return true;
        }

        /// <summary>
        /// Builds one outlet's detail sheet: header cells, one six-column block per day from
        /// FromDate to ToDate inclusive, a closing totals block, and then the item rows via
        /// FillDetailData. Always returns true.
        /// </summary>
        public override bool PagingSheet(IWorkbook workbook, MStockMovementReportSheetDTO reportDTO, string sheetName)
        {
            // Sheet 0 is the detail template; FillData removes it only after every sheet has been
            // built.
            Worksheet templateSheet = workbook.Worksheets[0];
            Worksheet mainSheet = null;
            mainSheet = workbook.Worksheets.Add(sheetName);
            ReportUtils.CopyFrom(mainSheet, templateSheet, "O");

            mainSheet.Cells["C3"].SetValue(reportDTO.CounterName);
            mainSheet.Cells["C4"].SetValue(reportDTO.CounterCode);
            mainSheet.Cells["F3"].SetValue(reportDTO.FromDate);
            mainSheet.Cells["F3"].NumberFormat = "dd/MM/yyyy";
            mainSheet.Cells["O3"].SetValue(reportDTO.ToDate);
            mainSheet.Cells["O3"].NumberFormat = "dd/MM/yyyy";
            mainSheet.Cells["O3"].Font.Bold = true;
            mainSheet.Cells["O3"].Font.Size = 10;

            List<MStockMovementItemDTO> dtoObjects = reportDTO.ReportList;



            // colIndex is the header row (index 4, Excel row 5) and rowIndex is the column (index
            // 6, column G) where the first day block begins.
            int colIndex = 4;
            int rowIndex = 6;
            // Compares full DateTime values. A range from the 1st to the 3rd gives three blocks; a
            // FromDate later than ToDate gives none, and the totals block then starts at G.
            for(var day = reportDTO.FromDate;day<=reportDTO.ToDate;day = day.AddDays(1))
            {
                // The day label always uses the Vietnamese culture for weekday names, whatever the
                // machine's culture.
                mainSheet.Cells[colIndex,rowIndex].SetValue(day.ToString("dddd, dd/MM",System.Globalization.CultureInfo.CreateSpecificCulture("vi-VN")));
                // Merges the day label across its six columns in row 5: the first day gives G5:L5
                // and the second M5:R5. The row-6 labels written below are what the SUMIF totals
                // in FillDetailData match against.
                var range = mainSheet[string.Format("{0}{1}:{2}{1}",mainSheet.Columns[rowIndex].Heading, colIndex+1,mainSheet.Columns[rowIndex+5].Heading)];
                range.Merge();
                mainSheet.Cells[colIndex+1,rowIndex].SetValue("Nhập");
                mainSheet.Cells[colIndex+1,rowIndex+1].SetValue("Nhập Chuyển");
                mainSheet.Cells[colIndex+1,rowIndex+2].SetValue("Xuất Chuyển");
                mainSheet.Cells[colIndex+1,rowIndex+3].SetValue("Xuất");
                mainSheet.Cells[colIndex+1,rowIndex+4].SetValue("Bán");
                mainSheet.Cells[colIndex+1,rowIndex+5].SetValue("TC");

                rowIndex = rowIndex + 6;
            }
            // After the day loop, rowIndex is the first column past the last day block. For three
            // days starting at G that is index 24, column Y, so the totals block spans Y:AD.
            mainSheet.Cells[colIndex,rowIndex].SetValue("Tổng");
            var rangeSum = mainSheet[string.Format("{0}{1}:{2}{1}",mainSheet.Columns[rowIndex].Heading, colIndex+1,mainSheet.Columns[rowIndex+5].Heading)];
            rangeSum.Merge();
            rangeSum.Alignment.Horizontal = SpreadsheetHorizontalAlignment.Center;
            mainSheet.Cells[colIndex+1,rowIndex].SetValue("Nhập");
            mainSheet.Cells[colIndex+1,rowIndex+1].SetValue("Nhập Chuyển");
            mainSheet.Cells[colIndex+1,rowIndex+2].SetValue("Xuất Chuyển");
            mainSheet.Cells[colIndex+1,rowIndex+3].SetValue("Xuất");
            mainSheet.Cells[colIndex+1,rowIndex+4].SetValue("Bán");
            mainSheet.Cells[colIndex+1,rowIndex+5].SetValue("TC");

            // rowIndex now points at the totals block's last column (AD in the three-day example),
            // which bounds both the header border range and the auto-fit range.
            rowIndex = rowIndex + 5;
            
            // Borders and bold text cover rows 5–6, from column F (opening quantity) through the
            // last totals column.
            var range1 = mainSheet[string.Format("F5:{0}{1}", mainSheet.Columns[rowIndex].Heading, colIndex + 2)];
            range1.Borders.SetAllBorders(Color.Black, BorderLineStyle.Thin);
            range1.Font.Bold = true;
            range1.Font.Size = 10;


            // Data rows start at row index 6 (Excel row 7). FillDetailData advances this value by
            // ref; on return it holds the index of the SL total row, or stays 6 when there are no
            // items.
            colIndex = 6;

            // BeginUpdate and EndUpdate bracket FillDetailData's bulk cell writes as one batch.
            mainSheet.Cells.BeginUpdate();

            FillDetailData(dtoObjects, mainSheet, ref colIndex);

            mainSheet.Cells.EndUpdate();

            // colIndex + 1 is the Excel number of the SL total row, so auto-fit spans from row 2
            // down to that row across every used column.
            var range2 = mainSheet[string.Format("A2:{1}{0}", colIndex+1, mainSheet.Columns[rowIndex].Heading)];
            range2.AutoFitColumns();

            return true;
        }

        

        /// <summary>
        /// Builds one month's total sheet with one seven-column block per outlet, in pharmacyList
        /// order, plus a combined block. Each franchise group gets one row per SKU, holding each
        /// outlet's opening quantity, summed daily movements and a closing formula. Does nothing
        /// when _objectDTOs is null or empty.
        /// </summary>
        private void PagingTotalSheet(IWorkbook workbook, List<MStockMovementReportSheetDTO> _objectDTOs, Worksheet template, string sheetName, List<MStockMovementReportSheetDTO> pharmacyList)
        {
            if (_objectDTOs != null && _objectDTOs.Count > 0)
            {
                Worksheet templateSheet = template;
                Worksheet mainSheet = null;
                mainSheet = workbook.Worksheets.Add(sheetName);
                ReportUtils.CopyFrom(mainSheet, templateSheet, "E");

                // Dates and inventory type come from the first DTO only; the other DTOs' values
                // for these fields are not read.
                var fromDate = _objectDTOs[0].FromDate;
                var toDate = _objectDTOs[0].ToDate;

                mainSheet.Cells["C3"].SetValue(fromDate);
                mainSheet.Cells["C3"].NumberFormat = "dd/MM/yyyy";
                mainSheet.Cells["C4"].SetValue(toDate);
                mainSheet.Cells["C4"].NumberFormat = "dd/MM/yyyy";
                mainSheet.Cells["C5"].SetValue(_objectDTOs[0].InventoryType);



                // As in PagingSheet, colIndex is a row (index 4, Excel row 5) and rowIndex is a
                // column (index 5, column F).
                int colIndex = 4;
                int rowIndex = 5;


                foreach (var pharmacy in pharmacyList)
                {
                    // Each outlet's code goes in row 5, its code from the DKSHCode field in
                    // row 6, its name in row 7, and the labels in row 8. Each of rows 5–7 is
                    // merged across the outlet's 7 columns.
                    mainSheet.Cells[colIndex, rowIndex].SetValue(pharmacy.CounterCode);
                    var range = mainSheet[string.Format("{0}{1}:{2}{1}", mainSheet.Columns[rowIndex].Heading, colIndex + 1, mainSheet.Columns[rowIndex + 6].Heading)];
                    range.Merge();
                    mainSheet.Cells[colIndex + 1, rowIndex].SetValue(pharmacy.DKSHCode);
                    range = mainSheet[string.Format("{0}{1}:{2}{1}", mainSheet.Columns[rowIndex].Heading, colIndex + 2, mainSheet.Columns[rowIndex + 6].Heading)];
                    range.Merge();
                    mainSheet.Cells[colIndex + 2, rowIndex].SetValue(pharmacy.CounterName);
                    range = mainSheet[string.Format("{0}{1}:{2}{1}", mainSheet.Columns[rowIndex].Heading, colIndex + 3, mainSheet.Columns[rowIndex + 6].Heading)];
                    range.Merge();
                    mainSheet.Cells[colIndex + 3, rowIndex].SetValue("TĐ");
                    mainSheet.Cells[colIndex + 3, rowIndex + 1].SetValue("Nhập");
                    mainSheet.Cells[colIndex + 3, rowIndex + 2].SetValue("Nhập Chuyển");
                    mainSheet.Cells[colIndex + 3, rowIndex + 3].SetValue("Xuất Chuyển");
                    mainSheet.Cells[colIndex + 3, rowIndex + 4].SetValue("Xuất");
                    mainSheet.Cells[colIndex + 3, rowIndex + 5].SetValue("Bán");
                    mainSheet.Cells[colIndex + 3, rowIndex + 6].SetValue("TC");
                    // Each outlet takes seven columns. With two outlets the blocks are F:L and
                    // M:S, and the combined block starts at T.
                    rowIndex = rowIndex + 7;
                }

                mainSheet.Cells[colIndex, rowIndex].SetValue("Tổng");
                // colIndex + 1 and colIndex + 3 are Excel rows 5 and 7, so the "Tổng" caption is
                // one merged cell covering rows 5–7 across the block's seven columns, for example
                // T5:Z7.
                var rangeSum = mainSheet[string.Format("{0}{1}:{2}{3}", mainSheet.Columns[rowIndex].Heading, colIndex + 1, mainSheet.Columns[rowIndex + 6].Heading, colIndex + 3)];
                rangeSum.Merge();
                rangeSum.Alignment.Horizontal = SpreadsheetHorizontalAlignment.Center;
                rangeSum.Alignment.Vertical = SpreadsheetVerticalAlignment.Center;
                mainSheet.Cells[colIndex + 3, rowIndex].SetValue("TĐ");
                mainSheet.Cells[colIndex + 3, rowIndex + 1].SetValue("Nhập");
                mainSheet.Cells[colIndex + 3, rowIndex + 2].SetValue("Nhập Chuyển");
                mainSheet.Cells[colIndex + 3, rowIndex + 3].SetValue("Xuất Chuyển");
                mainSheet.Cells[colIndex + 3, rowIndex + 4].SetValue("Xuất");
                mainSheet.Cells[colIndex + 3, rowIndex + 5].SetValue("Bán");
                mainSheet.Cells[colIndex + 3, rowIndex + 6].SetValue("TC");
                rowIndex = rowIndex + 7;
                // After adding 7, rowIndex is one past the combined block, so rowIndex - 1 is its
                // last column; with two outlets this frames F5:Z8.
                var range1 = mainSheet[string.Format("F5:{0}{1}", mainSheet.Columns[rowIndex - 1].Heading, colIndex + 4)];
                range1.Borders.SetAllBorders(Color.Black, BorderLineStyle.Thin);
                range1.Font.Bold = true;
                range1.Font.Size = 10;
                range1.Alignment.Horizontal = SpreadsheetHorizontalAlignment.Center;





                // Data starts at row index 8 (Excel row 9) with the first franchise header, so the
                // first SKU row is Excel row 10. That row is where the TOTAL formulas below begin
                // summing.
                colIndex = 8;
                rowIndex = 5;
                int numberOrder = 1;

                // Items from every outlet in the month are pooled and grouped by franchise, so a
                // franchise appears once even when several outlets carry it.
                foreach (var source in _objectDTOs.SelectMany(x => x.ReportList).ToList()
                    .GroupBy(x => x.FranchiseCode).ToDictionary(y => y.Key, y => y.ToList()))
                {
                    // The franchise header takes code and name from the group's first item and is
                    // merged over A:E in blue with white text.
                    mainSheet.Cells[colIndex, 0].SetValue(source.Value[0].FranchiseCode + " - " + source.Value[0].FranchiseName);
                    var range2d = mainSheet[string.Format("A{0}:E{0}", colIndex + 1)];
                    range2d.Merge();
                    range2d.FillColor = Color.Blue;
                    range2d.Font.Color = Color.White;
                    colIndex++;

                    // Within a franchise, items are grouped by SKU, giving one row per SKU whose
                    // descriptive columns come from its first item. numberOrder keeps counting
                    // across franchises.
                    foreach (var sku in source.Value.GroupBy(x => x.Sku).ToDictionary(y => y.Key, y => y.ToList()))
                    {

                        mainSheet.Cells[colIndex, 0].SetValue(numberOrder);
                        mainSheet.Cells[colIndex, 1].SetValue(sku.Key);
                        mainSheet.Cells[colIndex, 2].SetValue(sku.Value[0].Description);
                        mainSheet.Cells[colIndex, 3].SetValue(sku.Value[0].Volume);
                        mainSheet.Cells[colIndex, 4].SetValue(sku.Value[0].Price);
                        mainSheet.Cells[colIndex, 4].NumberFormat = "#,##0;-#,##0;-";

                        // Each SKU row restarts at column F and walks the outlets in pharmacyList
                        // order, seven columns at a time, so the values line up with the header
                        // blocks.
                        rowIndex = 5;
                        for(var i =0;i<pharmacyList.Count;i++)
                        {
                            // Matches on the CounterCode stamped in FillData. If an outlet has
                            // several items for this SKU, only the first is used.
                            var mStockMovementItemDTO = sku.Value.FirstOrDefault(x =>x.CounterCode.Equals(pharmacyList[i].CounterCode));
                            if(mStockMovementItemDTO!=null)
                            {
                                mainSheet.Cells[colIndex,rowIndex].SetValue(mStockMovementItemDTO.OpeningQty);
                                mainSheet.Cells[colIndex,rowIndex].NumberFormat = "#,##0;-#,##0;-";

                                // Each movement column is the sum of that field over all days; for
                                // example, Received of 5 and 3 on two days gives 8 under Nhập.
                                mainSheet.Cells[colIndex,rowIndex+1].SetValue(mStockMovementItemDTO.ListStockDays.Sum(x =>x.Received));
                                mainSheet.Cells[colIndex,rowIndex+1].NumberFormat = "#,##0;-#,##0;-";
                                mainSheet.Cells[colIndex,rowIndex+2].SetValue(mStockMovementItemDTO.ListStockDays.Sum(x =>x.TransferIn));
                                mainSheet.Cells[colIndex,rowIndex+2].NumberFormat = "#,##0;-#,##0;-";
                                mainSheet.Cells[colIndex,rowIndex+3].SetValue(mStockMovementItemDTO.ListStockDays.Sum(x =>x.TransferOut));
                                mainSheet.Cells[colIndex,rowIndex+3].NumberFormat = "#,##0;-#,##0;-";
                                mainSheet.Cells[colIndex,rowIndex+4].SetValue(mStockMovementItemDTO.ListStockDays.Sum(x =>x.Issued));
                                mainSheet.Cells[colIndex,rowIndex+4].NumberFormat = "#,##0;-#,##0;-";
                                mainSheet.Cells[colIndex,rowIndex+5].SetValue(mStockMovementItemDTO.ListStockDays.Sum(x =>x.SoldOut));
                                mainSheet.Cells[colIndex,rowIndex+5].NumberFormat = "#,##0;-#,##0;-";

                                // The closing cell is a formula over the block's first five
                                // columns: TĐ + Nhập + Nhập Chuyển − Xuất Chuyển − Xuất. For the
                                // first outlet on row 10 that is =F10+G10+H10-I10-J10.
                                mainSheet.Cells[colIndex,rowIndex+6].Formula = string.Format("={1}{0}+{2}{0}+{3}{0}-{4}{0}-{5}{0}",colIndex+1,mainSheet.Columns[rowIndex].Heading,mainSheet.Columns[rowIndex+1].Heading,mainSheet.Columns[rowIndex+2].Heading,mainSheet.Columns[rowIndex+3].Heading,mainSheet.Columns[rowIndex+4].Heading);
                                mainSheet.Cells[colIndex,rowIndex+6].NumberFormat = "#,##0;-#,##0;-";

                            }else
                            {
                                // An outlet with no item for this SKU gets 0 in all seven of its
                                // columns (k from 0 to 6).
                                for(var k=0;k<=6;k++)
                                {
                                    mainSheet.Cells[colIndex,rowIndex+k].SetValue(0);
                                    mainSheet.Cells[colIndex,rowIndex+k].NumberFormat = "#,##0;-#,##0;-";
                                }
                            }
                            rowIndex = rowIndex + 7;
                        }
                        // Each combined column sums the cells, across all outlet blocks, whose
                        // row-8 label equals this column's label. With two outlets on row 10, T10
                        // is =SUMIF($F$8:$S$8, T$8, $F$10:$S$10). This only works while every
                        // block uses the same label text.
                        mainSheet.Cells[colIndex,rowIndex].Formula = string.Format("=SUMIF($F$8:${0}$8, {1}$8, $F${2}:${0}${2})",mainSheet.Columns[rowIndex -1].Heading,mainSheet.Columns[rowIndex].Heading,colIndex+1);
                        mainSheet.Cells[colIndex,rowIndex+1].Formula = string.Format("=SUMIF($F$8:${0}$8, {1}$8, $F${2}:${0}${2})",mainSheet.Columns[rowIndex -1].Heading,mainSheet.Columns[rowIndex+1].Heading,colIndex+1);
                        mainSheet.Cells[colIndex,rowIndex+2].Formula = string.Format("=SUMIF($F$8:${0}$8, {1}$8, $F${2}:${0}${2})",mainSheet.Columns[rowIndex -1].Heading,mainSheet.Columns[rowIndex+2].Heading,colIndex+1);
                        mainSheet.Cells[colIndex,rowIndex+3].Formula = string.Format("=SUMIF($F$8:${0}$8, {1}$8, $F${2}:${0}${2})",mainSheet.Columns[rowIndex -1].Heading,mainSheet.Columns[rowIndex+3].Heading,colIndex+1);
                        mainSheet.Cells[colIndex,rowIndex+4].Formula = string.Format("=SUMIF($F$8:${0}$8, {1}$8, $F${2}:${0}${2})",mainSheet.Columns[rowIndex -1].Heading,mainSheet.Columns[rowIndex+4].Heading,colIndex+1);
                        mainSheet.Cells[colIndex,rowIndex+5].Formula = string.Format("=SUMIF($F$8:${0}$8, {1}$8, $F${2}:${0}${2})",mainSheet.Columns[rowIndex -1].Heading,mainSheet.Columns[rowIndex+5].Heading,colIndex+1);
                        // The combined closing value repeats the per-outlet formula over the
                        // combined columns, for example =T10+U10+V10-W10-X10.
                        mainSheet.Cells[colIndex,rowIndex+6].Formula = string.Format("={1}{0}+{2}{0}+{3}{0}-{4}{0}-{5}{0}",colIndex+1,mainSheet.Columns[rowIndex+0].Heading,mainSheet.Columns[rowIndex+1].Heading,mainSheet.Columns[rowIndex+2].Heading,mainSheet.Columns[rowIndex+3].Heading,mainSheet.Columns[rowIndex+4].Heading);
                        
                        mainSheet.Cells[colIndex,rowIndex + 0].NumberFormat = mainSheet.Cells[colIndex,rowIndex + 1].NumberFormat = mainSheet.Cells[colIndex,rowIndex + 2].NumberFormat= mainSheet.Cells[colIndex,rowIndex + 3].NumberFormat = mainSheet.Cells[colIndex,rowIndex + 4].NumberFormat = mainSheet.Cells[colIndex,rowIndex + 5].NumberFormat= mainSheet.Cells[colIndex,rowIndex + 6].NumberFormat="#,##0;-#,##0;-";

                        // rowIndex ends one past the combined block; each SKU resets it to 5, so
                        // after the loops it still marks that position.
                        rowIndex += 7;
                        colIndex++;
                        numberOrder++;
                    }

                }

                // Steps back to the last used column (Z with two outlets). When the month has no
                // items at all, rowIndex goes from 5 to 4 and the loop below writes no formulas.
                rowIndex--;
                // Fixed divisor and multiplier for the TT formula; FillDetailData uses the same
                // pair on the detail sheet.
                double tt_sl = 1.1, tt_tl = 0.8;
                mainSheet.Cells[colIndex, 2].SetValue("TOTAL");
                mainSheet.Cells[colIndex, 4].SetValue("SL");
                mainSheet.Cells[colIndex + 1, 4].SetValue("TT");
                // colIndex is now the row after the last SKU. The SL row sums each column from row
                // 10 down to the last SKU row, and the TT row sits directly below it.
                for (int c = 5; c <= rowIndex; c++)
                {
                    mainSheet.Cells[colIndex, c].Formula = string.Format("=SUM({0}10:{0}{1})", mainSheet.Columns[c].Heading, colIndex);
                    mainSheet.Cells[colIndex, c].NumberFormat = "#,##0.00;-#,##0.00;-";
                    // TT sums price (column E) times quantity over the same rows, then divides by
                    // 1000 and by 1.1 and multiplies by 0.8. A single price of 110000 with
                    // quantity 10 gives 1100000 / 1000 = 1100, / 1.1 = 1000, × 0.8 = 800.
                    mainSheet.Cells[colIndex + 1, c].Formula = string.Format("=((SUMPRODUCT($E$10:$E${0}*{1}$10:{1}${0})/1000)/{2})*{3}", colIndex, mainSheet.Columns[c].Heading, tt_sl, tt_tl);
                    mainSheet.Cells[colIndex + 1, c].NumberFormat = "#,##0.00;-#,##0.00;-";
                }

                // Bolds the SL and TT rows (Excel rows colIndex + 1 and colIndex + 2); the next
                // range frames everything from row 7 down to the TT row.
                var range3d = mainSheet[string.Format("A{0}:{1}{2}", colIndex + 1, mainSheet.Columns[rowIndex].Heading, colIndex + 2)];
                range3d.Font.Bold = true;


                var range3 = mainSheet[string.Format("A7:{0}{1}", mainSheet.Columns[rowIndex].Heading, colIndex + 2)];

                range3.Borders.SetAllBorders(Color.Black, BorderLineStyle.Thin);
                range3.Font.Size = 10;

                var range2 = mainSheet[string.Format("A2:{1}{0}", colIndex + 1, mainSheet.Columns[rowIndex].Heading)];
                range2.AutoFitColumns();




            }


        }
        /// <summary>
        /// Writes one outlet's item rows under franchise headers, starting at rowIndex and
        /// advancing it by ref; on return, rowIndex is the SL total row index. When the list is
        /// null or empty it writes nothing and leaves rowIndex unchanged.
        /// </summary>
        private void FillDetailData(List<MStockMovementItemDTO> dtoObjects,Worksheet mainSheet, ref int rowIndex)
        {
            if (dtoObjects != null && dtoObjects.Count > 0)
            {

                int colIndex = 6;
                int numberOrder = 1;
                // Items are grouped by franchise code. Within a group they keep list order, each
                // gets its own row, and numberOrder counts across all groups.
                foreach (var source in dtoObjects.GroupBy(x => x.FranchiseCode).ToDictionary(y => y.Key, y => y.ToList()))
                {
                    mainSheet.Cells[rowIndex, 0].SetValue(source.Value[0].FranchiseCode + " - " + source.Value[0].FranchiseName);
                    var range2d = mainSheet[string.Format("A{0}:E{0}", rowIndex + 1)];
                    range2d.Merge();
                    range2d.FillColor = Color.Blue;
                    range2d.Font.Color = Color.White;
                    rowIndex++;

                    foreach (var dtoObject in source.Value)
                    {
                        mainSheet.Cells[rowIndex, 0].SetValue(numberOrder);
                        mainSheet.Cells[rowIndex, 1].SetValue(dtoObject.Sku);
                        mainSheet.Cells[rowIndex, 2].SetValue(dtoObject.Description);
                        mainSheet.Cells[rowIndex, 3].SetValue(dtoObject.Volume);
                        mainSheet.Cells[rowIndex, 4].SetValue(dtoObject.Price);
                        mainSheet.Cells[rowIndex, 4].NumberFormat = "#,##0;-#,##0;-";
                        // Column F holds the opening quantity, which the first day's closing
                        // formula builds on.
                        mainSheet.Cells[rowIndex, 5].SetValue(dtoObject.OpeningQty);
                        mainSheet.Cells[rowIndex, 5].NumberFormat = "#,##0;-#,##0;-";
                      
                        // Every row with daily entries restarts at column G. After the loop, colIndex is one column
                        // past the row's totals block, and the TOTAL section below uses whatever
                        // the last such row left behind.
                        if (dtoObject.ListStockDays != null && dtoObject.ListStockDays.Count > 0)
                        {
                            colIndex = 6;
                        
                            // The columns line up with PagingSheet's day headers only when
                            // ListStockDays holds one entry per day of FromDate to ToDate, in date
                            // order.
                            foreach (var day in dtoObject.ListStockDays)
                            {
                                mainSheet.Cells[rowIndex, colIndex].SetValue(day.Received);
                                mainSheet.Cells[rowIndex, colIndex].NumberFormat = "#,##0;-#,##0;-";
                                mainSheet.Cells[rowIndex, colIndex + 1].SetValue(day.TransferIn);
                                mainSheet.Cells[rowIndex, colIndex + 1].NumberFormat = "#,##0;-#,##0;-";
                                mainSheet.Cells[rowIndex, colIndex + 2].SetValue(day.TransferOut);
                                mainSheet.Cells[rowIndex, colIndex + 2].NumberFormat = "#,##0;-#,##0;-";
                                mainSheet.Cells[rowIndex, colIndex + 3].SetValue(day.Issued);
                                mainSheet.Cells[rowIndex, colIndex + 3].NumberFormat = "#,##0;-#,##0;-";
                                mainSheet.Cells[rowIndex, colIndex + 4].SetValue(day.SoldOut);
                                mainSheet.Cells[rowIndex, colIndex + 4].NumberFormat = "#,##0;-#,##0;-";
                          
                                // Each day's closing value chains from the column just before its
                                // block. For day one that is the opening quantity in F, giving L7
                                // = F7+G7+H7-I7-J7; day two starts from L, giving R7 =
                                // L7+M7+N7-O7-P7. Bán, at column + 4, is not among the terms.
                                mainSheet.Cells[rowIndex, colIndex + 5].Formula = string.Format("={1}{0}+{2}{0}+{3}{0}-{4}{0}-{5}{0}",
                                    rowIndex + 1, mainSheet.Columns[colIndex - 1].Heading,
                                    mainSheet.Columns[colIndex].Heading,
                                    mainSheet.Columns[colIndex + 1].Heading,
                                    mainSheet.Columns[colIndex + 2].Heading,
                                    mainSheet.Columns[colIndex + 3].Heading);
                                mainSheet.Cells[rowIndex, colIndex + 5].NumberFormat = "#,##0;-#,##0;-";
                                colIndex = colIndex + 6;
                            }
                            // After the day loop, colIndex is the totals block. Each total sums
                            // the day cells whose row-6 label matches its own; for three days, Y7
                            // is =SUMIF($G$6:$X$6, Y$6, $G$7:$X$7).
                            mainSheet.Cells[rowIndex, colIndex].Formula = string.Format("=SUMIF($G$6:${0}$6, {1}$6, $G${2}:${0}${2})",mainSheet.Columns[colIndex -1 ].Heading, mainSheet.Columns[colIndex].Heading, rowIndex + 1);
                            mainSheet.Cells[rowIndex, colIndex + 1].Formula = string.Format("=SUMIF($G$6:${0}$6, {1}$6, $G${2}:${0}${2})",mainSheet.Columns[colIndex -1 ].Heading, mainSheet.Columns[colIndex+1].Heading, rowIndex + 1);
                            mainSheet.Cells[rowIndex, colIndex + 2].Formula = string.Format("=SUMIF($G$6:${0}$6, {1}$6, $G${2}:${0}${2})",mainSheet.Columns[colIndex -1 ].Heading, mainSheet.Columns[colIndex+2].Heading, rowIndex + 1);
                            mainSheet.Cells[rowIndex, colIndex + 3].Formula = string.Format("=SUMIF($G$6:${0}$6, {1}$6, $G${2}:${0}${2})",mainSheet.Columns[colIndex -1 ].Heading, mainSheet.Columns[colIndex+3].Heading, rowIndex + 1);
                            mainSheet.Cells[rowIndex, colIndex + 4].Formula = string.Format("=SUMIF($G$6:${0}$6, {1}$6, $G${2}:${0}${2})",mainSheet.Columns[colIndex -1 ].Heading, mainSheet.Columns[colIndex+4].Heading, rowIndex + 1);
                            // The closing total starts from F, the opening quantity, rather than
                            // from the last day's closing: AD7 = F7+Y7+Z7-AA7-AB7. Argument {1} is
                            // not used by the format string.
                            mainSheet.Cells[rowIndex, colIndex + 5].Formula = string.Format("=F{0}+{2}{0}+{3}{0}-{4}{0}-{5}{0}",
                                    rowIndex + 1, mainSheet.Columns[colIndex - 1].Heading,
                                    mainSheet.Columns[colIndex].Heading,
                                    mainSheet.Columns[colIndex + 1].Heading,
                                    mainSheet.Columns[colIndex + 2].Heading,
                                    mainSheet.Columns[colIndex + 3].Heading);

                            mainSheet.Cells[rowIndex, colIndex + 0].NumberFormat = mainSheet.Cells[rowIndex, colIndex + 1].NumberFormat= mainSheet.Cells[rowIndex, colIndex + 2].NumberFormat = mainSheet.Cells[rowIndex, colIndex + 3].NumberFormat = mainSheet.Cells[rowIndex, colIndex + 4].NumberFormat= mainSheet.Cells[rowIndex, colIndex + 5].NumberFormat ="#,##0;-#,##0;-";
                            // Leaves colIndex one past the totals block (AE in the example), which
                            // is the bound the TOTAL section reads.
                            colIndex = colIndex + 6;
                        }
                        rowIndex++;
                        numberOrder++;
                    }
                }
                // Same TT constants as on the total sheet.
                double tt_sl = 1.1, tt_tl = 0.8;
                mainSheet.Cells[rowIndex, 2].SetValue("TOTAL");
                mainSheet.Cells[rowIndex, 4].SetValue("SL");
                mainSheet.Cells[rowIndex + 1, 4].SetValue("TT");
                // Columns run from F to the last totals column reached by the last row with daily
                // entries. The SL row sums row 7 down to the last item row, because the 0-based
                // TOTAL index equals the 1-based number of the row above it.
                for (int c = 5; c <= colIndex - 1; c++)
                {
                    mainSheet.Cells[rowIndex, c].Formula = string.Format("=SUM({0}7:{0}{1})", mainSheet.Columns[c].Heading, rowIndex);
                    mainSheet.Cells[rowIndex, c].NumberFormat = "#,##0;-#,##0;-";
                    // Same TT arithmetic as on the total sheet, but over rows from 7 down: price ×
                    // quantity summed, then / 1000, / 1.1, × 0.8.
                    mainSheet.Cells[rowIndex + 1, c].Formula = string.Format("=((SUMPRODUCT($E$7:$E${0}*{1}$7:{1}${0})/1000)/{2})*{3}", rowIndex, mainSheet.Columns[c].Heading, tt_sl, tt_tl);
                    mainSheet.Cells[rowIndex + 1, c].NumberFormat = "#,##0;-#,##0;-";
                }

                // rowIndex + 1 and rowIndex + 2 are the Excel numbers of the SL and TT rows, so
                // bolding and borders stop at the TT row.
                var range3d = mainSheet[string.Format("A{0}:{1}{2}", rowIndex + 1, mainSheet.Columns[colIndex - 1].Heading, rowIndex + 2)];
                range3d.Font.Bold = true;
                var range3 = mainSheet[string.Format("A7:{0}{1}", mainSheet.Columns[colIndex - 1].Heading, rowIndex + 2)];

                range3.Borders.SetAllBorders(Color.Black, BorderLineStyle.Thin);
                range3.Font.Size = 10;
            }
        }

        /// <summary>
        /// Returns the abbreviated name of month 1–12 in the current culture; the fixed year does
        /// not affect the name. Any other value makes the DateTime constructor throw
        /// ArgumentOutOfRangeException.
        /// </summary>
        private string GetShortMonthByInt(int month)
        {
            DateTime dt = new DateTime(2015, month, 1);
            return dt.ToString("MMM");
        }


    }

}
