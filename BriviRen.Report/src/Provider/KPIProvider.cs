/*
 * Builds one Retail KPI worksheet per sheet DTO. It copies the template on the first worksheet,
 * then writes rows region by region. Each counter gets a bold header row and one row per report
 * item, placed as prior year-end, same month last year, then the current MTD/YTD row. Each region
 * then gets a header and three subtotal rows, and a brand total block may follow. FillCounterData
 * and FillRegionData write matching formula columns. ExtendFormula and GetTotalColumnLabel build
 * SUM formulas that step four rows at a time. GetLastRowIndex works out the final total row in
 * advance, so share formulas can point at it before it exists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.Spreadsheet;
using BriviRen.Common;
using BriviRen.Transformer.Report;
using BriviRen.Transformer.Report.DTO;
using BriviRen.WSProxy.WcfReportService;
using System.Drawing;
using BriviRen.Common.Report;
using BriviRen.Common.Report.Template;

namespace BriviRen.Report.Provider
{

    /// <summary>
    /// KPIProvider
    /// </summary> 
    public class KPIProvider : AbsProvider<CounterRetailKPIReportBySheetDTO>
    {
        /// <summary>
        /// Title format: brand name, then the YTD or MTD label.
        /// </summary>
        static string RETAIL_REPORT = "{0} {1} Retail KPI Report";
        /// <summary>
        /// Region header format: brand name, a hyphen, then the region name.
        /// </summary>
        static string REGION_HEADER = "{0}-{1}";
        /// <summary>
        /// Brand total header format, filled with the brand name.
        /// </summary>
        static string TOTAL = "{0} Total";

        /// <summary>
        /// Template passed to ExtendFormula, where {0} becomes a comma-separated list of cell
        /// references.
        /// </summary>
        private string FUNC_SUM = "SUM({0})";

        /// <summary>
        /// Fill colours for counter header rows, region header rows and the brand total header row,
        /// in that order.
        /// </summary>
        private Color COUNTER_HEADER_COLOR = Color.FromArgb(153, 204, 255);
        private Color REGION_HEADER_COLOR = Color.FromArgb(204, 255, 204);
        private Color TOTAL_COLOR = Color.FromArgb(0, 170, 230);

        public KPIProvider() : base()
        {
            // BP is the rightmost column that FillCounterData and FillRegionData write.
            _LAST_COLUNM_LABLE = "BP";
        }

        public KPIProvider(List<CounterRetailKPIReportBySheetDTO> list) : base(list)
        {
            _LAST_COLUNM_LABLE = "BP";
        }

        #region Override Methods
        public override IWorkbook ProvideReport(ReportDTO report, List<AbsConditionTemplate> list, requestCommand command, string counterSender, out string code, out string error, bool isTest = false, IWorkbook workbook = null, List<AbsFilterTemplate> listFilter = null)
        {
            // The incoming command and filter list are ignored: the base is always called with
            // RetailKPIDetailReport and a null filter list.
            return base.ProvideReport(report, list, requestCommand.RetailKPIDetailReport, counterSender, out code, out error, isTest, workbook, null);
        }

        public override bool PagingSheet(IWorkbook workbook, CounterRetailKPIReportBySheetDTO reportDTO, string sheetName)
        {
            // Each region's Items are counters, and each counter's Items are its date rows.
            List<CounterRetailKPIReportByRegionDTO> reportByRegion = reportDTO.ReportList;
            int dayOpOfBA = reportDTO.dayOpOfBA;
            int dayOpOfCounter = reportDTO.dayOpOfCounter;
            string brandName = reportDTO.BrandName;

            Worksheet mainSheet = workbook.Worksheets[0];
            Worksheet detailSheet = null;
            // The new sheet is added after the template, so Worksheets[0] stays the source of the
            // header block.
            detailSheet = workbook.Worksheets.Add(sheetName);

            //copy and paste base sheet into detailSheet
            Range mainSheetRange = mainSheet.GetDataRange();
            // The copy is as wide as column A through the end column and as tall as the template's
            // used rows, so the header rows and formats carry over to the new sheet.
            string rangeReference = string.Format("A1:{0}{1}", GetEndColLabel(), mainSheetRange.RowCount);
            detailSheet[rangeReference].CopyFrom(mainSheetRange, PasteSpecial.All);

            // YTD is chosen when the from and to months differ; see IsYTDSheet.
            Boolean isYtd = IsYTDSheet(reportDTO);
            DateTime toDate = reportDTO.ToDate;
            int year = reportDTO.FromDate.Year;
            string reportUnitName = string.Empty;
            if (isYtd)
            {
                reportUnitName = YTD;
            }
            else
            {
                reportUnitName = MTD;
            }

            detailSheet.Range["A1"].SetValue(string.Format(RETAIL_REPORT, brandName, reportUnitName));
            detailSheet.Range["A2"].SetValue(string.Format("{0} {1}", reportUnitName, toDate.ToString("MMMM yyyy")));
            // R3 holds the to-date month number, and the non-year-end S formulas divide by it.
            detailSheet.Range["R3"].SetValue(toDate.Month);
            // Indexed by each report item's Index: 0 is the previous year-end, 1 is the same month
            // last year and 2 is the current period. For a to-date of March 2024 with MTD, the
            // labels are "2023 (Year-End)", "MTD March 2023" and "MTD March 2024".
            string[] regionDate = new string[3]
                {
                    string.Format("{0} (Year-End)", toDate.Year - 1),
                    string.Format("{0} {1} {2}", reportUnitName, toDate.ToString("MMMM"), toDate.Year - 1),
                    string.Format("{0} {1}", reportUnitName, toDate.ToString("MMMM yyyy"))
                };

            // Row 8 is the first counter header, and row 9 is its first data row.
            int startRow = 8;
            int rowIndex = startRow + 1;
            int endRow = rowIndex;
            // Computed before any row is written, because the index-2 BE formulas use $BB$ of this
            // row as the brand total.
            int lastRowIndex = GetLastRowIndex(reportByRegion, startRow - 1);

            // Batches cell writes until EndUpdate at the end of the method.
            detailSheet.Cells.BeginUpdate();
            foreach (CounterRetailKPIReportByRegionDTO regionItem in reportByRegion)
            {
                List<CounterRetailKPIReportByCounterDTO> counterList = regionItem.Items;

                // rowIndex marks the first data row of this region's first counter, where the
                // region's SUM formulas begin scanning.
                rowIndex = startRow + 1;
                endRow = rowIndex;
                foreach (CounterRetailKPIReportByCounterDTO counterItem in counterList)
                {
                    //fill counter name to colunm A
                    detailSheet.Cells["A" + startRow.ToString()].SetValue(counterItem.CounterName);
                    // Header styling covers the row from column A to the end column.
                    range = detailSheet.Range[string.Format("A{0}:{1}{2}", startRow, GetEndColLabel(), startRow)];
                    range.Font.Bold = true;
                    range.Fill.BackgroundColor = COUNTER_HEADER_COLOR;
                    startRow++;
                    //fill counter data by counter date
                    foreach (CounterRetailKPIReportItemDTO reportItem in counterItem.Items)
                    {
                        // The label comes from regionDate by the item's own Index, not by its
                        // position in the list.
                        FillCounterData(detailSheet, reportItem, startRow, regionDate[reportItem.Index], lastRowIndex);
                        startRow++;
                    }
                }
                //fill region name to colunm A
                endRow = startRow;
                detailSheet.Cells["A" + startRow.ToString()].SetValue(string.Format(REGION_HEADER, brandName, regionItem.RegionName));
                range = detailSheet.Range[string.Format("A{0}:{1}{2}", startRow, GetEndColLabel(), startRow)];
                range.Font.Bold = true;
                range.Fill.BackgroundColor = REGION_HEADER_COLOR;
                startRow++;

                // Writes the three subtotal rows and advances startRow past them through the out
                // parameter.
                FillRegionData(detailSheet, startRow, regionDate, rowIndex, endRow, lastRowIndex, dayOpOfBA, dayOpOfCounter, out startRow);
            }

            // rowIndex < endRow holds only when the last region processed had at least one
            // counter. With no regions, or a last region with no counters, the brand total block
            // is skipped, and so is FormatRange.
            if (rowIndex < endRow)
            {
                //insert have total item
                rowIndex = 9;
                // With one region of two counters, the region subtotals fill rows 17 to 19 and
                // startRow is 20. endRow becomes 20, row 20 stays empty, the total header lands on
                // 21 and the total rows on 22 to 24.
                endRow = startRow;
                startRow++;
                detailSheet.Cells["A" + startRow.ToString()].SetValue(string.Format(TOTAL, brandName));
                range = detailSheet.Range[string.Format("A{0}:{1}{2}", startRow, GetEndColLabel(), startRow)];
                range.Font.Bold = true;
                range.Fill.BackgroundColor = TOTAL_COLOR;
                startRow++;
                // Rows stepped from 9 by fours land on counter first-date rows and on each
                // region's first subtotal row. The subtotal rows already hold SUM formulas, so
                // ExtendFormula skips them and the brand total sums counter rows only.
                string lastFormula = FillRegionData(detailSheet, startRow, regionDate, rowIndex, endRow, lastRowIndex, dayOpOfBA, dayOpOfCounter, out startRow);

                string lastFormulateLabel = GetTotalColumnLabel().Last();
                string currentFormulateLabel = "Q";
                // lastFormula is the SUM built for column BB, for example SUM(BB9,BB13,BB21,BB25).
                // It becomes AVERAGE(Q9,Q13,Q21,Q25), which replaces the Q ratio in the three
                // total rows with the average of the counters' Q values.
                lastFormula = lastFormula.Replace(lastFormulateLabel, currentFormulateLabel);
                lastFormula = lastFormula.Replace("SUM", "AVERAGE");
                range = detailSheet[string.Format("{0}{1}:{0}{2}", currentFormulateLabel, startRow - regionDate.Length, startRow-1)];
                range.Formula = lastFormula;

                //format Range in total item
                FormatRange(detailSheet, rowIndex, lastRowIndex);
            }

            detailSheet.Cells.EndUpdate();
            return true;
        }
        #endregion

        #region Fill datasource to spreadsheet
        /// <summary>
        /// Writes one counter date row. Raw DTO values go into the value columns, and ratio
        /// formulas go into the others, most of them showing an empty string when the divisor is
        /// zero. The index-2 row also gets change formulas that read the row directly above, so the
        /// index-1 item must come right before it.
        /// </summary>
        private void FillCounterData(Worksheet workSheet, CounterRetailKPIReportItemDTO reportItem, int rowIndex, string counterDate, int lastRowIndex)
        {
            int dateIndex = reportItem.Index;
            //fill counter date to the left bound
            //fill counter year-end to first row
            //fill counter year-end of month into to second row
            //fill counter MTD/YTD to last row
            workSheet.Cells["A" + rowIndex.ToString()].SetValue(counterDate);
            workSheet.Cells["C" + rowIndex.ToString()].SetValue(reportItem.NoPOS);
            workSheet.Cells["D" + rowIndex.ToString()].SetValue(reportItem.NoBA);
            workSheet.Cells["F" + rowIndex.ToString()].Formula = string.Format("IF(C{0}=0,\"\",D{0}/C{0})", rowIndex);
            workSheet.Cells["G" + rowIndex.ToString()].SetValue(reportItem.NoCM);
            workSheet.Cells["H" + rowIndex.ToString()].SetValue(reportItem.NoCM);
            workSheet.Cells["I" + rowIndex.ToString()].Formula = string.Format("IF(C{0}=0,\"\",G{0}/10)", rowIndex);
            workSheet.Cells["J" + rowIndex.ToString()].Formula = string.Format("IF(C{0}=0,\"\",H{0}/C{0})", rowIndex);
            workSheet.Cells["K" + rowIndex.ToString()].SetValue(reportItem.NoSuper);
            workSheet.Cells["L" + rowIndex.ToString()].Formula = string.Format("IF(K{0}=0,\"\",D{0}/K{0})", rowIndex);
            workSheet.Cells["M" + rowIndex.ToString()].SetValue(reportItem.NoTrainer);
            workSheet.Cells["N" + rowIndex.ToString()].Formula = string.Format("IF(M{0}=0,\"\",D{0}/M{0})", rowIndex);
            workSheet.Cells["P" + rowIndex.ToString()].SetValue(reportItem.NoBA);
            workSheet.Cells["Q" + rowIndex.ToString()].Formula = string.Format("IF(D{0}=0,\"\",P{0}/D{0})", rowIndex);
            // The index-0 row divides by S3. Later rows divide by R3, the month number, and also
            // fill T as S times 12.
            workSheet.Cells["S" + rowIndex.ToString()].Formula = string.Format("Q{0}/S$3", rowIndex);
            workSheet.Cells["V" + rowIndex.ToString()].Formula = string.Format("W{0}/29.09", rowIndex);
            workSheet.Cells["W" + rowIndex.ToString()].SetValue(reportItem.SellOut);
            workSheet.Cells["Z" + rowIndex.ToString()].Formula = string.Format("AA{0}/29.09", rowIndex);
            workSheet.Cells["AA" + rowIndex.ToString()].SetValue(reportItem.BmSellOutEn);
            // The year-end row uses the fixed divisors 240 and 360. Rows 1 and 2 replace them
            // below with the item's DayOpOfBA or DayOpOfCounter.
            workSheet.Cells["AC" + rowIndex.ToString()].Formula = string.Format("IF(D{0}=0,\"\",Z{0}/D{0}/240*1000)", rowIndex);
            workSheet.Cells["AE" + rowIndex.ToString()].SetValue(reportItem.BmSellOutVn);
            workSheet.Cells["AG" + rowIndex.ToString()].Formula = string.Format("IF(D{0}=0,\"\",AE{0}/D{0}/240)", rowIndex);
            workSheet.Cells["AJ" + rowIndex.ToString()].SetValue(reportItem.Unit);
            workSheet.Cells["AM" + rowIndex.ToString()].SetValue(reportItem.NoTransaction);
            workSheet.Cells["AQ" + rowIndex.ToString()].Formula = string.Format("IF(D{0}=0,\"\",AM{0}/D{0}/240)", rowIndex);
            workSheet.Cells["AS" + rowIndex.ToString()].Formula = string.Format("IF(C{0}=0,\"\",AM{0}/C{0}/360)", rowIndex);
            workSheet.Cells["AV" + rowIndex.ToString()].SetValue(reportItem.NoNewCus);
            workSheet.Cells["AX" + rowIndex.ToString()].Formula = string.Format("IF(C{0}=0,\"\",AV{0}/C{0}/360)", rowIndex);
            workSheet.Cells["AY" + rowIndex.ToString()].Formula = string.Format("IF(AM{0} = 0, \"\", AV{0}/AM{0})", rowIndex);
            workSheet.Cells["BB" + rowIndex.ToString()].SetValue(reportItem.NoRepeatCus);
            workSheet.Cells["BD" + rowIndex.ToString()].Formula = string.Format("IF(C{0}=0,\"\",BB{0}/C{0}/360)", rowIndex);
            workSheet.Cells["BH" + rowIndex.ToString()].Formula = string.Format("IF(AM{0}=0,\"\",Z{0}/AM{0}*1000)", rowIndex);
            workSheet.Cells["BJ" + rowIndex.ToString()].Formula = string.Format("IF(AM{0}=0,\"\",AA{0}/AM{0})", rowIndex);
            workSheet.Cells["BL" + rowIndex.ToString()].Formula = string.Format("IF(AM{0}=0,\"\",AJ{0}/AM{0})", rowIndex);
            workSheet.Cells["BN" + rowIndex.ToString()].Formula = string.Format("IF(D{0}=0, \"\", (Z{0}/D{0})*1000)", rowIndex);
            workSheet.Cells["BP" + rowIndex.ToString()].Formula = string.Format("IF(D{0}=0, \"\", AA{0}/D{0})", rowIndex);

            if (dateIndex != 0)
            {

                workSheet.Cells["S" + rowIndex.ToString()].Formula = string.Format("Q{0}/R$3", rowIndex);
                workSheet.Cells["T" + rowIndex.ToString()].Formula = string.Format("S{0}*12", rowIndex);
                workSheet.Cells["AC" + rowIndex.ToString()].Formula = string.Format("IF(D{0}=0,\"\",Z{0}/D{0}/{1}*1000)", rowIndex, reportItem.DayOpOfBA);
                workSheet.Cells["AG" + rowIndex.ToString()].Formula = string.Format("IF(D{0}=0,\"\",AE{0}/D{0}/{1})", rowIndex, reportItem.DayOpOfBA);
                workSheet.Cells["AQ" + rowIndex.ToString()].Formula = string.Format("IF(D{0}=0,\"\",AM{0}/D{0}/{1})", rowIndex, reportItem.DayOpOfBA);
                workSheet.Cells["AS" + rowIndex.ToString()].Formula = string.Format("IF(C{0}=0,\"\",AM{0}/C{0}/{1})", rowIndex, reportItem.DayOpOfCounter);
                workSheet.Cells["AX" + rowIndex.ToString()].Formula = string.Format("IF(C{0}=0,\"\",AV{0}/C{0}/{1})", rowIndex, reportItem.DayOpOfCounter);
                workSheet.Cells["BD" + rowIndex.ToString()].Formula = string.Format("IF(C{0}=0,\"\",BB{0}/C{0}/{1})", rowIndex, reportItem.DayOpOfCounter);
            }

            //if last row
            if (dateIndex == 2)
            {
                workSheet.Cells["R" + rowIndex.ToString()].Formula = string.Format("+Q{0}*100-Q{1}*100", rowIndex, rowIndex - 1);
                workSheet.Cells["X" + rowIndex.ToString()].Formula = string.Format("IF(W{0}=0,\"\",W{1}/W{0}-1)", rowIndex - 1, rowIndex);
                workSheet.Cells["AB" + rowIndex.ToString()].Formula = string.Format("IF(AA{0}=0,\"\",AA{1}/AA{0}-1)", rowIndex - 1, rowIndex);
                workSheet.Cells["AD" + rowIndex.ToString()].Formula = string.Format("AC{0}-AC{1}", rowIndex, rowIndex - 1);
                workSheet.Cells["AF" + rowIndex.ToString()].Formula = string.Format("IF(AE{0}=0,\"\",AE{1}/AE{0}-1)", rowIndex - 1, rowIndex);
                workSheet.Cells["AH" + rowIndex.ToString()].Formula = string.Format("AG{0}-AG{1}", rowIndex, rowIndex - 1);
                workSheet.Cells["AK" + rowIndex.ToString()].Formula = string.Format("IF(AJ{0}=0,\"\",AJ{1}/AJ{0}-1)", rowIndex - 1, rowIndex);
                workSheet.Cells["AN" + rowIndex.ToString()].Formula = string.Format("IF(AM{0}=0,\"\",AM{1}/AM{0}-1)", rowIndex - 1, rowIndex);
                workSheet.Cells["AR" + rowIndex.ToString()].Formula = string.Format("AQ{0}-AQ{1}", rowIndex, rowIndex - 1);
                workSheet.Cells["AT" + rowIndex.ToString()].Formula = string.Format("AS{0}-AS{1}", rowIndex, rowIndex - 1);
                workSheet.Cells["AW" + rowIndex.ToString()].Formula = string.Format("IF(AV{0}=0,\"\",AV{1}/AV{0}-1)", rowIndex - 1, rowIndex);
                workSheet.Cells["AZ" + rowIndex.ToString()].Formula = string.Format("AX{0}-AX{1}", rowIndex, rowIndex - 1);
                workSheet.Cells["BC" + rowIndex.ToString()].Formula = string.Format("IF(BB{0}=0,\"\",BB{1}/BB{0}-1)", rowIndex - 1, rowIndex);
                // Share of the brand's current-period BB total, held at lastRowIndex.
                workSheet.Cells["BE" + rowIndex.ToString()].Formula = string.Format("BB{0}/$BB${1}", rowIndex, lastRowIndex);
                workSheet.Cells["BF" + rowIndex.ToString()].Formula = string.Format("BD{0}-BD{1}", rowIndex, rowIndex - 1);
                workSheet.Cells["BI" + rowIndex.ToString()].Formula = string.Format("IF(BH{1} = 0, \"\",BH{0}/BH{1}-1)", rowIndex, rowIndex - 1);
                workSheet.Cells["BK" + rowIndex.ToString()].Formula = string.Format("IF(BJ{1}=0, \"\",BJ{0}/BJ{1}-1)", rowIndex, rowIndex - 1);
                workSheet.Cells["BM" + rowIndex.ToString()].Formula = string.Format("IF(BL{1}=0, \"\",BL{0}/BL{1}-1)", rowIndex, rowIndex - 1);
                workSheet.Cells["BO" + rowIndex.ToString()].Formula = string.Format("IF(BN{1}=0, \"\",BN{0}/BN{1}-1)", rowIndex, rowIndex - 1);
            }
        }

        /// <summary>
        /// Writes a block of three subtotal rows starting at rowIndex, with labels, ratio formulas
        /// and change formulas like the counter rows. SUM formulas then go into the
        /// GetTotalColumnLabel columns, covering rows startRow to endRow. The out lastRow is the
        /// row after the block, and the return value is the SUM formula built for the last label,
        /// BB.
        /// </summary>
        private string FillRegionData(Worksheet workSheet, int rowIndex, string[] regionDate, int startRow, int endRow, int lastRowIndex, int dayOpBA, int dayOpCounter, out int lastRow)
        {
            for (int i = 0; i < regionDate.Length; i++)
            {
                //fill region date to the left bound
                //fill region is year-end to first row
                //fill region is year-end of month into to second row
                //fill region is MTD/YTD to last row
                workSheet.Cells["A" + rowIndex.ToString()].SetValue(regionDate[i]);
                workSheet.Cells["F" + rowIndex.ToString()].Formula = string.Format("IF(C{0}=0,\"\",D{0}/C{0})", rowIndex);
                workSheet.Cells["J" + rowIndex.ToString()].Formula = string.Format("IF(C{0}=0,\"\",H{0}/C{0})", rowIndex);
                // K holds 0 on the year-end row and 1 on the other two. M holds 1 on all three.
                workSheet.Cells["K" + rowIndex.ToString()].SetValue(0);
                workSheet.Cells["L" + rowIndex.ToString()].Formula = string.Format("IF(K{0}=0,\"\",D{0}/K{0})", rowIndex);
                workSheet.Cells["M" + rowIndex.ToString()].SetValue(1);
                workSheet.Cells["N" + rowIndex.ToString()].Formula = string.Format("IF(M{0}=0,\"\",D{0}/M{0})", rowIndex);
                workSheet.Cells["Q" + rowIndex.ToString()].Formula = string.Format("IF(D{0}=0,\"\",P{0}/D{0})", rowIndex);
                // Divisor rules match FillCounterData: S3 and fixed days on the first row, R3 and
                // the dayOpBA or dayOpCounter arguments on the later rows.
                workSheet.Cells["S" + rowIndex.ToString()].Formula = string.Format("Q{0}/S$3", rowIndex);
                workSheet.Cells["V" + rowIndex.ToString()].Formula = string.Format("W{0}/29.09", rowIndex);
                workSheet.Cells["Z" + rowIndex.ToString()].Formula = string.Format("AA{0}/29.09", rowIndex);
                workSheet.Cells["AC" + rowIndex.ToString()].Formula = string.Format("IF(D{0}=0,\"\",Z{0}/D{0}/240*1000)", rowIndex);
                workSheet.Cells["AG" + rowIndex.ToString()].Formula = string.Format("IF(D{0}=0,\"\",AE{0}/D{0}/240)", rowIndex);
                workSheet.Cells["AQ" + rowIndex.ToString()].Formula = string.Format("IF(D{0}=0,\"\",AM{0}/D{0}/240)", rowIndex);
                workSheet.Cells["AS" + rowIndex.ToString()].Formula = string.Format("IF(C{0}=0,\"\",AM{0}/C{0}/360)", rowIndex);
                workSheet.Cells["AX" + rowIndex.ToString()].Formula = string.Format("IF(C{0}=0,\"\",AV{0}/C{0}/360)", rowIndex);
                workSheet.Cells["AY" + rowIndex.ToString()].Formula = string.Format("IF(AM{0}=0,\"\",AV{0}/AM{0})", rowIndex);
                workSheet.Cells["BD" + rowIndex.ToString()].Formula = string.Format("IF(C{0}=0,\"\",BB{0}/C{0}/360)", rowIndex);
                workSheet.Cells["BH" + rowIndex.ToString()].Formula = string.Format("IF(AM{0}=0,\"\",Z{0}/AM{0}*1000)", rowIndex);
                workSheet.Cells["BJ" + rowIndex.ToString()].Formula = string.Format("IF(AM{0}=0,\"\",AA{0}/AM{0})", rowIndex);
                workSheet.Cells["BL" + rowIndex.ToString()].Formula = string.Format("IF(AM{0}=0,\"\",AJ{0}/AM{0})", rowIndex);
                workSheet.Cells["BN" + rowIndex.ToString()].Formula = string.Format("IF(D{0}=0, \"\",(Z{0}/D{0})*1000)", rowIndex);
                workSheet.Cells["BP" + rowIndex.ToString()].Formula = string.Format("IF(D{0}=0, \"\",AA{0}/D{0})", rowIndex);

                if (i != 0)
                {

                    workSheet.Cells["S" + rowIndex.ToString()].Formula = string.Format("Q{0}/R$3", rowIndex);
                    workSheet.Cells["T" + rowIndex.ToString()].Formula = string.Format("S{0}*12", rowIndex);
                    workSheet.Cells["AC" + rowIndex.ToString()].Formula = string.Format("IF(D{0}=0,\"\",Z{0}/D{0}/{1}*1000)", rowIndex, dayOpBA);
                    workSheet.Cells["AG" + rowIndex.ToString()].Formula = string.Format("IF(D{0}=0,\"\",AE{0}/D{0}/{1})", rowIndex, dayOpBA);
                    workSheet.Cells["AQ" + rowIndex.ToString()].Formula = string.Format("IF(D{0}=0,\"\",AM{0}/D{0}/{1})", rowIndex, dayOpBA);
                    workSheet.Cells["AS" + rowIndex.ToString()].Formula = string.Format("IF(C{0}=0,\"\",AM{0}/C{0}/{1})", rowIndex, dayOpCounter);
                    workSheet.Cells["AX" + rowIndex.ToString()].Formula = string.Format("IF(C{0}=0,\"\",AV{0}/C{0}/{1})", rowIndex, dayOpCounter);
                    workSheet.Cells["BD" + rowIndex.ToString()].Formula = string.Format("IF(C{0}=0,\"\",BB{0}/C{0}/{1})", rowIndex, dayOpCounter);
                    workSheet.Cells["K" + rowIndex.ToString()].SetValue(1);
                    workSheet.Cells["M" + rowIndex.ToString()].SetValue(1);
                }

                //if last row
                if (i == 2)
                {
                    workSheet.Cells["R" + rowIndex.ToString()].Formula = string.Format("+Q{0}*100-Q{1}*100", rowIndex, rowIndex - 1);
                    // At region level, X and AB are ratios of V or Z minus 1, while the
                    // counter rows use W or AA minus 1.
                    workSheet.Cells["X" + rowIndex.ToString()].Formula = string.Format("IF(V{0}=0,\"\",V{1}/V{0}-1)", rowIndex - 1, rowIndex);
                    workSheet.Cells["AB" + rowIndex.ToString()].Formula = string.Format("IF(Z{0}=0,\"\",Z{1}/Z{0}-1)", rowIndex - 1, rowIndex);
                    workSheet.Cells["AD" + rowIndex.ToString()].Formula = string.Format("AC{0}-AC{1}", rowIndex, rowIndex - 1);
                    workSheet.Cells["AF" + rowIndex.ToString()].Formula = string.Format("IF(AE{0}=0,\"\",AE{1}/AE{0}-1)", rowIndex - 1, rowIndex);
                    workSheet.Cells["AH" + rowIndex.ToString()].Formula = string.Format("AG{0}-AG{1}", rowIndex, rowIndex - 1);
                    workSheet.Cells["AK" + rowIndex.ToString()].Formula = string.Format("IF(AJ{0}=0,\"\",AJ{1}/AJ{0}-1)", rowIndex - 1, rowIndex);
                    workSheet.Cells["AN" + rowIndex.ToString()].Formula = string.Format("IF(AM{0}=0,\"\",AM{1}/AM{0}-1)", rowIndex - 1, rowIndex);
                    workSheet.Cells["AR" + rowIndex.ToString()].Formula = string.Format("AQ{0}-AQ{1}", rowIndex, rowIndex - 1);
                    workSheet.Cells["AT" + rowIndex.ToString()].Formula = string.Format("AS{0}-AS{1}", rowIndex, rowIndex - 1);
                    workSheet.Cells["AW" + rowIndex.ToString()].Formula = string.Format("IF(AV{0}=0,\"\",AV{1}/AV{0}-1)", rowIndex - 1, rowIndex);
                    workSheet.Cells["AZ" + rowIndex.ToString()].Formula = string.Format("AX{0}-AX{1}", rowIndex, rowIndex - 1);
                    workSheet.Cells["BC" + rowIndex.ToString()].Formula = string.Format("IF(BB{0}=0,\"\",BB{1}/BB{0}-1)", rowIndex - 1, rowIndex);
                    // $BB$ at lastRowIndex is the brand total's current-period row, and a zero
                    // there yields an empty string.
                    workSheet.Cells["BE" + rowIndex.ToString()].Formula = string.Format("IF($BB${1}=0, \"\",BB{0}/$BB${1})", rowIndex, lastRowIndex);
                    workSheet.Cells["BF" + rowIndex.ToString()].Formula = string.Format("BD{0}-BD{1}", rowIndex, rowIndex - 1);
                    workSheet.Cells["BI" + rowIndex.ToString()].Formula = string.Format("IF(BH{1}=0, \"\",BH{0}/BH{1}-1)", rowIndex, rowIndex - 1);
                    workSheet.Cells["BK" + rowIndex.ToString()].Formula = string.Format("IF(BJ{1}=0,\"\",BJ{0}/BJ{1}-1)", rowIndex, rowIndex - 1);
                    workSheet.Cells["BM" + rowIndex.ToString()].Formula = string.Format("IF(BL{1} = 0, \"\",BL{0}/BL{1}-1)", rowIndex, rowIndex - 1);
                    workSheet.Cells["BO" + rowIndex.ToString()].Formula = string.Format("IF(BN{1} = 0, \"\", BN{0}/BN{1}-1)", rowIndex, rowIndex - 1);
                }
                rowIndex++;
            }
            // Builds the SUM for column C once, then renames the column reference label by label.
            // For a first region with counters at rows 8 to 15, the result is SUM(C9,C13), which
            // then becomes SUM(D9,D13), and so on. Each replacement changes every occurrence of
            // the previous label string, so a label must not appear inside SUM or inside another
            // label's references.
            string[] columns = GetTotalColumnLabel();
            string columnName = columns.First();
            string formula2 = ExtendFormula(workSheet, FUNC_SUM, columnName, startRow, endRow);
            foreach (string label in columns)
            {
                // The formula goes onto three rows at once, and its relative references move down
                // one row per cell. Row 18 therefore sums C10 and C14, and row 19 sums C11 and
                // C15.
                range = workSheet[string.Format("{0}{1}:{0}{2}", label, rowIndex - 3, rowIndex - 1)];
                formula2 = formula2.Replace(columnName, label);
                range.Formula = formula2;
                columnName = label;
            }
            lastRow = rowIndex;
            // Callers use this return value only for the brand total's Q averages.
            return formula2;
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Compares months only, not years. A Jan-to-Mar range is YTD; a March-to-March range is
        /// MTD.
        /// </summary>
        private bool IsYTDSheet(CounterRetailKPIReportBySheetDTO dto)
        {
            bool ytd = false;
            if (dto.FromDate.Month != dto.ToDate.Month)
            {
                ytd = true;
            }

            return ytd;
        }
        /// <summary>
        /// Lists every fourth cell in the column from startRow up to, but not including, endRow.
        /// This relies on each counter taking four rows: a header plus three date rows. Cells that
        /// already hold a formula, such as region subtotals, are left out. If no cell qualifies,
        /// the result is SUM().
        /// </summary>
        private string ExtendFormula(Worksheet workSheet, string function, string columnLabel, int startRow, int endRow)
        {
            string cells = string.Empty;
            for (int rowIndex = startRow; rowIndex < endRow; rowIndex += 4)
            {
                string reference = columnLabel + rowIndex.ToString();
                if (!workSheet[reference].HasFormula)
                {
                    cells += reference + ",";
                }
            }
            if (cells != string.Empty)
            {
                // Drops the trailing comma left by the loop.
                cells = cells.Substring(0, cells.Length - 1);
            }
            return string.Format(function, cells);
        }

        /// <summary>
        /// The value columns summed in subtotal and total rows. Order matters: FillRegionData
        /// renames each label into the next one, and PagingSheet expects BB to be last.
        /// </summary>
        private string[] GetTotalColumnLabel()
        {
            return new string[]
            {
                "C",
                "D",
                "G",
                "H",
                "P",
                "W",
                "AA",
                "AE",
                "AJ",
                "AM",
                "AV",
                "BB"
            };
        }

        /// <summary>
        /// Predicts the last row of the brand total block, starting from 7, the row above the first
        /// counter header. It assumes three date rows per counter. One region with two counters
        /// gives 7 + 4 + 8 = 19, and 19 + 5 = 24, which matches the trace in PagingSheet.
        /// </summary>
        private int GetLastRowIndex(List<CounterRetailKPIReportByRegionDTO> items, int startIndex)
        {
            foreach (CounterRetailKPIReportByRegionDTO regionItem in items)
            {
                //add 4 for each counter
                //add 4 for region header and its three date rows
                startIndex += 4 + (regionItem.Items.Count * 4);
            }
            //add 4 for brand header and its three date rows
            //add 1 for empty row
            return startIndex + 5;
        }

        /// <summary>
        /// Sets number formats column by column from startRegionRow to lastRowIndex, then centres
        /// columns C through the end column. PagingSheet calls it with row 9, so all data rows get
        /// these formats.
        /// </summary>
        private void FormatRange(Worksheet mainSheet, int startRegionRow, int lastRowIndex)
        {
            List<string> percentCols = new List<string>
            {
                "F",
                "BL"
            };
            foreach (string percentCol in percentCols)
            {
                range = mainSheet.Range[string.Format("{0}{1}:{0}{2}", percentCol, startRegionRow, lastRowIndex)];
                // F and BL get a one-decimal grouped number format.
                range.NumberFormat = "#,##0.0";
            }

            List<string> floatNumberCol = new List<string>
            {
                "I",
                "J",
                "Q",
                "S",
                "T",
                "X",
                "AB",
                "AF",
                "AK",
                "AN",
                "AW",
                "AY",
                "BC",
                "BE",
                "BI",
                "BK",
                "BM",
                "BO"
            };
            foreach (string fnCol in floatNumberCol)
            {
                range = mainSheet.Range[string.Format("{0}{1}:{0}{2}", fnCol, startRegionRow, lastRowIndex)];
                // These columns get a one-decimal percentage format.
                range.NumberFormat = "0.0%";
            }

            List<string> intNumberCol = new List<string>
            {
                "V",
                "W",
                "Z",
                "AA",
                "AC",
                "AD",
                "AE",
                "AG",
                "AH",
                "AJ",
                "AM",
                "AV",
                "BH",
                "BJ",
                "BN",
                "BP"
            };
            foreach (string inCol in intNumberCol)
            {
                range = mainSheet.Range[string.Format("{0}{1}:{0}{2}", inCol, startRegionRow, lastRowIndex)];
                // Whole numbers with thousands separators; zero displays as a dash.
                range.NumberFormat = "#,##0;-#,##0;-";
            }

            // Centring starts at column C, so the labels in column A keep their own alignment.
            range = mainSheet.Range[string.Format("C{0}:{1}{2}", startRegionRow, GetEndColLabel(), lastRowIndex)];
            range.Alignment.Horizontal = SpreadsheetHorizontalAlignment.Center;
        }
        #endregion
    }
}
