/*
 * Builds the pharmacy daily sales worksheets in a DevExpress workbook, one sheet per
 * MSDReportSheetDTO. IsTotal chooses between a single-counter detail layout and a multi-counter
 * total layout. PagingSheet clones the first worksheet, fills header cells, BA and franchise
 * column headers, one row per day, a totals row and a franchise percentage row, then sets fonts
 * and autofit. The fill helpers pass rowNo and colNo by ref as a moving cursor: each helper starts
 * where the previous one stopped, and the final colNo gives the used width. Data always starts at
 * sheet row 7, which every SUM formula assumes.
 */
using System;
using System.Collections.Generic;
using DevExpress.Spreadsheet;
using BriviRen.Common.Report;
using BriviRen.Transformer.Report.SCO;
using BriviRen.Transformer.Report.DTO;
using System.Drawing;
using BriviRen.Common.Report.Template;
using System.Linq;
using BriviRen.WSProxy.WcfReportService;

namespace BriviRen.Report.Provider
{
	/// <summary>
	/// Supplies the sheet-specific overrides of AbsProvider for this report.
	/// </summary>
	public class PharmacyDailySalesReportProvider : AbsProvider<MSDReportSheetDTO>
	{
        public PharmacyDailySalesReportProvider()
        {

        }

        /// <summary>
        /// Hands the prepared sheet list to the base constructor.
        /// </summary>
        public PharmacyDailySalesReportProvider(List<MSDReportSheetDTO> list) : base(list)
		{

		}

        public override IWorkbook ProvideReport(ReportDTO report, List<AbsConditionTemplate> list, requestCommand command, string counterSender, out string code, out string error, bool isTest = false, IWorkbook workbook = null, List<AbsFilterTemplate> listFilter = null)
        {
            // The incoming command is ignored and requestCommand.PharmacyDailySales is always
            // sent; every other argument, including the out code and error, is forwarded
            // unchanged.
            return base.ProvideReport(report, list, requestCommand.PharmacyDailySales, counterSender, out code, out error, isTest, workbook, listFilter);
        }

        public override string CheckConditionError(AbsSCO sco, ref string code)
        {
            // An empty string means the conditions are valid; a non-empty value names the failing
            // condition.
            var retVal = string.Empty;

            // The month-to-date condition must exist, have a positive year and at least one month;
            // e.g. year 0 or an empty Month list both yield "MTD". The code argument is not
            // changed here.
            if (sco.mtd == null || sco.mtd.year <= 0 || sco.mtd.Month == null || !sco.mtd.Month.Any())
            {
                retVal = "MTD";
            }

            return retVal;
        }

		public override bool PagingSheet(IWorkbook workbook, MSDReportSheetDTO reportDTO, string sheetName)
		{
            // The first worksheet is the template for every generated sheet, so it must already
            // hold the report layout.
            var sheetTemplate = workbook.Worksheets[0];
            Worksheet mainSheet = null;

            // Each call appends a new sheet named sheetName; the template itself is never filled.
            mainSheet = workbook.Worksheets.Add(sheetName);

            // The template content is copied before any cell is written, so labels that the fill
            // methods read or overwrite (such as A2 on the total sheet) already exist.
            ReportUtils.CopyFrom(mainSheet, sheetTemplate, "K");

            var colNo = 0;
            var rowNo = 0;

            // All cell writes are batched between BeginUpdate and EndUpdate; formatting below runs
            // after EndUpdate.
            mainSheet.Cells.BeginUpdate();
            // IsTotal selects the multi-counter layout with one column per BA; otherwise each BA
            // gets a four-column block.
            if (reportDTO.IsTotal)
            {
                FillTotalSheet(reportDTO, mainSheet, ref rowNo, ref colNo);
            }
            else
            {
                FillDetailSheet(reportDTO, mainSheet, ref rowNo, ref colNo);
            }
            mainSheet.Cells.EndUpdate();

            // colNo now holds the last column the fill wrote (e.g. 27, column AB, for two BAs and
            // two franchises on a detail sheet), so header rows 5 and 6 are centred across the
            // whole used width.
            range = mainSheet[string.Format("A5:{0}6", mainSheet.Columns[colNo].Heading)];            
            range.Font.Size = 11;
            range.Alignment.Horizontal = SpreadsheetHorizontalAlignment.Center;
            range.Alignment.Vertical = SpreadsheetVerticalAlignment.Center;

            // After a fill with data, rowNo is the 0-based totals row, so rowNo + 2 as a 1-based
            // number is the percentage row below it; e.g. 11 days give rowNo 17, totals on row 18
            // and percentages on row 19.
            range = mainSheet[string.Format("A7:{0}{1}", mainSheet.Columns[colNo].Heading, rowNo + 2)];
            range.Font.Size = 9;

            // Autofit starts at row 2 so header labels count toward column widths as well as the
            // data.
            range = mainSheet[string.Format("A2:{0}{1}", mainSheet.Columns[colNo].Heading, rowNo + 2)];
            range.AutoFitColumns();

            return true;
		}

