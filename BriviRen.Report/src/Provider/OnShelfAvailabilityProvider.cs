using DevExpress.Spreadsheet;
using BriviRen.Common;
using BriviRen.Common.Report;
using BriviRen.Common.Report.Template;
using BriviRen.Report;
using BriviRen.Transformer.Report;
using BriviRen.Transformer.Report.DTO;
using BriviRen.Transformer.Report.SCO;
using BriviRen.WSProxy.WcfReportService;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using ReportUtils = BriviRen.Common.Report.ReportUtils;

namespace BriviRen.Report.Provider
{
    /// <summary>
    ///  OnShelfAvailability Report
    /// </summary>
    public class OnShelfAvailabilityProvider : AbsProvider<OnSheftAvSheetReportDTO>
    {
        public OnShelfAvailabilityProvider() : base()
        {
            // H is the column of the last fixed product field (Status) written in PagingSheet;
            // counter columns start right after it at I.
            _LAST_COLUNM_LABLE = "H";
        }
        public OnShelfAvailabilityProvider(List<OnSheftAvSheetReportDTO> list) : base(list)
        {
            _LAST_COLUNM_LABLE = "H";
        }

        #region Override Method 
        public override IWorkbook ProvideReport(ReportDTO report, List<AbsConditionTemplate> list, requestCommand command, string counterSender, out string code, out string error, bool isTest = false, IWorkbook workbook = null, List<AbsFilterTemplate> listFilter = null)
        {
            // The passed command and filter list are ignored: the base always runs with
            // OnShelfAvailabilityReport and no filters.
            return base.ProvideReport(report, list, requestCommand.OnShelfAvailabilityReport, counterSender, out code, out error, isTest, workbook, null);
        }
        /// <summary>
        /// Returns "MTD" when the month-to-date selection is missing, has no months or has year 0,
        /// and an empty string otherwise; code is left unchanged.
        /// </summary>
        public override string CheckConditionError(AbsSCO sco, ref string code)
        {
            string error = string.Empty;
            if (sco.mtd == null
                || sco.mtd.Month == null
                || sco.mtd.Month.Count() == 0
                || sco.mtd.year == 0)
            {

                error = "MTD";
            }
            return error;
        }

