/*
 * Builds the Target KPI workbook by cloning template worksheets and filling them cell by cell from
 * a TargetKPIDTO. PagingSheet copies the counter template (Worksheets[0]) and the boutique
 * template (Worksheets[1]) into new named sheets, repeats the month header block once per month
 * label, and passes each sheet to FillCounterSheet or FillBoutiqueSheet. Those stamp a ten-row
 * sample block per counter and call FillCounterDetail, which writes manager rows through
 * FillManagerItem, other staff rows through FillStaffItem, and then a totals row of SUM and ratio
 * formulas. Each small Fill helper writes a group ending in a ratio column at a column index
 * passed by ref and advances it, so the order of calls fixes the column layout: 26 columns per
 * detail for counters and 30 for boutiques. Row indexes given to Cells[row, col] are zero-based,
 * and formulas add one to turn them into A1 row numbers.
 */
using DevExpress.Spreadsheet;
using BriviRen.Common.Report;
using BriviRen.Common.Report.Template;
using BriviRen.Framework;
using BriviRen.Language;
using BriviRen.Transformer.Report.DTO;
using BriviRen.WSProxy.WcfReportService;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace BriviRen.Report.Provider
{
    /// <summary>
    /// Report provider for the Target KPI export; its PagingSheet override receives a TargetKPIDTO
    /// and returns the filled workbook sheets.
    /// </summary>
    public class TargetKPIProvider : AbsProvider<TargetKPIDTO>
    {
        private const string COUNTER_HEADER_RANGE = "C8:Q12";
        private const string BOUTIQUE_HEADER_RANGE = "C14:R18";
        private const string YTD_HEADER_RANGE = "C20:AH22";
        private const string COUNTER_SHEET = "Counter";
        private const string BOUTIQUE_SHEET = "Boutique";
        private const string YTD_SHEET = "YTD";

        /// <summary>
        /// Used both as a row step (rowIndex + 13 - 8 puts the counter name five rows below the
        /// first manager row) and as the 13-column back-offset to the first weight column in the
        /// boutique formulas.
        /// </summary>
        private const int BEGIN_COUNTER_BOUTIQUE_ROW = 13;
        private const int BEGIN_YTD_ROW = 11;
        /// <summary>
        /// Zero-based index of column D; every detail loop adds 1 before writing, so the first data
        /// group of a row starts at index 4 (column E).
        /// </summary>
        private const int BEGIN_COLUMN = 3;
        private const int BEGIN_HEAR_ROW = 8;

        private const int COUNTER_SECTION = 15;
        private const int BOUTIQUE_SECTION = 16;

        public TargetKPIProvider()
        {
            // Sets the inherited default sheet count to 2; PagingSheet copies from Worksheets[0]
            // for counters and Worksheets[1] for boutiques.
            _NUMBER_DEFAULT_SHEET = 2;
        }

        public override IWorkbook ProvideReport(
            ReportDTO report, 
            List<AbsConditionTemplate> list, 
            requestCommand command, 
            string counterSender, 
            out string code, 
            out string error, 
            bool isTest = false,
            IWorkbook workbook = null,
            List<AbsFilterTemplate> listFilter = null)
        {
            // The command argument is ignored and EXCEL_TARGET_KPI_TAB is always passed to the
            // base provider; every other argument is forwarded unchanged.
            return base.ProvideReport(report, list, requestCommand.EXCEL_TARGET_KPI_TAB, counterSender, out code, out error, isTest, workbook, listFilter);
        }

        #region Private Methods

        /// <summary>
        /// Adds up to two sheets named after sheetName, one for counters and one for boutiques,
        /// each only when its list is non-null and non-empty. The template sheets it copies from
        /// are left in the workbook.
        /// </summary>
        public override bool PagingSheet(IWorkbook workbook, TargetKPIDTO reportDTO, string sheetName)
        {
            int BEGIN_HEAR_COL = 3;
            // Column count of one month block: C6:AB16 spans 26 columns and C6:AF16 spans 30, the
            // same per-detail step that FillStaffItem and FillManagerItem walk for counters and
            // boutiques.
            int COUNTER_CYCLE_WIDTH = 26;
            int BOUTIQUE_CYCLE_WIDTH = 30;
            int END_HEAR_COL = 0;

            // A null or empty counter list skips the counter sheet entirely.
            if (reportDTO.Counters != null && reportDTO.Counters.Any())
            {
                Worksheet counterSheet = workbook.Worksheets[0];
                Worksheet sheetCounter = null;
                sheetCounter = workbook.Worksheets.Add(string.Format("{0} - Counter", sheetName));
                ReportUtils.CopyFrom(sheetCounter, counterSheet, "V");
                // Header cells: B4 holds the start date and E4 the end date, both as dd/MM/yyyy
                // and left-aligned; B5 holds the brand name.
                sheetCounter.Cells["B4"].SetValue(reportDTO.FromDate);
                sheetCounter.Cells["B4"].NumberFormat = "dd/MM/yyyy";
                sheetCounter.Cells["B4"].Alignment.Horizontal = SpreadsheetHorizontalAlignment.Left;
                sheetCounter.Cells["E4"].SetValue(reportDTO.ToDate);
                sheetCounter.Cells["E4"].NumberFormat = "dd/MM/yyyy";
                sheetCounter.Cells["E4"].Alignment.Horizontal = SpreadsheetHorizontalAlignment.Left;
                sheetCounter.Cells["B5"].SetValue(reportDTO.BrandName);

                // Month block template, rows 6 to 16 and columns C to AB; the first month uses it
                // in place and each later month gets a copy placed to its right.
                Range headerRange = sheetCounter.Range[string.Format("C6:AB16")];
                // Batches the header copies and all per-counter writes until the matching
                // EndUpdate after FillCounterSheet returns.
                sheetCounter.Cells.BeginUpdate();
                for (int i = 0; i < reportDTO.MonthLabels.Count; i++)
                {
                    if (i != 0)
                    {
                        // For month i the copy spans zero-based columns 2+26i to 27+26i; for i = 1
                        // that is AC to BB, the 26 columns right after AB.
                        string colFrom = sheetCounter.Columns[BEGIN_HEAR_COL + COUNTER_CYCLE_WIDTH * i - 1].Heading;
                        string colTo = sheetCounter.Columns[BEGIN_HEAR_COL + COUNTER_CYCLE_WIDTH * (i + 1) - 1 - 1].Heading;
                        sheetCounter.Range[string.Format("{0}6:{1}16", colFrom, colTo)].CopyFrom(headerRange);
                    }
                    // The label goes in row 6, one column into each block at index 3+26i: D6, AD6
                    // and BD6 for three months.
                    sheetCounter.Cells[string.Format("{0}6", sheetCounter.Columns[BEGIN_HEAR_COL + COUNTER_CYCLE_WIDTH * i].Heading)].SetValue(reportDTO.MonthLabels[i]);
                }

                // Last column of the area FillCounterSheet copies per counter, 1 + 26*(months +
                // 1). With three labels that is index 105, one full block width past index 79,
                // where the last month header ends.
                END_HEAR_COL = BEGIN_HEAR_COL - 1 + COUNTER_CYCLE_WIDTH * (reportDTO.MonthLabels.Count + 1) - 1;
                FillCounterSheet(sheetCounter, reportDTO.Counters, END_HEAR_COL);
                sheetCounter.Cells.EndUpdate();
            }

            if (reportDTO.Boutiques != null && reportDTO.Boutiques.Any())
            {
                // Boutique sheet is built the same way from the second template sheet, with a
                // 30-column month block.
                Worksheet boutiqueSheet = workbook.Worksheets[1];
                Worksheet sheetBoutique = null;
                sheetBoutique = workbook.Worksheets.Add(string.Format("{0} - Boutique", sheetName));
                ReportUtils.CopyFrom(sheetBoutique, boutiqueSheet, "Z");
                sheetBoutique.Cells["B4"].SetValue(reportDTO.FromDate);
                sheetBoutique.Cells["B4"].NumberFormat = "dd/MM/yyyy";
                sheetBoutique.Cells["B4"].Alignment.Horizontal = SpreadsheetHorizontalAlignment.Left;
                sheetBoutique.Cells["E4"].SetValue(reportDTO.ToDate);
                sheetBoutique.Cells["E4"].NumberFormat = "dd/MM/yyyy";
                sheetBoutique.Cells["E4"].Alignment.Horizontal = SpreadsheetHorizontalAlignment.Left;
                sheetBoutique.Cells["B5"].SetValue(reportDTO.BrandName);

                Range headerRange = sheetBoutique.Range[string.Format("C6:AF16")];
                sheetBoutique.Cells.BeginUpdate();
                for (int i = 0; i < reportDTO.MonthLabels.Count; i++)
                {
                    if (i != 0)
                    {
                        // For month i the copy spans columns 2+30i to 31+30i; for i = 1 that is
                        // indexes 32 to 61, AG to BJ.
                        string colFrom = sheetBoutique.Columns[BEGIN_HEAR_COL + BOUTIQUE_CYCLE_WIDTH * i - 1].Heading;
                        string colTo = sheetBoutique.Columns[BEGIN_HEAR_COL + BOUTIQUE_CYCLE_WIDTH * (i + 1) - 1 - 1].Heading;
                        sheetBoutique.Range[string.Format("{0}6:{1}16", colFrom, colTo)].CopyFrom(headerRange);
                    }
                    sheetBoutique.Cells[string.Format("{0}6", sheetBoutique.Columns[BEGIN_HEAR_COL + BOUTIQUE_CYCLE_WIDTH * i].Heading)].SetValue(reportDTO.MonthLabels[i]);
                }

                // Same rule with the boutique width, 1 + 30*(months + 1); three labels give index
                // 121.
                END_HEAR_COL = BEGIN_HEAR_COL - 1 + BOUTIQUE_CYCLE_WIDTH * (reportDTO.MonthLabels.Count + 1) - 1;
                FillBoutiqueSheet(sheetBoutique, reportDTO.Boutiques, END_HEAR_COL);
                sheetBoutique.Cells.EndUpdate();
            }

            // Returns true in every case, including when both lists are empty and no sheet is
            // added.
            return true;
        }

        /// <summary>
        /// Stamps one copy of the sample block per counter, fills it through FillCounterDetail, and
        /// removes the sample rows once all counters are drawn.
        /// </summary>
        private void FillCounterSheet(Worksheet counterSheet, List<TargetKPICounterDTO> counters, int couEndCol)
        {
            int sample_height = 9;
            // Rows 7 to 16 (7 + 9), ten rows across to the end column computed by PagingSheet,
            // serve as the per-counter template.
            Range sample_range = counterSheet[string.Format("A7:{0}{1}", counterSheet.Columns[couEndCol].Heading, 7 + sample_height)];
            int current_row = 17;

            foreach (TargetKPICounterDTO item in counters)
            {

                // current_row is used here as a 1-based A1 row, so the first copy fills rows 17 to
                // 26, directly below the sample.
                counterSheet.Range[string.Format("A{0}:{1}{2}", current_row, counterSheet.Columns[couEndCol].Heading, current_row + sample_height)].CopyFrom(sample_range);
                // Read as a zero-based index, the block start plus 2 is the fourth row of the
                // copy, where FillCounterDetail writes the first manager row. FillCounterDetail
                // then moves current_row past the rows it used and inserted, and the extra 1 below
                // sets where the next copy begins.
                current_row += 2;
                this.FillCounterDetail(counterSheet, item, ref current_row);
                current_row += 1;
            }

            // The sample rows are removed only after every copy is made, since each copy reads
            // from them; deleting the whole rows moves all filled blocks up by ten rows.
            counterSheet.DeleteCells(sample_range, DeleteMode.EntireRow);
        }

        /// <summary>
        /// Same as FillCounterSheet, but with the boutique flag set so FillCounterDetail uses the
        /// 30-column layout.
        /// </summary>
        private void FillBoutiqueSheet(Worksheet boutiqueSheet, List<TargetKPICounterDTO> counters, int bouEndCol)
        {
            int sample_height = 9;
            Range sample_range = boutiqueSheet[string.Format("A7:{0}{1}", boutiqueSheet.Columns[bouEndCol].Heading, 7 + sample_height)];
            int current_row = 17;

            foreach (TargetKPICounterDTO item in counters)
            {

                boutiqueSheet.Range[string.Format("A{0}:{1}{2}", current_row, boutiqueSheet.Columns[bouEndCol].Heading, current_row + sample_height)].CopyFrom(sample_range);
                current_row += 2;
                this.FillCounterDetail(boutiqueSheet, item, ref current_row, true);
                current_row += 1;
            }

            boutiqueSheet.DeleteCells(sample_range, DeleteMode.EntireRow);
        }

        /// <summary>
        /// Fills one counter block starting at zero-based rowIndex and leaves rowIndex past it.
        /// Staff titled CM become manager rows, every other title becomes a staff row, both in
        /// input order, and a totals row follows the staff rows.
        /// </summary>
        private void FillCounterDetail(Worksheet mainSheet, TargetKPICounterDTO counter, ref int rowIndex, bool boutiqueFlag = false)
        {
            // The counter name is written before any row is inserted, so extra manager rows push
            // it down with the rest of the block.
            mainSheet.Cells[rowIndex + BEGIN_COUNTER_BOUTIQUE_ROW - 8, 0].SetValue(counter.CounterName);
            if (counter.TargetStaffs != null && counter.TargetStaffs.Any())
            {
                // Split on StaffTitle equal to STAFF_TITLE_CM; BAList below takes every other
                // title.
                List<TargetKPIStaffDTO> CMList = counter.TargetStaffs.Where(x => x.StaffTitle.Equals(Constants.STAFF_TITLE_CM)).ToList();
                if (CMList != null && CMList.Any())
                {
                    // The block has room for one manager row; inserting count - 1 rows above it
                    // gives one row per manager, so three managers insert two rows.
                    if (CMList.Count > 1)
                        mainSheet.Rows.Insert(rowIndex, CMList.Count - 1);

                    int headerRow = rowIndex;
                    int END_COL_INDEX = BEGIN_COLUMN;
                    foreach (TargetKPIStaffDTO cm in CMList)
                    {
                        mainSheet.Cells[rowIndex, 1].SetValue(cm.StaffName);
                        // headerRow - 1 is passed as the 1-based A1 row of the weight cells, which
                        // sits two rows above the first manager row.
                        END_COL_INDEX = this.FillManagerItem(mainSheet, cm, rowIndex, boutiqueFlag, headerRow - 1);
                        rowIndex += 1;
                    }

                    // A1 rows headerRow+1 to rowIndex are exactly the zero-based manager rows
                    // headerRow to rowIndex-1, so only those rows get font 13 and thin black
                    // borders.
                    Range range = mainSheet[string.Format("A{0}:{1}{2}", headerRow + 1, mainSheet.Columns[END_COL_INDEX - 1].Heading, rowIndex)];
                    range.Font.Size = 13;
                    range.Font.Name = "Calibri";
                    range.Borders.SetAllBorders(System.Drawing.Color.Black, BorderLineStyle.Thin);
                    // Steps back onto the last manager row, so the +5 below is measured from it.
                    rowIndex -= 1;
                }

                // Staff rows are inserted one row below this point: six rows below the last
                // manager row, or six rows below the block start when there are no managers.
                rowIndex += 5;
                List<TargetKPIStaffDTO> BAList = counter.TargetStaffs.Where(x => !x.StaffTitle.Equals(Constants.STAFF_TITLE_CM)).ToList();
                if (BAList != null && BAList.Any())
                {
                    // Inserting BAList.Count rows at rowIndex + 1 pushes the template row that was
                    // there down to just past the staff rows; after the loop rowIndex lands on it
                    // and the totals go there.
                    mainSheet.Rows.Insert(rowIndex + 1, BAList.Count);
                    rowIndex += 1;

                    int headerRow = rowIndex;
                    int END_COL_INDEX = BEGIN_COLUMN;
                    // Running Re and Tg sums for the three 3M pairs, one slot per detail, sized
                    // from the first staff entry's detail count whatever its title. FillStaffItem
                    // adds each person's values in place, indexing these lists by detail.
                    List<Decimal> total3MValue1Re = new decimal[counter.TargetStaffs[0].TargetDetails.Count].ToList();
                    List<Decimal> total3MValue2Re = new decimal[counter.TargetStaffs[0].TargetDetails.Count].ToList();
                    List<Decimal> total3MValue3Re = new decimal[counter.TargetStaffs[0].TargetDetails.Count].ToList();
                    List<Decimal> total3MValue1Tg = new decimal[counter.TargetStaffs[0].TargetDetails.Count].ToList();
                    List<Decimal> total3MValue2Tg = new decimal[counter.TargetStaffs[0].TargetDetails.Count].ToList();
                    List<Decimal> total3MValue3Tg = new decimal[counter.TargetStaffs[0].TargetDetails.Count].ToList();
                    foreach (TargetKPIStaffDTO ba in BAList)
                    {
                        mainSheet.Cells[rowIndex, 1].SetValue(ba.StaffName);
                        // headerRow - 2 is the 1-based row of the weight cells, three rows above
                        // the first staff row; the totals formulas below read the same row.
                        END_COL_INDEX = this.FillStaffItem(mainSheet, ba, rowIndex, boutiqueFlag, headerRow - 2,
                            total3MValue1Re, total3MValue2Re, total3MValue3Re, total3MValue1Tg, total3MValue2Tg, total3MValue3Tg);
                        rowIndex += 1;
                    }

                    // Same row mapping as for managers: only the staff rows are formatted, here at
                    // font 11.
                    Range range = mainSheet[string.Format("A{0}:{1}{2}", headerRow + 1, mainSheet.Columns[END_COL_INDEX - 1].Heading, rowIndex)];
                    range.Font.Size = 11;
                    range.Font.Name = "Calibri";
                    range.Borders.SetAllBorders(System.Drawing.Color.Black, BorderLineStyle.Thin);

                    // Sum
                    END_COL_INDEX = BEGIN_COLUMN;
                    // The totals row retraces the per-staff column walk so each formula sits under
                    // the column it totals: +1 per detail, then the same groups, stepping 26
                    // columns per detail for counters and 30 for boutiques.
                    for (int i = 0; i < counter.TargetStaffs[0].TargetDetails.Count; i++)
                    {
                        END_COL_INDEX += 1;
                        // SUM over 1-based rows headerRow+1 to rowIndex, i.e. the staff rows; the
                        // ratio column divides the two sums rather than adding up per-row ratios.
                        this.FillTotal(mainSheet, rowIndex, ref END_COL_INDEX, headerRow, rowIndex - 1);
                        this.FillTotal(mainSheet, rowIndex, ref END_COL_INDEX, headerRow, rowIndex - 1);
                        if (!boutiqueFlag)
                        {
                            this.FillTotal(mainSheet, rowIndex, ref END_COL_INDEX, headerRow, rowIndex - 1);
                            // Weighted target %: each group's ratio in this row times the weight
                            // cell above that group's first column. With the detail starting at
                            // index 4, ratios come from 6, 9 and 12, weights from columns 4, 7 and
                            // 10, and the result is written at 13.
                            mainSheet.Cells[rowIndex, END_COL_INDEX].Formula = string.Format("={0}{6}*{1}${7}+{2}{6}*{3}${7}+{4}{6}*{5}${7}",
                                mainSheet.Columns[END_COL_INDEX - 7].Heading, mainSheet.Columns[END_COL_INDEX - 9].Heading, 
                                mainSheet.Columns[END_COL_INDEX - 4].Heading, mainSheet.Columns[END_COL_INDEX - 6].Heading, 
                                mainSheet.Columns[END_COL_INDEX - 1].Heading, mainSheet.Columns[END_COL_INDEX - 3].Heading, 
                                rowIndex + 1, headerRow - 2);
                            mainSheet.Cells[rowIndex, END_COL_INDEX].NumberFormat = "0%";
                            END_COL_INDEX += 3;

                            // The summed 3M values go in as literal fractions, so the result is
                            // the ratio of the totals: two staff with sale Re 100 and 300 against
                            // Tg 200 and 200 put 400/400 in the formula. InvariantCulture keeps a
                            // period as the decimal separator so the formula parses under any
                            // locale, and IFERROR gives 0 for a zero target.
                            mainSheet.Cells[rowIndex, END_COL_INDEX].Formula = string.Format("=IFERROR({0}*{1}${6},)+IFERROR({2}*{3}${6},)+IFERROR({4}*{5}${6},)",
                                string.Format(CultureInfo.InvariantCulture, "{0}/{1}", total3MValue1Re[i], total3MValue1Tg[i]), mainSheet.Columns[END_COL_INDEX - 12].Heading,
                                string.Format(CultureInfo.InvariantCulture, "{0}/{1}", total3MValue2Re[i], total3MValue2Tg[i]), mainSheet.Columns[END_COL_INDEX - 9].Heading,
                                string.Format(CultureInfo.InvariantCulture, "{0}/{1}", total3MValue3Re[i], total3MValue3Tg[i]), mainSheet.Columns[END_COL_INDEX - 6].Heading,
                                headerRow - 2);
                            mainSheet.Cells[rowIndex, END_COL_INDEX].NumberFormat = "0%";
                            END_COL_INDEX += 3;
                        }
                        else
                        {
                            // The boutique service group has three value columns (Tg, Re, TTMin),
                            // so it is summed column by column here instead of through FillTotal,
                            // which handles two.
                            mainSheet.Cells[rowIndex, END_COL_INDEX].Formula = string.Format("=SUM({0}{1}:{0}{2})", mainSheet.Columns[END_COL_INDEX].Heading, headerRow + 1, rowIndex);
                            mainSheet.Cells[rowIndex, END_COL_INDEX].NumberFormat = "#,##0;-#,##0;-";
                            END_COL_INDEX += 1;

                            mainSheet.Cells[rowIndex, END_COL_INDEX].Formula = string.Format("=SUM({0}{1}:{0}{2})", mainSheet.Columns[END_COL_INDEX].Heading, headerRow + 1, rowIndex);
                            mainSheet.Cells[rowIndex, END_COL_INDEX].NumberFormat = "#,##0;-#,##0;-";
                            END_COL_INDEX += 1;

                            mainSheet.Cells[rowIndex, END_COL_INDEX].Formula = string.Format("=SUM({0}{1}:{0}{2})", mainSheet.Columns[END_COL_INDEX].Heading, headerRow + 1, rowIndex);
                            mainSheet.Cells[rowIndex, END_COL_INDEX].NumberFormat = "#,##0;-#,##0;-";
                            END_COL_INDEX += 1;

                            // Ratio is Re over Tg, two and three columns back, skipping TTMin, as
                            // FillServiceDoingTarget does on each staff row.
                            mainSheet.Cells[rowIndex, END_COL_INDEX].Formula = string.Format("=IFERROR({0}{1}/{2}{1},)", mainSheet.Columns[END_COL_INDEX - 2].Heading, rowIndex + 1, mainSheet.Columns[END_COL_INDEX - 3].Heading);
                            mainSheet.Cells[rowIndex, END_COL_INDEX].NumberFormat = "0%";
                            END_COL_INDEX += 1;

                            // Boutique weighting: with the detail starting at index 4, ratios at
                            // 6, 9 and 13 times weights at 4, 7 and 10, written at 14.
                            mainSheet.Cells[rowIndex, END_COL_INDEX].Formula = string.Format("={0}{6}*{1}${7}+{2}{6}*{3}${7}+{4}{6}*{5}${7}",
                                mainSheet.Columns[END_COL_INDEX - 8].Heading, mainSheet.Columns[END_COL_INDEX - 10].Heading,
                                mainSheet.Columns[END_COL_INDEX - 5].Heading, mainSheet.Columns[END_COL_INDEX - 7].Heading,
                                mainSheet.Columns[END_COL_INDEX - 1].Heading, mainSheet.Columns[END_COL_INDEX - 4].Heading,
                                rowIndex + 1, headerRow - 2);
                            mainSheet.Cells[rowIndex, END_COL_INDEX].NumberFormat = "0%";
                            END_COL_INDEX += 3;

                            // The offset 13 here is a column count, the same back-offset
                            // FillStaffItem uses, reaching weight column 4 from column 17.
                            mainSheet.Cells[rowIndex, END_COL_INDEX].Formula = string.Format("=IFERROR({0}*{1}${6},)+IFERROR({2}*{3}${6},)+IFERROR({4}*{5}${6},)",
                                string.Format(CultureInfo.InvariantCulture, "{0}/{1}", total3MValue1Re[i], total3MValue1Tg[i]), mainSheet.Columns[END_COL_INDEX - BEGIN_COUNTER_BOUTIQUE_ROW].Heading,
                                string.Format(CultureInfo.InvariantCulture, "{0}/{1}", total3MValue2Re[i], total3MValue2Tg[i]), mainSheet.Columns[END_COL_INDEX - 10].Heading,
                                string.Format(CultureInfo.InvariantCulture, "{0}/{1}", total3MValue3Re[i], total3MValue3Tg[i]), mainSheet.Columns[END_COL_INDEX - 7].Heading,
                                headerRow - 2);
                            mainSheet.Cells[rowIndex, END_COL_INDEX].NumberFormat = "0%";
                            END_COL_INDEX += 3;
                            // Transaction totals; in the boutique layout this group follows the
                            // two 3-column % areas.
                            this.FillTotal(mainSheet, rowIndex, ref END_COL_INDEX, headerRow, rowIndex - 1);
                        }
                        // New customer, APT and UPT totals, the last with two decimals to match
                        // FillUPT.
                        this.FillTotal(mainSheet, rowIndex, ref END_COL_INDEX, headerRow, rowIndex - 1);
                        this.FillTotal(mainSheet, rowIndex, ref END_COL_INDEX, headerRow, rowIndex - 1);
                        this.FillTotal(mainSheet, rowIndex, ref END_COL_INDEX, headerRow, rowIndex - 1, "#,##0.00;-#,##0.00;-");
                        // Skips the trailing gap column so the next detail starts a full block
                        // width on.
                        END_COL_INDEX += 1;
                    }
                }
                else
                {
                    // Without staff rows, this lands on the row that would otherwise hold the
                    // totals, so the +2 below ends at the same relative place.
                    rowIndex += 1;
                }

                // Moves past the totals row and one more row.
                rowIndex += 2;
            }
            else
            {
                // No staff: step over the untouched copied block and the empty row after it, as
                // a counter with one manager and no other staff does.
                rowIndex += 8;
            }
        }

        /// <summary>
        /// Writes one non-manager row across every detail and returns the column after the last one
        /// written. Counter layout per detail (26 columns): skipped column, sales, personal,
        /// transactions, weighted %, 3M %, new customer, APT, UPT, gap. Boutique layout (30): the
        /// four-column service group takes the place of transactions, which move after the two %
        /// areas. It also adds this person's 3M values into the shared per-detail sums, so it must
        /// run for every staff row before FillCounterDetail writes the totals row.
        /// </summary>
        private int FillStaffItem(Worksheet mainSheet, TargetKPIStaffDTO staff, int rowIndex, bool boutiqueFlag, int headerRow,
            List<Decimal> total3MValue1Re, List<Decimal> total3MValue2Re, List<Decimal> total3MValue3Re, List<Decimal> total3MValue1Tg, List<Decimal> total3MValue2Tg, List<Decimal> total3MValue3Tg)
        {
            int BEGIN_COL_INDEX = BEGIN_COLUMN;
            for (int i = 0; i < staff.TargetDetails.Count; i++)
            {
                BEGIN_COL_INDEX += 1;
                this.FillSaleTotal(mainSheet, staff.TargetDetails[i], rowIndex, ref BEGIN_COL_INDEX);
                // Sums are updated right after each group is written, at slot i; the six lists
                // need at least as many slots as this person has details.
                total3MValue1Re[i] += staff.TargetDetails[i].SaleTotal3MRe;
                total3MValue1Tg[i] += staff.TargetDetails[i].SaleTotal3MTg;
                this.FillInvidualSaleTarget(mainSheet, staff.TargetDetails[i], rowIndex, ref BEGIN_COL_INDEX);
                total3MValue2Re[i] += staff.TargetDetails[i].Personal3MRe;
                total3MValue2Tg[i] += staff.TargetDetails[i].Personal3MTg;
                if (!boutiqueFlag)
                {
                    this.FillNoOfTRNSTarget(mainSheet, staff.TargetDetails[i], rowIndex, ref BEGIN_COL_INDEX);
                    total3MValue3Re[i] += staff.TargetDetails[i].Transaction3MRe;
                    total3MValue3Tg[i] += staff.TargetDetails[i].Transaction3MTg;
                    // Total Target %
                    mainSheet.Cells[rowIndex, BEGIN_COL_INDEX].Formula = string.Format("={0}{6}*{1}${7}+{2}{6}*{3}${7}+{4}{6}*{5}${7}",
                        mainSheet.Columns[BEGIN_COL_INDEX - 7].Heading, mainSheet.Columns[BEGIN_COL_INDEX - 9].Heading, 
                        mainSheet.Columns[BEGIN_COL_INDEX - 4].Heading, mainSheet.Columns[BEGIN_COL_INDEX - 6].Heading, 
                        mainSheet.Columns[BEGIN_COL_INDEX - 1].Heading, mainSheet.Columns[BEGIN_COL_INDEX - 3].Heading, 
                        rowIndex + 1, headerRow);
                    mainSheet.Cells[rowIndex, BEGIN_COL_INDEX].NumberFormat = "0%";
                    BEGIN_COL_INDEX += 3;

                    mainSheet.Cells[rowIndex, BEGIN_COL_INDEX].Formula = string.Format("=IFERROR({0}*{1}${6},)+IFERROR({2}*{3}${6},)+IFERROR({4}*{5}${6},)",
                        string.Format(CultureInfo.InvariantCulture, "{0}/{1}", staff.TargetDetails[i].SaleTotal3MRe, staff.TargetDetails[i].SaleTotal3MTg), mainSheet.Columns[BEGIN_COL_INDEX - 12].Heading,
                        string.Format(CultureInfo.InvariantCulture, "{0}/{1}", staff.TargetDetails[i].Personal3MRe, staff.TargetDetails[i].Personal3MTg), mainSheet.Columns[BEGIN_COL_INDEX - 9].Heading,
                        string.Format(CultureInfo.InvariantCulture, "{0}/{1}", staff.TargetDetails[i].Transaction3MRe, staff.TargetDetails[i].Transaction3MTg), mainSheet.Columns[BEGIN_COL_INDEX - 6].Heading,
                        headerRow);
                    mainSheet.Cells[rowIndex, BEGIN_COL_INDEX].NumberFormat = "0%";
                    BEGIN_COL_INDEX += 3;
                }
                else
                {
                    this.FillServiceDoingTarget(mainSheet, staff.TargetDetails[i], rowIndex, ref BEGIN_COL_INDEX);
                    // Service 3M values are cast to decimal to add into the running sums.
                    total3MValue3Re[i] += (Decimal)staff.TargetDetails[i].ServiceDoing3MRe;
                    total3MValue3Tg[i] += (Decimal)staff.TargetDetails[i].ServiceDoing3MTg;
                    // Total Target %
                    mainSheet.Cells[rowIndex, BEGIN_COL_INDEX].Formula = string.Format("={0}{6}*{1}${7}+{2}{6}*{3}${7}+{4}{6}*{5}${7}",
                        mainSheet.Columns[BEGIN_COL_INDEX - 8].Heading, mainSheet.Columns[BEGIN_COL_INDEX - 10].Heading,
                        mainSheet.Columns[BEGIN_COL_INDEX - 5].Heading, mainSheet.Columns[BEGIN_COL_INDEX - 7].Heading,
                        mainSheet.Columns[BEGIN_COL_INDEX - 1].Heading, mainSheet.Columns[BEGIN_COL_INDEX - 4].Heading,
                        rowIndex + 1, headerRow);
                    mainSheet.Cells[rowIndex, BEGIN_COL_INDEX].NumberFormat = "0%";
                    BEGIN_COL_INDEX += 3;

                    mainSheet.Cells[rowIndex, BEGIN_COL_INDEX].Formula = string.Format("=IFERROR({0}*{1}${6},)+IFERROR({2}*{3}${6},)+IFERROR({4}*{5}${6},)",
                        string.Format(CultureInfo.InvariantCulture, "{0}/{1}", staff.TargetDetails[i].SaleTotal3MRe, staff.TargetDetails[i].SaleTotal3MTg), mainSheet.Columns[BEGIN_COL_INDEX - BEGIN_COUNTER_BOUTIQUE_ROW].Heading,
                        string.Format(CultureInfo.InvariantCulture, "{0}/{1}", staff.TargetDetails[i].Personal3MRe, staff.TargetDetails[i].Personal3MTg), mainSheet.Columns[BEGIN_COL_INDEX - 10].Heading,
                        string.Format(CultureInfo.InvariantCulture, "{0}/{1}", staff.TargetDetails[i].ServiceDoing3MRe, staff.TargetDetails[i].ServiceDoing3MTg), mainSheet.Columns[BEGIN_COL_INDEX - 7].Heading,
                        headerRow);
                    mainSheet.Cells[rowIndex, BEGIN_COL_INDEX].NumberFormat = "0%";
                    BEGIN_COL_INDEX += 3;
                    // In the boutique layout transactions come after the % areas and are not part
                    // of the 3M sums.
                    this.FillNoOfTRNSTarget(mainSheet, staff.TargetDetails[i], rowIndex, ref BEGIN_COL_INDEX);
                }
                this.FillNoOfNewCustomer(mainSheet, staff.TargetDetails[i], rowIndex, ref BEGIN_COL_INDEX);
                this.FillAPT(mainSheet, staff.TargetDetails[i], rowIndex, ref BEGIN_COL_INDEX);
                this.FillUPT(mainSheet, staff.TargetDetails[i], rowIndex, ref BEGIN_COL_INDEX);
                // The gap column closes the block: from a base of 3, one counter detail ends at 29
                // and the next begins at 30 after its own +1.
                BEGIN_COL_INDEX += 1;
            }
            // Returns one past the UPT ratio column; the caller subtracts one more for its range,
            // so one counter detail returns 28 and the bordered range ends at 27 (AB).
            return BEGIN_COL_INDEX - 1;
        }

        /// <summary>
        /// Manager row with the same per-detail column step as FillStaffItem, but average
        /// transaction replaces personal sales, APT is left out, and UPT sits where staff rows show
        /// APT, with the three columns after it left empty. It does not touch the 3M running sums.
        /// </summary>
        private int FillManagerItem(Worksheet mainSheet, TargetKPIStaffDTO staff, int rowIndex, bool boutiqueFlag, int headerRow)
        {
            int BEGIN_COL_INDEX = BEGIN_COLUMN;
            for (int i = 0; i < staff.TargetDetails.Count; i++)
            {
                BEGIN_COL_INDEX += 1;
                this.FillSaleTotal(mainSheet, staff.TargetDetails[i], rowIndex, ref BEGIN_COL_INDEX);
                this.FillAVGOfTRNS(mainSheet, staff.TargetDetails[i], rowIndex, ref BEGIN_COL_INDEX);
                if (!boutiqueFlag)
                {
                    this.FillNoOfTRNSTarget(mainSheet, staff.TargetDetails[i], rowIndex, ref BEGIN_COL_INDEX);
                    // Total Target %
                    mainSheet.Cells[rowIndex, BEGIN_COL_INDEX].Formula = string.Format("={0}{6}*{1}${7}+{2}{6}*{3}${7}+{4}{6}*{5}${7}",
                        mainSheet.Columns[BEGIN_COL_INDEX - 7].Heading, mainSheet.Columns[BEGIN_COL_INDEX - 9].Heading, 
                        mainSheet.Columns[BEGIN_COL_INDEX - 4].Heading, mainSheet.Columns[BEGIN_COL_INDEX - 6].Heading, 
                        mainSheet.Columns[BEGIN_COL_INDEX - 1].Heading, mainSheet.Columns[BEGIN_COL_INDEX - 3].Heading,
                        rowIndex + 1, headerRow);
                    mainSheet.Cells[rowIndex, BEGIN_COL_INDEX].NumberFormat = "0%";
                    BEGIN_COL_INDEX += 3;

                    // The 3M % reads this detail's SaleTotal3M, Personal3M and Transaction3M
                    // pairs, weighted by the same columns as the staff rows.
                    mainSheet.Cells[rowIndex, BEGIN_COL_INDEX].Formula = string.Format("=IFERROR({0}*{1}${6},)+IFERROR({2}*{3}${6},)+IFERROR({4}*{5}${6},)",
                        string.Format(CultureInfo.InvariantCulture, "{0}/{1}", staff.TargetDetails[i].SaleTotal3MRe, staff.TargetDetails[i].SaleTotal3MTg), mainSheet.Columns[BEGIN_COL_INDEX - 12].Heading,
                        string.Format(CultureInfo.InvariantCulture, "{0}/{1}", staff.TargetDetails[i].Personal3MRe, staff.TargetDetails[i].Personal3MTg), mainSheet.Columns[BEGIN_COL_INDEX - 9].Heading,
                        string.Format(CultureInfo.InvariantCulture, "{0}/{1}", staff.TargetDetails[i].Transaction3MRe, staff.TargetDetails[i].Transaction3MTg), mainSheet.Columns[BEGIN_COL_INDEX - 6].Heading,
                        headerRow);
                    mainSheet.Cells[rowIndex, BEGIN_COL_INDEX].NumberFormat = "0%";
                    BEGIN_COL_INDEX += 3;
                }
                else
                {
                    this.FillServiceDoingTarget(mainSheet, staff.TargetDetails[i], rowIndex, ref BEGIN_COL_INDEX);
                    // Total Target %
                    mainSheet.Cells[rowIndex, BEGIN_COL_INDEX].Formula = string.Format("={0}{6}*{1}${7}+{2}{6}*{3}${7}+{4}{6}*{5}${7}",
                        mainSheet.Columns[BEGIN_COL_INDEX - 8].Heading, mainSheet.Columns[BEGIN_COL_INDEX - 10].Heading, 
                        mainSheet.Columns[BEGIN_COL_INDEX - 5].Heading, mainSheet.Columns[BEGIN_COL_INDEX - 7].Heading, 
                        mainSheet.Columns[BEGIN_COL_INDEX - 1].Heading, mainSheet.Columns[BEGIN_COL_INDEX - 4].Heading,
                        rowIndex + 1, headerRow);
                    mainSheet.Cells[rowIndex, BEGIN_COL_INDEX].NumberFormat = "0%";
                    BEGIN_COL_INDEX += 3;

                    mainSheet.Cells[rowIndex, BEGIN_COL_INDEX].Formula = string.Format("=IFERROR({0}*{1}${6},)+IFERROR({2}*{3}${6},)+IFERROR({4}*{5}${6},)",
                        string.Format(CultureInfo.InvariantCulture, "{0}/{1}", staff.TargetDetails[i].SaleTotal3MRe, staff.TargetDetails[i].SaleTotal3MTg), mainSheet.Columns[BEGIN_COL_INDEX - BEGIN_COUNTER_BOUTIQUE_ROW].Heading,
                        string.Format(CultureInfo.InvariantCulture, "{0}/{1}", staff.TargetDetails[i].Personal3MRe, staff.TargetDetails[i].Personal3MTg), mainSheet.Columns[BEGIN_COL_INDEX - 10].Heading,
                        string.Format(CultureInfo.InvariantCulture, "{0}/{1}", staff.TargetDetails[i].ServiceDoing3MRe, staff.TargetDetails[i].ServiceDoing3MTg), mainSheet.Columns[BEGIN_COL_INDEX - 7].Heading,
                        headerRow);
                    mainSheet.Cells[rowIndex, BEGIN_COL_INDEX].NumberFormat = "0%";
                    BEGIN_COL_INDEX += 3;
                    this.FillNoOfTRNSTarget(mainSheet, staff.TargetDetails[i], rowIndex, ref BEGIN_COL_INDEX);
                }
                this.FillNoOfNewCustomer(mainSheet, staff.TargetDetails[i], rowIndex, ref BEGIN_COL_INDEX);
                this.FillUPT(mainSheet, staff.TargetDetails[i], rowIndex, ref BEGIN_COL_INDEX);
                // Adds 4 to cover the three empty columns and the gap, keeping the 26- or
                // 30-column step per detail.
                BEGIN_COL_INDEX += 4;
            }

            // With no details the column is still 3, so 3 is returned instead of -1; otherwise the
            // result is one past the UPT ratio column, e.g. 25 for one counter detail.
            if (BEGIN_COL_INDEX - 4 < 0)
                return BEGIN_COL_INDEX;

            return BEGIN_COL_INDEX - 4;
        }

        /// <summary>
        /// Writes target, result and result/target at colIndex, colIndex+1 and colIndex+2, and
        /// leaves colIndex three further on; the number format shows zero as a dash.
        /// </summary>
        private void FillSaleTotal(Worksheet mainSheet, TargetKPIDetailDTO detail, int rowIndex, ref int colIndex)
        {
            mainSheet.Cells[rowIndex, colIndex].SetValue(detail.SaleTotalTg);
            mainSheet.Cells[rowIndex, colIndex].NumberFormat = "#,##0;-#,##0;-";
            colIndex += 1;

            mainSheet.Cells[rowIndex, colIndex].SetValue(detail.SaleTotalRe);
            mainSheet.Cells[rowIndex, colIndex].NumberFormat = "#,##0;-#,##0;-";
            colIndex += 1;

            // The ratio refers to the two cells just written, with rowIndex + 1 as the A1 row: Tg
            // 10000 and Re 9000 give 90%, and a zero target gives 0 through IFERROR.
            mainSheet.Cells[rowIndex, colIndex].Formula = string.Format("=IFERROR({0}{1}/{2}{1},)", mainSheet.Columns[colIndex - 1].Heading, rowIndex + 1, mainSheet.Columns[colIndex - 2].Heading);
            mainSheet.Cells[rowIndex, colIndex].NumberFormat = "0%";
            colIndex += 1;
        }

        /// <summary>
        /// Personal sales group, in the same three-column shape as FillSaleTotal.
        /// </summary>
        private void FillInvidualSaleTarget(Worksheet mainSheet, TargetKPIDetailDTO detail, int rowIndex, ref int colIndex)
        {
            mainSheet.Cells[rowIndex, colIndex].SetValue(detail.PersonalTg);
            mainSheet.Cells[rowIndex, colIndex].NumberFormat = "#,##0;-#,##0;-";
            colIndex += 1;

            mainSheet.Cells[rowIndex, colIndex].SetValue(detail.PersonalRe);
            mainSheet.Cells[rowIndex, colIndex].NumberFormat = "#,##0;-#,##0;-";
            colIndex += 1;

            mainSheet.Cells[rowIndex, colIndex].Formula = string.Format("=IFERROR({0}{1}/{2}{1},)", mainSheet.Columns[colIndex - 1].Heading, rowIndex + 1, mainSheet.Columns[colIndex - 2].Heading);
            mainSheet.Cells[rowIndex, colIndex].NumberFormat = "0%";
            colIndex += 1;
        }

        /// <summary>
        /// Transaction count group, same three-column shape; used in both layouts, at different
        /// positions.
        /// </summary>
        private void FillNoOfTRNSTarget(Worksheet mainSheet, TargetKPIDetailDTO detail, int rowIndex, ref int colIndex)
        {
            mainSheet.Cells[rowIndex, colIndex].SetValue(detail.TransactionTg);
            mainSheet.Cells[rowIndex, colIndex].NumberFormat = "#,##0;-#,##0;-";
            colIndex += 1;

            mainSheet.Cells[rowIndex, colIndex].SetValue(detail.TransactionRe);
            mainSheet.Cells[rowIndex, colIndex].NumberFormat = "#,##0;-#,##0;-";
            colIndex += 1;

            mainSheet.Cells[rowIndex, colIndex].Formula = string.Format("=IFERROR({0}{1}/{2}{1},)", mainSheet.Columns[colIndex - 1].Heading, rowIndex + 1, mainSheet.Columns[colIndex - 2].Heading);
            mainSheet.Cells[rowIndex, colIndex].NumberFormat = "0%";
            colIndex += 1;
        }

        /// <summary>
        /// New customer group, same three-column shape.
        /// </summary>
        private void FillNoOfNewCustomer(Worksheet mainSheet, TargetKPIDetailDTO detail, int rowIndex, ref int colIndex)
        {
            mainSheet.Cells[rowIndex, colIndex].SetValue(detail.NewCustomerTg);
            mainSheet.Cells[rowIndex, colIndex].NumberFormat = "#,##0;-#,##0;-";
            colIndex += 1;

            mainSheet.Cells[rowIndex, colIndex].SetValue(detail.NewCustomerRe);
            mainSheet.Cells[rowIndex, colIndex].NumberFormat = "#,##0;-#,##0;-";
            colIndex += 1;

            mainSheet.Cells[rowIndex, colIndex].Formula = string.Format("=IFERROR({0}{1}/{2}{1},)", mainSheet.Columns[colIndex - 1].Heading, rowIndex + 1, mainSheet.Columns[colIndex - 2].Heading);
            mainSheet.Cells[rowIndex, colIndex].NumberFormat = "0%";
            colIndex += 1;
        }

        /// <summary>
        /// APT group, same three-column shape; only staff rows call it.
        /// </summary>
        private void FillAPT(Worksheet mainSheet, TargetKPIDetailDTO detail, int rowIndex, ref int colIndex)
        {
            mainSheet.Cells[rowIndex, colIndex].SetValue(detail.AptTg);
            mainSheet.Cells[rowIndex, colIndex].NumberFormat = "#,##0;-#,##0;-";
            colIndex += 1;

            mainSheet.Cells[rowIndex, colIndex].SetValue(detail.AptRe);
            mainSheet.Cells[rowIndex, colIndex].NumberFormat = "#,##0;-#,##0;-";
            colIndex += 1;

            mainSheet.Cells[rowIndex, colIndex].Formula = string.Format("=IFERROR({0}{1}/{2}{1},)", mainSheet.Columns[colIndex - 1].Heading, rowIndex + 1, mainSheet.Columns[colIndex - 2].Heading);
            mainSheet.Cells[rowIndex, colIndex].NumberFormat = "0%";
            colIndex += 1;
        }

        /// <summary>
        /// UPT group; target and result keep two decimals.
        /// </summary>
        private void FillUPT(Worksheet mainSheet, TargetKPIDetailDTO detail, int rowIndex, ref int colIndex)
        {
            mainSheet.Cells[rowIndex, colIndex].SetValue(detail.UptTg);
            mainSheet.Cells[rowIndex, colIndex].NumberFormat = "#,##0.00;-#,##0.00;-";
            colIndex += 1;

            mainSheet.Cells[rowIndex, colIndex].SetValue(detail.UptRe);
            mainSheet.Cells[rowIndex, colIndex].NumberFormat = "#,##0.00;-#,##0.00;-";
            colIndex += 1;

            mainSheet.Cells[rowIndex, colIndex].Formula = string.Format("=IFERROR({0}{1}/{2}{1},)", mainSheet.Columns[colIndex - 1].Heading, rowIndex + 1, mainSheet.Columns[colIndex - 2].Heading);
            mainSheet.Cells[rowIndex, colIndex].NumberFormat = "0%";
            colIndex += 1;
        }

        /// <summary>
        /// Service group takes four columns: target, result, TTMin, then result over target, so the
        /// ratio reaches back two and three columns to skip TTMin.
        /// </summary>
        private void FillServiceDoingTarget(Worksheet mainSheet, TargetKPIDetailDTO detail, int rowIndex, ref int colIndex)
        {
            mainSheet.Cells[rowIndex, colIndex].SetValue(detail.ServiceDoingTg);
            mainSheet.Cells[rowIndex, colIndex].NumberFormat = "#,##0;-#,##0;-";
            colIndex += 1;

            mainSheet.Cells[rowIndex, colIndex].SetValue(detail.ServiceDoingRe);
            mainSheet.Cells[rowIndex, colIndex].NumberFormat = "#,##0;-#,##0;-";
            colIndex += 1;

            mainSheet.Cells[rowIndex, colIndex].SetValue(detail.ServiceDoingTTMin);
            mainSheet.Cells[rowIndex, colIndex].NumberFormat = "#,##0;-#,##0;-";
            colIndex += 1;

            mainSheet.Cells[rowIndex, colIndex].Formula = string.Format("=IFERROR({0}{1}/{2}{1},)", mainSheet.Columns[colIndex - 2].Heading, rowIndex + 1, mainSheet.Columns[colIndex - 3].Heading);
            mainSheet.Cells[rowIndex, colIndex].NumberFormat = "0%";
            colIndex += 1;
        }

        /// <summary>
        /// Average transaction group, same three-column shape; only manager rows call it.
        /// </summary>
        private void FillAVGOfTRNS(Worksheet mainSheet, TargetKPIDetailDTO detail, int rowIndex, ref int colIndex)
        {
            mainSheet.Cells[rowIndex, colIndex].SetValue(detail.AvgTransactionTg);
            mainSheet.Cells[rowIndex, colIndex].NumberFormat = "#,##0;-#,##0;-";
            colIndex += 1;

            mainSheet.Cells[rowIndex, colIndex].SetValue(detail.AvgTransactionRe);
            mainSheet.Cells[rowIndex, colIndex].NumberFormat = "#,##0;-#,##0;-";
            colIndex += 1;

            mainSheet.Cells[rowIndex, colIndex].Formula = string.Format("=IFERROR({0}{1}/{2}{1},)", mainSheet.Columns[colIndex - 1].Heading, rowIndex + 1, mainSheet.Columns[colIndex - 2].Heading);
            mainSheet.Cells[rowIndex, colIndex].NumberFormat = "0%";
            colIndex += 1;
        }

        /// <summary>
        /// Totals-row counterpart of the group helpers: two SUM columns over 1-based rows
        /// startRow+1 to endRow+1, then a ratio of the two sums, advancing colIndex by three.
        /// Callers pass zero-based row indexes; format applies to the sums only, and the ratio
        /// always uses 0%.
        /// </summary>
        private void FillTotal(Worksheet mainSheet, int rowIndex, ref int colIndex, int startRow, int endRow, string format = "#,##0;-#,##0;-")
        {
            mainSheet.Cells[rowIndex, colIndex].Formula = string.Format("=SUM({0}{1}:{0}{2})", mainSheet.Columns[colIndex].Heading, startRow + 1, endRow + 1);
            mainSheet.Cells[rowIndex, colIndex].NumberFormat = format;
            colIndex += 1;

            mainSheet.Cells[rowIndex, colIndex].Formula = string.Format("=SUM({0}{1}:{0}{2})", mainSheet.Columns[colIndex].Heading, startRow + 1, endRow + 1);
            mainSheet.Cells[rowIndex, colIndex].NumberFormat = format;
            colIndex += 1;

            mainSheet.Cells[rowIndex, colIndex].Formula = string.Format("=IFERROR({0}{1}/{2}{1},)", mainSheet.Columns[colIndex - 1].Heading, rowIndex + 1, mainSheet.Columns[colIndex - 2].Heading);
            mainSheet.Cells[rowIndex, colIndex].NumberFormat = "0%";
            colIndex += 1;
        }

        private TargetKPIDTO Test()
        {
            TargetKPIDTO reportDTO = new TargetKPIDTO();
            reportDTO.BrandName = "Sample Brand";
            reportDTO.FromDate = new DateTime(2015, 5, 1);
            reportDTO.ToDate = new DateTime(2015, 5, 31);
            reportDTO.MonthLabels = new List<string> { "JAN", "FEB", "MAR" };
            TargetKPIDetailDTO tmp1 = new TargetKPIDetailDTO
            {
                AptRe = 1000,
                AptTg = 2000,
                AvgTransactionRe = 3000,
                AvgTransactionTg = 4000,
                NewCustomerRe = 5000,
                NewCustomerTg = 6000,
                PersonalRe = 7000,
                PersonalTg = 8000,
                SaleTotalRe = 9000,
                SaleTotalTg = 10000,
                ServiceDoingRe = 11000,
                ServiceDoingTg = 12000,
                ServiceDoingTTMin = 13000,
                TransactionRe = 14000,
                TransactionTg = 15000,
                UptRe = 16000,
                UptTg = 17000,
            };

            TargetKPIStaffDTO staff1 = new TargetKPIStaffDTO
            {
                StaffName = "Anna Berg",
                StaffTitle = "BA",
                TargetDetails = new List<TargetKPIDetailDTO>()
                {
                    tmp1,tmp1,tmp1
                }
            };

            TargetKPIStaffDTO staff2 = new TargetKPIStaffDTO
            {
                StaffName = "Mark Olsen",
                StaffTitle = "BA",
                TargetDetails = new List<TargetKPIDetailDTO>()
                {
                    tmp1,tmp1,tmp1
                }
            };

            TargetKPIStaffDTO staff3 = new TargetKPIStaffDTO
            {
                StaffName = "Lisa Grant",
                StaffTitle = "CM",
                TargetDetails = new List<TargetKPIDetailDTO>()
                {
                    tmp1,tmp1,tmp1
                }
            };
            TargetKPIStaffDTO staff4 = new TargetKPIStaffDTO
            {
                StaffName = "Tom Reyes",
                StaffTitle = "BA",
                TargetDetails = new List<TargetKPIDetailDTO>()
                {
                    tmp1,tmp1,tmp1
                }
            };

            reportDTO.Counters = new List<TargetKPICounterDTO>();
            reportDTO.Boutiques = new List<TargetKPICounterDTO>();
            for (int counter = 0; counter < 3; counter++)
            {
                TargetKPICounterDTO tmp2 = new TargetKPICounterDTO
                {
                    CounterName = "Counter ABC",
                    TargetStaffs = new List<TargetKPIStaffDTO> { staff3 },
                };

                reportDTO.Counters.Add(tmp2);
                reportDTO.Boutiques.Add(tmp2);
            }

            return reportDTO;
        }

        #endregion
    }
}