        /// <summary>
        /// Fill data for sheet detail
        /// </summary>
        private void FillDetailSheet(MSDReportSheetDTO reportDTO, Worksheet sheet, ref int rowNo, ref int colNo)
        {
            // Header
            sheet.Cells["B3"].SetValue(reportDTO.FromDate);
            // Dates are stored as values with a day/month/year format so the cells stay real
            // dates.
            sheet.Cells["B3"].NumberFormat = "dd/MM/yyyy";
            sheet.Cells["D3"].SetValue(reportDTO.ToDate);
            sheet.Cells["D3"].NumberFormat = "dd/MM/yyyy";
            // D2 holds the single counter this sheet covers.
            sheet.Cells["D2"].SetValue(reportDTO.Counter);
            sheet.Cells["A6"].SetValue(reportDTO.FromDate.Year);

            // The cursor is 0-based: column 12 is M, after the fixed A to K block and spacer L,
            // and row 5 is sheet row 6, the lower header row.
            colNo = 12;
            rowNo = 5;

            #region BA List 
            // With no BAs the cursor stays at column M and the franchise headers start there.
            if (reportDTO.BAList != null && reportDTO.BAList.Count > 0)
            {
                foreach (var item in reportDTO.BAList)
                {
                    // Each BA gets four header cells: its name over the amount column, then Units,
                    // Transactions and New Customers, matching the four values written per BA in
                    // each data row.
                    sheet.Cells[rowNo, colNo].SetValue(item.BAName);
                    sheet.Cells[rowNo, colNo + 1].SetValue("Units");
                    sheet.Cells[rowNo, colNo + 2].SetValue("Transactions");
                    sheet.Cells[rowNo, colNo + 3].SetValue("New Customers");

                    // A1 references are 1-based, hence rowNo + 1; the range is the single header
                    // row across the BA's four columns.
                    range = sheet[string.Format("{0}{1}:{2}{1}", sheet.Columns[colNo].Heading, rowNo + 1, sheet.Columns[colNo + 3].Heading)];
                    range.FillColor = System.Drawing.Color.AliceBlue;
                    range.Borders.SetAllBorders(System.Drawing.Color.Black, BorderLineStyle.Thin);
                    // Advancing by 5 leaves one empty spacer after each BA; e.g. two BAs fill M:P
                    // and R:U, leaving Q and V empty and colNo at 22 (W).
                    colNo += 5;
                }
            }

            #endregion 

            #region Franchise header

            // Continues from the cursor left by the BA loop and moves colNo past the franchise and
            // total columns.
            FillFranchiseHeader(reportDTO, sheet, ref rowNo, ref colNo);

            #endregion 

            #region Report List 

            // With no rows, nothing below is written, including the totals row, and PagingSheet
            // formats using the header cursor.
            if (reportDTO.ReportList != null && reportDTO.ReportList.Count > 0)
            {
                // Data rows start at 0-based row 6, sheet row 7, the start row that every SUM
                // below assumes.
                rowNo = 6;
                colNo = 0;

                foreach (var item in reportDTO.ReportList)
                {
                    // Each row restarts at column A and walks the same column sequence as the
                    // headers. An item whose baInfoList or franchiseInfoList length differs from
                    // BAList or FranchiseList places its values under other headers.
                    colNo = 0;
                    
                    FillDetailNormal(item, sheet, ref rowNo, ref colNo);

                    if (item.baInfoList != null)
                    {
                        foreach (var ba in item.baInfoList)
                        {
                            // The BA amount goes in the column headed by the BA name, followed by
                            // units, transactions and new customers.
                            sheet.Cells[rowNo, colNo].SetValue(ba.Amount);
                            // The three-part format shows thousands-separated integers for
                            // positive and negative values and a dash for zero.
                            sheet.Cells[rowNo, colNo].NumberFormat = "#,##0;-#,##0;-";

                            sheet.Cells[rowNo, colNo + 1].SetValue(ba.Unit);
                            sheet.Cells[rowNo, colNo + 1].NumberFormat = "#,##0;-#,##0;-";

                            sheet.Cells[rowNo, colNo + 2].SetValue(ba.Transaction);
                            sheet.Cells[rowNo, colNo + 2].NumberFormat = "#,##0;-#,##0;-";

                            sheet.Cells[rowNo, colNo + 3].SetValue(ba.NewCustomer);
                            sheet.Cells[rowNo, colNo + 3].NumberFormat = "#,##0;-#,##0;-";

                            // Uses the same 5-column stride as the header loop, keeping values
                            // aligned with their BA headers.
                            colNo += 5;
                        }
                    }

                    // Franchise values start after the last BA spacer; the helper leaves colNo on
                    // the last franchise total column.
                    FillDetail4Franchise(item, sheet, ref rowNo, ref colNo);
                    // After the loop, rowNo points at the first row past the data, where the
                    // totals go.
                    rowNo = rowNo + 1;
                }

                #region Total for normal values

                // The A to K totals cover rows 7 through rowNo; read as 1-based, rowNo is the last
                // data row, e.g. rows 7 to 17 for 11 days.
                FillTotal4DetailNormal(sheet, ref rowNo);
                #endregion

                #region Total 

                // colTmp re-walks the BA blocks from column M with the same stride, leaving rowNo
                // and colNo intact for the franchise totals.
                var colTmp = 12;
                
                if (reportDTO.BAList != null && reportDTO.BAList.Count > 0)
                {
                    foreach (var item in reportDTO.BAList)
                    {
                        // Sums from the first data row down to the row just above the totals row.
                        sheet.Cells[rowNo, colTmp].Formula = string.Format("=SUM({0}7:{0}{1})", sheet.Columns[colTmp].Heading, rowNo);
                        sheet.Cells[rowNo, colTmp].NumberFormat = "#,##0;-#,##0;-";

                        sheet.Cells[rowNo, colTmp + 1].Formula = string.Format("=SUM({0}7:{0}{1})", sheet.Columns[colTmp + 1].Heading, rowNo);
                        sheet.Cells[rowNo, colTmp + 1].NumberFormat = "#,##0;-#,##0;-";

                        sheet.Cells[rowNo, colTmp + 2].Formula = string.Format("=SUM({0}7:{0}{1})", sheet.Columns[colTmp + 2].Heading, rowNo);
                        sheet.Cells[rowNo, colTmp + 2].NumberFormat = "#,##0;-#,##0;-";

                        sheet.Cells[rowNo, colTmp + 3].Formula = string.Format("=SUM({0}7:{0}{1})", sheet.Columns[colTmp + 3].Heading, rowNo);
                        sheet.Cells[rowNo, colTmp + 3].NumberFormat = "#,##0;-#,##0;-";

                        colTmp += 5;
                    }
                }
                // colTmp now marks the first franchise column and colNo the last column written by
                // the final data row; together they bound the franchise totals.
                FillTotal4Franchise(reportDTO, sheet, ref rowNo, colTmp, colNo);
                #endregion
                #region Format

                // Borders skip column C, which FillDetailNormal leaves empty, and extend to rowNo
                // + 1, the 1-based totals row.
                range = sheet[string.Format("A7:B{0}", rowNo + 1)];
                range.Borders.SetAllBorders(System.Drawing.Color.Black, BorderLineStyle.Thin);

                range = sheet[string.Format("D7:K{0}", rowNo + 1)];
                range.Borders.SetAllBorders(System.Drawing.Color.Black, BorderLineStyle.Thin);

                colTmp = 12;

                if (reportDTO.BAList != null && reportDTO.BAList.Count > 0)
                {
                    foreach (var item in reportDTO.BAList)
                    {
                        range = sheet[string.Format("{0}7:{1}{2}", sheet.Columns[colTmp].Heading, sheet.Columns[colTmp + 3].Heading, rowNo + 1)];
                        range.Borders.SetAllBorders(System.Drawing.Color.Black, BorderLineStyle.Thin);

                        // Only the first column of each BA block, its amount, is shaded gray down
                        // to the totals row.
                        range = sheet[string.Format("{0}7:{0}{1}", sheet.Columns[colTmp].Heading, rowNo + 1)];
                        range.FillColor = System.Drawing.Color.Gray;

                        colTmp += 5;
                    }
                }

                // After the BA loop, colTmp again equals the first franchise column.
                if (reportDTO.FranchiseList != null && reportDTO.FranchiseList.Count > 0)
                {
                    range = sheet[string.Format("{0}7:{1}{2}", sheet.Columns[colTmp].Heading, sheet.Columns[colNo].Heading, rowNo + 1)];
                    range.Borders.SetAllBorders(System.Drawing.Color.Black, BorderLineStyle.Thin);

                    // Starts at colTmp - 1 to include the percentage label that
                    // FillTotal4Franchise puts in the spacer column, and runs along the percentage
                    // row.
                    range = sheet[string.Format("{0}{2}:{1}{2}", sheet.Columns[colTmp - 1].Heading, sheet.Columns[colNo].Heading, rowNo + 2)];
                    range.Borders.SetAllBorders(System.Drawing.Color.Black, BorderLineStyle.Thin);
                }

                #endregion
            }

            #endregion 
        }