        public override bool PagingSheet(IWorkbook workbook, OnSheftAvSheetReportDTO reportDTO, string sheetName)
        {
            List<OnShelfAvailabilityReportDTO> reportList = reportDTO.ReportList;
            // mainSheet is only read here; all output goes to the newly added sheet.
            var mainSheet = workbook.Worksheets[0];
            Worksheet subPageSheet = null;
            subPageSheet = workbook.Worksheets.Add(sheetName);

            // Copy Range
            var rangeSource = mainSheet.GetDataRange();
            // Pastes the main sheet's used range, values and formats, into the new sheet starting
            // at B3, so the fixed headers land in row 3.
            subPageSheet[string.Format("B3:{0}{1}", GetEndColLabel(), 3)].CopyFrom(rangeSource, PasteSpecial.All);
            //Add headers

            int rowIndex = 3;
            // Index 9 converts to column I, the first counter column; counter headers and each
            // row's quantities advance from here.
            int colIndex = 9;
            string colCounter = null;

            if (reportDTO.counterBriefNames != null && reportDTO.counterBriefNames.Count > 0)
            {

                foreach (string name in reportDTO.counterBriefNames)
                {
                    colCounter = ReportUtils.ConvertIndexToColunmName(colIndex);
                    // Counters are displayed in the order of the column header
                    subPageSheet.Cells[colCounter + rowIndex.ToString()].SetValue(name);
                    colIndex++;
                }
            }

            // order by category
            IOrderedEnumerable<OnShelfAvailabilityReportDTO> sortedData = reportList.OrderBy(c => c.Catergory);

            // Counters are displayed in the order of the column header
            colCounter = ReportUtils.ConvertIndexToColunmName(colIndex);
            // colIndex is now one past the last counter header, so Total lands right after the
            // counters; e.g. 3 counters fill I..K and Total goes to L.
            subPageSheet.Cells[colCounter + rowIndex.ToString()].SetValue("Total");

            rowIndex++;

            // fill data for all counters
            subPageSheet.Cells.BeginUpdate();
            foreach (OnShelfAvailabilityReportDTO header in sortedData)
            {
             
                subPageSheet.Cells["B" + rowIndex.ToString()].SetValue(header.SAPCode);
                subPageSheet.Cells["C" + rowIndex.ToString()].SetValue(header.MaterialDescription);
                subPageSheet.Cells["D" + rowIndex.ToString()].SetValue(header.Catergory);
                subPageSheet.Cells["E" + rowIndex.ToString()].SetValue(header.Price);
                subPageSheet.Cells["E" + rowIndex.ToString()].NumberFormat = "#,##0;-#,##0;-";
                subPageSheet.Cells["F" + rowIndex.ToString()].SetValue(header.ItemClass);
                subPageSheet.Cells["G" + rowIndex.ToString()].SetValue(header.DescriptionStatus);
                subPageSheet.Cells["H" + rowIndex.ToString()].SetValue(header.Status);
         

                colIndex = 9;
                // Quantities are written in the order of each product's Items, so they line up
                // with the row 3 headers only when Items follows the counterBriefNames order.
                foreach (OnShelfCounterDTO counter in header.Items)
                {
                    var counterQuantity = counter.Quantity;
                    colCounter = ReportUtils.ConvertIndexToColunmName(colIndex);
                    subPageSheet.Cells[colCounter + rowIndex.ToString()].SetValue(counterQuantity);
                    colIndex++;
                }
                var sum_Formula = string.Format("Sum(I{0}:{1}{2})", rowIndex, colCounter, rowIndex);
                colCounter = ReportUtils.ConvertIndexToColunmName(colIndex);
                var totalCell = string.Format("{0}{1}", colCounter, rowIndex);
                subPageSheet.Cells[totalCell].Formula = sum_Formula;
                rowIndex++;

            }
            // After the loop colCounter is the Total column, so this format covers all counter
            // quantities and row totals.
            range = subPageSheet[string.Format("I4:{0}{1}", colCounter, rowIndex-1)];
            range.NumberFormat = "_(* #,##0_);_(* (#,##0);_(* \" - \"_);_(@_)"; // Format Counter Data

            // rowIndex now names the last data row, used as endRow by the summary methods.
            rowIndex--;
            if (reportList.Count != 0)
            {
                // Inclusive day count: from the 1st to the 31st the difference is 30 days, plus 1
                // gives 31; any fractional day is cut off by the cast.
                int maxDay = (int)((reportDTO.ToDate - reportDTO.FromDate).TotalDays);
                maxDay += 1;
                // The summary rows take their counter columns from the first product's Items, so
                // all products are expected to carry the same counters in the same order.
                FillDataHeader(subPageSheet, reportList[0].Items, maxDay, 4, rowIndex);

                // GroupBy keeps first-appearance order of the unsorted reportList, so classes and
                // categories appear in the order they first occur in the input.
                var lsClass = reportList.GroupBy(x => x.ItemClass).Select(x => x.Key).ToList();
                // colIndex still points at the Total column here, which is what totalIndex
                // expects.
                FillDataClass(subPageSheet, lsClass, reportList[0].Items, maxDay, 4, rowIndex, colIndex);


                var lstCategory = reportList.GroupBy(x => x.Catergory).Select(c => c.Key).ToList();
                rowIndex += 1;
                FillCategoryPercent(subPageSheet, lstCategory, reportList[0].Items, maxDay, 4, rowIndex, colIndex);

                // Category names go in a column four to the right of Total, from row 4 down.
                FillCategoryLabel(subPageSheet, lstCategory, 4, colIndex + 4);

            }
            // Copy Header
            int copyFromRow = 3;

            // Copies the format of the end-column header cell across to the Total column so the
            // counter and Total headers match the fixed ones.
            var sourceRangeEnd = subPageSheet.Cells[GetEndColLabel() + copyFromRow.ToString()];
            range = subPageSheet[string.Format("{0}{1}:{2}{3}", GetEndColLabel(), 3, colCounter, 3)];
            range.CopyFrom(sourceRangeEnd, PasteSpecial.Formats);
            range.Font.Color = System.Drawing.Color.Black;

            // When data exists rowIndex was raised by one above, so rowIndex-1 is the last data
            // row.
            range = subPageSheet[string.Format("B4:{0}{1}", colCounter, rowIndex-1)];
            range.Borders.InsideVerticalBorders.Color = System.Drawing.Color.Black;
            range.Borders.InsideVerticalBorders.LineStyle = BorderLineStyle.Thick;
            range.Borders.SetOutsideBorders(System.Drawing.Color.Black, BorderLineStyle.Thick);
            range.AutoFitColumns();

            ReportUtils.FormatRange(subPageSheet, new string[] { string.Format("E4:E{0}", rowIndex) }, "#,##0;-#,##0;-");
            range = subPageSheet[string.Format("E4:E{0}", rowIndex-1)];


            range = subPageSheet[string.Format("F4:F{0}", rowIndex-1)];
            // Centers the item class column.
            range.Alignment.Horizontal = SpreadsheetHorizontalAlignment.Center;

            subPageSheet.Cells.EndUpdate();
            // Always reports success.
            return true;
        }