        /// <summary>
        /// Builds the multi-counter total sheet. Unlike the detail layout, BAs are grouped by
        /// counter and take one amount column each, with a single spacer after all BAs rather than
        /// after each one.
        /// </summary>
        private void FillTotalSheet(MSDReportSheetDTO reportDTO, Worksheet sheet, ref int rowNo, ref int colNo)
        {
            // Header
            sheet.Cells["A2"].SetValue("TOTAL " + sheet.Cells["A2"].Value?.ToString());
            // The A2 title copied from the template is prefixed with TOTAL and C2 is cleared; no
            // counter is written to D2.
            sheet.Cells["C2"].SetValue(string.Empty);
            sheet.Cells["B3"].SetValue(reportDTO.FromDate);
            sheet.Cells["B3"].NumberFormat = "dd/MM/yyyy";
            sheet.Cells["D3"].SetValue(reportDTO.ToDate);
            sheet.Cells["D3"].NumberFormat = "dd/MM/yyyy";
            sheet.Cells["A6"].SetValue(reportDTO.FromDate.Year);

            // Same starting cursor as the detail sheet: column M, sheet row 6.
            colNo = 12;
            rowNo = 5;

            #region BA List 
            if (reportDTO.BAList != null && reportDTO.BAList.Count > 0)
            {
                Color bgColor = System.Drawing.Color.LightCoral;

                // Grouping by CounterInfo gives each counter one contiguous header block. Names
                // are written in group order, so each item's baInfoList must follow that order for
                // amounts to land under the right names.
                foreach (var itemGroup in reportDTO.BAList.GroupBy(x => x.CounterInfo).ToDictionary(y => y.Key, y => y.ToList()))
                {
                    var i = 0;

                    // The counter name goes in sheet row 5, one row above the BA names.
                    sheet.Cells[rowNo - 1, colNo].SetValue(itemGroup.Key);

                    foreach (var item in itemGroup.Value)
                    {
                        sheet.Cells[rowNo, colNo + i].SetValue(item.BAName);
                        i++;
                    }

                    // Read as 1-based, rowNo is sheet row 5, the counter row, so this merges the
                    // counter name across its BA columns; e.g. two BAs from M merge M5:N5.
                    range = sheet[string.Format("{0}{1}:{2}{1}", sheet.Columns[colNo].Heading, rowNo, sheet.Columns[colNo + i - 1].Heading)];
                    range.Merge();
                    range.FillColor = bgColor;
                    range.Borders.SetAllBorders(System.Drawing.Color.Black, BorderLineStyle.Thin);

                    // Alternating fills tell neighbouring counter groups apart.
                    if (bgColor == System.Drawing.Color.LightCoral)
                    {
                        bgColor = System.Drawing.Color.LightGreen;
                    }
                    else
                    {
                        bgColor = System.Drawing.Color.LightCoral;
                    }

                    // Each group advances the cursor by its BA count, with no spacer between
                    // groups.
                    colNo += i;
                }

                // Shades and borders the BA name row, sheet row 6, from M to the last BA column.
                range = sheet[string.Format("M6:{0}{1}", sheet.Columns[colNo - 1].Heading, rowNo + 1)];
                range.FillColor = System.Drawing.Color.AliceBlue;
                range.Borders.SetAllBorders(System.Drawing.Color.Black, BorderLineStyle.Thin);

                // One spacer separates BAs from franchises; e.g. four BAs fill M:P, Q stays empty
                // and franchises start at R.
                colNo += 1;
            }
            #endregion

            #region Franchise header

            FillFranchiseHeader(reportDTO, sheet, ref rowNo, ref colNo);

            #endregion

            #region Report List 
            if (reportDTO.ReportList != null && reportDTO.ReportList.Count > 0)
            {
                rowNo = 6;
                colNo = 0;

                foreach (var item in reportDTO.ReportList)
                {
                    colNo = 0;

                    FillDetailNormal(item, sheet, ref rowNo, ref colNo);

                    // Each BA contributes only its amount, one column per BA, and the spacer is
                    // added only when the row has BA values.
                    if (item.baInfoList != null && item.baInfoList.Count > 0)
                    {
                        foreach (var ba in item.baInfoList)
                        {
                            sheet.Cells[rowNo, colNo].SetValue(ba.Amount);
                            sheet.Cells[rowNo, colNo].NumberFormat = "#,##0;-#,##0;-";

                            colNo += 1;
                        }

                        colNo += 1;
                    }

                    FillDetail4Franchise(item, sheet, ref rowNo, ref colNo);
                    rowNo = rowNo + 1;
                }

                #region Total for normal values

                FillTotal4DetailNormal(sheet, ref rowNo);
                #endregion

                #region Total 

                // Re-walks the one-column BA layout to find where the franchise columns begin.
                var colTmp = 12;

                if (reportDTO.BAList != null && reportDTO.BAList.Count > 0)
                {
                    foreach (var item in reportDTO.BAList)
                    {
                        sheet.Cells[rowNo, colTmp].Formula = string.Format("=SUM({0}7:{0}{1})", sheet.Columns[colTmp].Heading, rowNo);
                        sheet.Cells[rowNo, colTmp].NumberFormat = "#,##0;-#,##0;-";

                        colTmp += 1;
                    }

                    // Skips the spacer so colTmp lands on the first franchise column.
                    colTmp += 1;
                }

                FillTotal4Franchise(reportDTO, sheet, ref rowNo, colTmp, colNo);
                #endregion
                #region Format

                range = sheet[string.Format("A7:B{0}", rowNo + 1)];
                range.Borders.SetAllBorders(System.Drawing.Color.Black, BorderLineStyle.Thin);

                range = sheet[string.Format("D7:K{0}", rowNo + 1)];
                range.Borders.SetAllBorders(System.Drawing.Color.Black, BorderLineStyle.Thin);

                colTmp = 12;

                if (reportDTO.BAList != null && reportDTO.BAList.Count > 0)
                {
                    // The BA block is BAList.Count columns wide starting at M, matching the
                    // one-column-per-BA layout.
                    range = sheet[string.Format("M7:{0}{1}", sheet.Columns[colTmp + reportDTO.BAList.Count - 1].Heading, rowNo + 1)];
                    range.Borders.SetAllBorders(System.Drawing.Color.Black, BorderLineStyle.Thin);

                    // Moves past the BA columns and the spacer to the first franchise column.
                    colTmp += (reportDTO.BAList.Count + 1);
                }

                if (reportDTO.FranchiseList != null && reportDTO.FranchiseList.Count > 0)
                {
                    // Borders the franchise value and total columns down to the totals row, then
                    // the percentage row including its label column.
                    range = sheet[string.Format("{0}7:{1}{2}", sheet.Columns[colTmp].Heading, sheet.Columns[colNo].Heading, rowNo + 1)];
                    range.Borders.SetAllBorders(System.Drawing.Color.Black, BorderLineStyle.Thin);

                    range = sheet[string.Format("{0}{2}:{1}{2}", sheet.Columns[colTmp - 1].Heading, sheet.Columns[colNo].Heading, rowNo + 2)];
                    range.Borders.SetAllBorders(System.Drawing.Color.Black, BorderLineStyle.Thin);
                }

                #endregion
            }

            #endregion
        }