        /// <summary>
        /// Writes the class block right under the data: a label row holding "Class", "OSA" and the
        /// counter codes, one row per class, then a Total row copied from row 2.
        /// </summary>
        void FillDataClass(Worksheet mainSheet, List<string> lsClass, List<OnShelfCounterDTO> list, int numberOfDay, int startRow, int endRow, int totalIndex)
        {
            int rowPosttion = endRow + 1;
            mainSheet.Cells[string.Format("B{0}", rowPosttion)].Value = "Class";
            mainSheet.Cells[string.Format("C{0}", rowPosttion)].Value = "OSA";
            rowPosttion++;


            // Whole-column rate per class: 1-SUMIF(class, Total)/(COUNTIF(class)*counters*days);
            // e.g. 5 items of class A, 3 counters, 31 days and a Total sum of 93 give 1-93/465 =
            // 80%.
            string formulaHeader = "1-SUMIF(F:F,\"{0}\",{1}:{1})/(COUNTIF(F:F,\"{0}\")*{2}*{3})";
            // Per-counter rate over the absolute rows startRow..endRow of that counter's own
            // column, without the counter factor in the divisor.
            string formulaContent = "1-SUMIF($F${0}:$F${1},\"{2}\",{3}${0}:{3}${1})/(COUNTIF($F${0}:$F${1},\"{2}\")*{4})";
            string totalColunm = ReportUtils.ConvertIndexToColunmName(totalIndex);
            int colPosition = 9;
            string colName = "";

            // rowPosttion was already advanced, so rowPosttion-1 is the label row and the counter
            // codes share it with "Class" and "OSA".
            FillHeaderCounter(mainSheet, list, rowPosttion - 1, colPosition);
            foreach (string item in lsClass)
            {
                mainSheet.Cells[string.Format("B{0}", rowPosttion)].Value = item;
                mainSheet.Cells[string.Format("C{0}", rowPosttion)].Formula = string.Format(formulaHeader, item, totalColunm, list.Count, numberOfDay);
                mainSheet.Cells[string.Format("C{0}", rowPosttion)].NumberFormat = "0%";


                colPosition = 9;
                foreach (var counter in list)
                {
                    colName = ReportUtils.ConvertIndexToColunmName(colPosition);
                    mainSheet.Cells[colName + rowPosttion.ToString()].Formula =
                        string.Format(formulaContent, startRow, endRow, item, colName, numberOfDay);
                    mainSheet.Cells[colName + rowPosttion.ToString()].NumberFormat = "0%";

                    colPosition++;
                }
                rowPosttion++;
            }

            mainSheet.Cells[string.Format("B{0}", rowPosttion)].Value = "Total";
            // The Total row assigns the current values of row 2, written earlier by
            // FillDataHeader, not formulas.
            mainSheet.Cells[string.Format("C{0}", rowPosttion)].Value = mainSheet.Cells[string.Format("{0}2", totalColunm)].Value;
            mainSheet.Cells[string.Format("C{0}", rowPosttion)].NumberFormat = "0%";

            colPosition = 9;
            foreach (var item in list)
            {
                colName = ReportUtils.ConvertIndexToColunmName(colPosition);
                mainSheet.Cells[colName + rowPosttion.ToString()].Value = mainSheet.Cells[string.Format("{0}2", colName)].Value;
                mainSheet.Cells[colName + rowPosttion.ToString()].NumberFormat = "0%";
                colPosition++;
            }
        }