        /// <summary>
        /// Writes franchise header pairs at the cursor: the name in sheet row 5 and Value/Units in
        /// row 6, then a TOTAL FRANCHISES pair. colNo ends two columns past the total pair. With a
        /// null or empty list, nothing is written and the cursor is unchanged.
        /// </summary>
        private void FillFranchiseHeader(MSDReportSheetDTO reportDTO, Worksheet sheet, ref int rowNo, ref int colNo)
        {
            if (reportDTO.FranchiseList != null && reportDTO.FranchiseList.Count > 0)
            {
                Color bgColor = System.Drawing.Color.LightCoral;

                foreach (var item in reportDTO.FranchiseList)
                {
                    sheet.Cells[rowNo - 1, colNo].SetValue(item);
                    sheet.Cells[rowNo, colNo].SetValue("Value");
                    sheet.Cells[rowNo, colNo + 1].SetValue("Units");

                    // Read as 1-based, rowNo is sheet row 5, so this merges the franchise name
                    // across its Value and Units columns.
                    range = sheet[string.Format("{0}{1}:{2}{1}", sheet.Columns[colNo].Heading, rowNo, sheet.Columns[colNo + 1].Heading)];
                    range.Merge();

                    // Colours and borders both header rows of the pair.
                    range = sheet[string.Format("{0}{1}:{2}{3}", sheet.Columns[colNo].Heading, rowNo, sheet.Columns[colNo + 1].Heading, rowNo + 1)];
                    range.FillColor = bgColor;
                    range.Borders.SetAllBorders(System.Drawing.Color.Black, BorderLineStyle.Thin);

                    colNo += 2;

                    // The colour toggles per franchise so adjacent pairs differ.
                    if (bgColor == System.Drawing.Color.LightCoral)
                    {
                        bgColor = System.Drawing.Color.LightGreen;
                    }
                    else
                    {
                        bgColor = System.Drawing.Color.LightCoral;
                    }
                }

                // The total pair follows the last franchise and is filled yellow, apart from the
                // alternating franchise colours.
                sheet.Cells[rowNo - 1, colNo].SetValue("TOTAL FRANCHISES");
                sheet.Cells[rowNo, colNo].SetValue("Value");
                sheet.Cells[rowNo, colNo + 1].SetValue("Units");

                range = sheet[string.Format("{0}{1}:{2}{1}", sheet.Columns[colNo].Heading, rowNo, sheet.Columns[colNo + 1].Heading)];
                range.Merge();

                range = sheet[string.Format("{0}{1}:{2}{3}", sheet.Columns[colNo].Heading, rowNo, sheet.Columns[colNo + 1].Heading, rowNo + 1)];
                range.FillColor = System.Drawing.Color.Yellow;
                range.Borders.SetAllBorders(System.Drawing.Color.Black, BorderLineStyle.Thin);

                colNo += 2;
            }
        }


        /// <summary>
        /// Writes one row's fixed columns: date in A and amount in B, then from D the amount again,
        /// units, transactions, old, new and one-time customers, with two ratio formulas in J and
        /// K. Column C is left empty, and colNo ends at 12 (M), where BA values begin.
        /// </summary>
        private void FillDetailNormal(MSDReportItemDTO item, Worksheet sheet, ref int rowNo, ref int colNo)
        {
            sheet.Cells[rowNo, colNo].SetValue(item.Date);
            // Shows the day and abbreviated month only.
            sheet.Cells[rowNo, colNo].NumberFormat = "d-mmm";
            sheet.Cells[rowNo, colNo + 1].SetValue(item.Amount);
            sheet.Cells[rowNo, colNo + 1].NumberFormat = "#,##0;-#,##0;-";
            // Skips column C.
            colNo += 3;

            sheet.Cells[rowNo, colNo].SetValue(item.Amount);
            sheet.Cells[rowNo, colNo].NumberFormat = "#,##0;-#,##0;-";

            sheet.Cells[rowNo, colNo + 1].SetValue(item.Units);
            sheet.Cells[rowNo, colNo + 1].NumberFormat = "#,##0;-#,##0;-";

            sheet.Cells[rowNo, colNo + 2].SetValue(item.NoTrans);
            sheet.Cells[rowNo, colNo + 2].NumberFormat = "#,##0;-#,##0;-";

            sheet.Cells[rowNo, colNo + 3].SetValue(item.OldCustomer);
            sheet.Cells[rowNo, colNo + 3].NumberFormat = "#,##0;-#,##0;-";

            sheet.Cells[rowNo, colNo + 4].SetValue(item.NewCustomer);
            sheet.Cells[rowNo, colNo + 4].NumberFormat = "#,##0;-#,##0;-";

            sheet.Cells[rowNo, colNo + 5].SetValue(item.OneTimeCustomer);
            sheet.Cells[rowNo, colNo + 5].NumberFormat = "#,##0;-#,##0;-";

            // Average amount per transaction, D / F on the same sheet row (rowNo + 1 is 1-based).
            // IFERROR turns a zero transaction count into 0; e.g. amount 100000 and 4 transactions
            // give 25000.00.
            sheet.Cells[rowNo, colNo + 6].Formula = string.Format("IFERROR({0}{1}/{2}{1},0)", sheet.Columns[colNo].Heading, rowNo + 1, sheet.Columns[colNo + 2].Heading);
            sheet.Cells[rowNo, colNo + 6].NumberFormat = "#,##0.00;-#,##0.00;-";

            // Average units per transaction, E / F, with the same zero guard.
            sheet.Cells[rowNo, colNo + 7].Formula = string.Format("IFERROR({0}{1}/{2}{1},0)", sheet.Columns[colNo + 1].Heading, rowNo + 1, sheet.Columns[colNo + 2].Heading);
            sheet.Cells[rowNo, colNo + 7].NumberFormat = "#,##0.00;-#,##0.00;-";
            // From D (3), adding 9 lands on column M, skipping spacer L.
            colNo += 9;
        }