        /// <summary>
        /// Fill Category percent
        /// </summary>
        /// <param name="mainSheet"></param>
        /// <param name="lstCategory"></param>
        /// <param name="listCounter"></param>
        /// <param name="day"></param>
        /// <param name="startRow"></param>
        /// <param name="endRow"></param>
        /// <param name="totalIndex"></param>
        void FillCategoryPercent(Worksheet mainSheet, List<string> lstCategory, List<OnShelfCounterDTO> listCounter, int day, int startRow, int endRow, int totalIndex)
        {
            // The category block starts 8 rows below endRow, or lower when the class block above
            // reaches further. A header row of counter codes sits just above it.
            int rowPosttion = Math.Max(endRow + 8, mainSheet.GetUsedRange().BottomRowIndex + 3);

            // Same rates as the class block but matched on column D, which holds the category.
            string formulaHeader = "1-SUMIF(D:D,\"{0}\",{1}:{1})/(COUNTIF(D:D,\"{0}\")*{2}*{3})";
            string formulaContent = "1-SUMIF($D${0}:$D${1},\"{2}\",{3}${0}:{3}${1})/(COUNTIF($D${0}:$D${1},\"{2}\")*{4})";
            string totalColunm = ReportUtils.ConvertIndexToColunmName(totalIndex);
            int colPosition = 9;
            string colName = "";

            // The header row of counter codes sits one row above the first category row.
            FillHeaderCounter(mainSheet, listCounter, rowPosttion - 1, colPosition);
            foreach (string item in lstCategory)
            {
                mainSheet[string.Format("B{0}", rowPosttion)].Value = item;
                mainSheet[string.Format("C{0}", rowPosttion)].Formula = string.Format(formulaHeader, item, totalColunm, listCounter.Count, day);
                mainSheet[string.Format("C{0}", rowPosttion)].NumberFormat = "0%";


                colPosition = 9;
                foreach (var counter in listCounter)
                {
                    colName = ReportUtils.ConvertIndexToColunmName(colPosition);
                    mainSheet.Cells[colName + rowPosttion.ToString()].Formula =
                        string.Format(formulaContent, startRow, endRow, item, colName, day);
                    mainSheet.Cells[colName + rowPosttion.ToString()].NumberFormat = "0%";


                    colPosition++;
                }
                rowPosttion++;
            }
        }
        // Fill data header on main sheet
        void FillDataHeader(Worksheet mainSheet, List<OnShelfCounterDTO> listCounter, int day, int startRow, int endRow)
        {
            // H2 sums column H over the data rows and is the base count in every row-2 rate.
            mainSheet.Cells["H2"].Formula = string.Format("SUM(H{0}:H{1})", startRow, endRow); //Fill total


            int colPosition = 9;
            string colName = "";
            // Per-counter rate; e.g. a counter column summing 62, H2 of 10 and 31 days give
            // 1-62/310 = 80%.
            string formulaContent = "1-SUM({0}{1}:{0}{2})/(H2*{3})";

            foreach (var counter in listCounter)
            {
                colName = ReportUtils.ConvertIndexToColunmName(colPosition);
                mainSheet.Cells[string.Format("{0}2", colName)].Formula = string.Format(formulaContent, colName, startRow, endRow, day);
                mainSheet.Cells[string.Format("{0}2", colName)].NumberFormat = "0%";
                colPosition++;
            }

            // For total
            string formulaContentTotal = "1-SUM({0}{1}:{0}{2})/(H2*{3}*COUNTA(I3:{4}3))";
            // The overall rate sits in the column after the last counter, the Total column.
            colName = ReportUtils.ConvertIndexToColunmName(colPosition);
            var columnCoundData = ReportUtils.ConvertIndexToColunmName(colPosition - 1);
            // COUNTA over the row 3 counter headers adds the counter count to the divisor; e.g. 3
            // counters, H2 of 10 and 31 days give a divisor of 930.
            mainSheet.Cells[string.Format("{0}2", colName)].Formula = string.Format(formulaContentTotal, colName, startRow, endRow, day, columnCoundData);
            mainSheet.Cells[string.Format("{0}2", colName)].NumberFormat = "0%";
        }

        /// <summary>
        /// Writes each counter's CounterCode across one row from colIndex; colIndex is a value
        /// parameter, so the caller's index is unchanged.
        /// </summary>
        void FillHeaderCounter(Worksheet mainSheet, List<OnShelfCounterDTO> listCounter, int rowIndex, int colIndex)
        {
            string colName = "";
            foreach (var counter in listCounter)
            {
                colName = ReportUtils.ConvertIndexToColunmName(colIndex);
                mainSheet.Cells[colName + rowIndex.ToString()].SetValue(counter.CounterCode);
                colIndex++;
            }
        }

        /// <summary>
        /// Lists the categories down a single column starting at rowIndex, one per row.
        /// </summary>
        void FillCategoryLabel(Worksheet mainSheet, List<string> lstCategory, int rowIndex, int colIndex)
        {
            var colName = "";
            colName = ReportUtils.ConvertIndexToColunmName(colIndex);
            foreach (string item in lstCategory)
            {
                mainSheet.Cells[colName + rowIndex.ToString()].SetValue(item);
                rowIndex++;
            }
        }
        #endregion

    }
}