        /// <summary>
        /// Writes each franchise's amount and units at the cursor, collecting their cell
        /// references, then puts SUM formulas for all amounts and all units in the TOTAL FRANCHISES
        /// pair. colNo is unchanged when the item has no franchise values.
        /// </summary>
        private void FillDetail4Franchise(MSDReportItemDTO item, Worksheet sheet, ref int rowNo, ref int colNo)
        {
            if (item.franchiseInfoList != null && item.franchiseInfoList.Count > 0)
            {
                var letterListSales = new List<string>();
                var letterListUnits = new List<string>();

                foreach (var franchise in item.franchiseInfoList)
                {
                    sheet.Cells[rowNo, colNo].SetValue(franchise.Amount);
                    sheet.Cells[rowNo, colNo].NumberFormat = "#,##0;-#,##0;-";

                    // References are 1-based, hence rowNo + 1; e.g. two franchises from W on row 7
                    // give sums of W7,Y7 and X7,Z7.
                    letterListSales.Add(string.Format("{0}{1}", sheet.Columns[colNo].Heading, rowNo + 1));

                    sheet.Cells[rowNo, colNo + 1].SetValue(franchise.Units);
                    sheet.Cells[rowNo, colNo + 1].NumberFormat = "#,##0;-#,##0;-";

                    letterListUnits.Add(string.Format("{0}{1}", sheet.Columns[colNo + 1].Heading, rowNo + 1));

                    colNo += 2;
                }

                // Amount and units columns alternate, so listing individual cells keeps their
                // totals separate where a contiguous range would not.
                sheet.Cells[rowNo, colNo].Formula = string.Format("=SUM({0})", string.Join(",", letterListSales));
                sheet.Cells[rowNo, colNo].NumberFormat = "#,##0;-#,##0;-";

                sheet.Cells[rowNo, colNo + 1].Formula = string.Format("=SUM({0})", string.Join(",", letterListUnits));
                sheet.Cells[rowNo, colNo + 1].NumberFormat = "#,##0;-#,##0;-";

                // Adding only 1 leaves colNo on the total Units column, the last used column,
                // which PagingSheet and FillTotal4Franchise treat as the right edge.
                colNo += 1;
            }
        }

        /// <summary>
        /// Fills the totals row for the franchise columns from colTmp to colNo and, on the row
        /// below, each franchise's share of the total value. Nothing is written when there are no
        /// franchises.
        /// </summary>
        private void FillTotal4Franchise(MSDReportSheetDTO reportDTO, Worksheet sheet, ref int rowNo, int colTmp, int colNo)
        {
            if (reportDTO.FranchiseList != null && reportDTO.FranchiseList.Count > 0)
            {
                // The percentage label sits one column left of the first franchise, in the spacer
                // column, on the row below the totals.
                sheet.Cells[rowNo + 1, colTmp - 1].SetValue("Tỉ Trọng %");
                sheet.Cells[rowNo + 1, colTmp - 1].FillColor = System.Drawing.Color.Green;

                var color = true;

                // Covers every franchise Value/Units column plus the TOTAL FRANCHISES pair; colNo
                // is the total Units column, so colNo - 1 is the total Value column.
                for (var i = colTmp; i <= colNo; i++)
                {
                    sheet.Cells[rowNo, i].Formula = string.Format("=SUM({0}7:{0}{1})", sheet.Columns[i].Heading, rowNo);
                    sheet.Cells[rowNo, i].NumberFormat = "#,##0;-#,##0;-";

                    // The total pair gets no percentage. The flag alternates so that only Value
                    // columns, starting with colTmp, get one; this assumes colTmp is a Value
                    // column.
                    if (i < colNo - 1)
                    {
                        if (color)
                        {
                            // Share is this franchise's total value divided by the all-franchise
                            // total, on the 1-based totals row; e.g. W18 = 550000 and AA18 =
                            // 1100000 give 50%.
                            sheet.Cells[rowNo + 1, i].Formula = string.Format("=IFERROR({0}{1}/{2}{1},0)", sheet.Columns[i].Heading, rowNo + 1, sheet.Columns[colNo - 1].Heading);
                            sheet.Cells[rowNo + 1, i].NumberFormat = "0%";
                            sheet.Cells[rowNo + 1, i].FillColor = System.Drawing.Color.Green;

                            color = false;
                        }
                        else
                        {
                            color = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Totals row for the fixed columns: SUM of rows 7 to rowNo for B and D to I, with C
        /// skipped.
        /// </summary>
        private void FillTotal4DetailNormal(Worksheet sheet, ref int rowNo)
        {
            sheet.Cells[rowNo, 0].SetValue("Total");

            sheet.Cells[rowNo, 1].Formula = string.Format("=SUM(B7:B{0})", rowNo);
            sheet.Cells[rowNo, 1].NumberFormat = "#,##0;-#,##0;-";

            sheet.Cells[rowNo, 3].Formula = string.Format("=SUM(D7:D{0})", rowNo);
            sheet.Cells[rowNo, 3].NumberFormat = "#,##0;-#,##0;-";

            sheet.Cells[rowNo, 4].Formula = string.Format("=SUM(E7:E{0})", rowNo);
            sheet.Cells[rowNo, 4].NumberFormat = "#,##0;-#,##0;-";

            sheet.Cells[rowNo, 5].Formula = string.Format("=SUM(F7:F{0})", rowNo);
            sheet.Cells[rowNo, 5].NumberFormat = "#,##0;-#,##0;-";

            sheet.Cells[rowNo, 6].Formula = string.Format("=SUM(G7:G{0})", rowNo);
            sheet.Cells[rowNo, 6].NumberFormat = "#,##0;-#,##0;-";

            sheet.Cells[rowNo, 7].Formula = string.Format("=SUM(H7:H{0})", rowNo);
            sheet.Cells[rowNo, 7].NumberFormat = "#,##0;-#,##0;-";

            sheet.Cells[rowNo, 8].Formula = string.Format("=SUM(I7:I{0})", rowNo);
            sheet.Cells[rowNo, 8].NumberFormat = "#,##0;-#,##0;-";

            // The ratios are recomputed from the totals on this same row rather than summed, so J
            // is total amount divided by total transactions.
            sheet.Cells[rowNo, 9].Formula = string.Format("IFERROR(D{0}/F{0},0)", rowNo + 1);
            sheet.Cells[rowNo, 9].NumberFormat = "#,##0.00;-#,##0.00;-";

            sheet.Cells[rowNo, 10].Formula = string.Format("IFERROR(E{0}/F{0},0)", rowNo + 1);
            sheet.Cells[rowNo, 10].NumberFormat = "#,##0.00;-#,##0.00;-";
        }

        /// <summary>
        /// Builds a sample detail sheet: two BAs for the given counter, two franchises and daily
        /// rows from FromDate. Each row has two BA and two franchise entries with fixed values, so
        /// per-row list lengths match the header lists.
        /// </summary>
        private MSDReportSheetDTO TestData(string sheetName, string counter)
        {
            MSDReportSheetDTO retVal = new MSDReportSheetDTO();
            retVal.Counter = counter;
            retVal.FromDate = new DateTime(2015, 11, 01);
            retVal.ToDate = new DateTime(2015, 11, 10);
            retVal.SheetName = sheetName;
            retVal.BAList = new List<MBAInfoDTO>();

            for (int i = 0; i < 2; i++)
            {
                MBAInfoDTO baItem = new MBAInfoDTO();
                baItem.BAName = "BA " + i.ToString() ;
                baItem.CounterInfo = counter;
                retVal.BAList.Add(baItem);
            }

            retVal.FranchiseList = new List<string>();
            for (int i = 0; i < 2; i++)
            {
                retVal.FranchiseList.Add("Franchise " + i.ToString()) ;
            }
            
            retVal.ReportList = new List<MSDReportItemDTO>();
            // i runs 0 to 10 inclusive, giving 11 rows.
            for (int i = 0; i <= 10; i++)
            {
                MSDReportItemDTO item = new MSDReportItemDTO();
                item.Date = retVal.FromDate.AddDays(i);
                item.Amount = 100000;
                item.NewCustomer = 1;
                item.NoTrans = 1;
                item.OldCustomer = 1;
                item.OneTimeCustomer = 1;
                item.Units = 5;

                item.baInfoList = new List<MSDBADTO>();
                for (int j = 0; j < 2; j++)
                {
                    MSDBADTO baInfoItem = new MSDBADTO();
                    baInfoItem.Amount = 50000;
                    baInfoItem.NewCustomer = 1;
                    baInfoItem.Transaction = 1;
                    baInfoItem.Unit = 5;

                    item.baInfoList.Add(baInfoItem);
                }

                item.franchiseInfoList = new List<MSDAxisDTO>();
                for (int j = 0; j < 2; j++)
                {
                    MSDAxisDTO msdAxisItem = new MSDAxisDTO();
                    msdAxisItem.Amount = 50000;
                    msdAxisItem.Units = 5;
                    item.franchiseInfoList.Add(msdAxisItem);
                }

                retVal.ReportList.Add(item);
            }

            return retVal;
        }

        /// <summary>
        /// Builds a sample total sheet with IsTotal set and two BAs per counter. CounterInfo drives
        /// the grouping in FillTotalSheet, and baInfoList is sized 2 × counter count, one amount
        /// per BA column.
        /// </summary>
        private MSDReportSheetDTO TestTotalData(string sheetName, string[] counter)
        {
            MSDReportSheetDTO retVal = new MSDReportSheetDTO();
            retVal.IsTotal = true;
            // Counter holds all counter names joined with commas.
            retVal.Counter = string.Join(",", counter);
            retVal.FromDate = new DateTime(2015, 11, 01);
            retVal.ToDate = new DateTime(2015, 11, 10);
            retVal.SheetName = sheetName;
            retVal.BAList = new List<MBAInfoDTO>();

            foreach (var counterItem in counter)
            {
                for (int i = 0; i < 2; i++)
                {
                    MBAInfoDTO baItem = new MBAInfoDTO();
                    baItem.BAName = "BA " + i.ToString() + " " + counterItem;
                    baItem.CounterInfo = counterItem;
                    retVal.BAList.Add(baItem);
                }
            }

            retVal.FranchiseList = new List<string>();
            for (int i = 0; i < 2; i++)
            {
                retVal.FranchiseList.Add("Franchise " + i.ToString());
            }

            retVal.ReportList = new List<MSDReportItemDTO>();
            for (int i = 0; i <= 10; i++)
            {
                MSDReportItemDTO item = new MSDReportItemDTO();
                item.Date = retVal.FromDate.AddDays(i);
                item.Amount = 100000;
                item.NewCustomer = 1;
                item.NoTrans = 1;
                item.OldCustomer = 1;
                item.OneTimeCustomer = 1;
                item.Units = 5;

                item.baInfoList = new List<MSDBADTO>();
                for (int j = 0; j < (2 * counter.Count()); j++)
                {
                    MSDBADTO baInfoItem = new MSDBADTO();
                    baInfoItem.Amount = 50000;
                    baInfoItem.NewCustomer = 1;
                    baInfoItem.Transaction = 1;
                    baInfoItem.Unit = 5;

                    item.baInfoList.Add(baInfoItem);
                }

                item.franchiseInfoList = new List<MSDAxisDTO>();
                for (int j = 0; j < 2; j++)
                {
                    MSDAxisDTO msdAxisItem = new MSDAxisDTO();
                    msdAxisItem.Amount = 50000;
                    msdAxisItem.Units = 5;
                    item.franchiseInfoList.Add(msdAxisItem);
                }

                retVal.ReportList.Add(item);
            }

            return retVal;
        }
    }
}
