/*
 * Builds the axis daily report workbook. For each DRByAxisDTO, a sheet is copied from the template
 * sheet at index 0 and filled with item rows grouped by AxisName, a subtotal row per group and a
 * grand total row. FillData lets the base provider fill first. It then merges every DTO's items by
 * Sku into one combined DTO and renders it with the same PagingSheet into a sheet named Total. All
 * subtotals and totals are SUM formulas over cells on the sheet, so they follow the item values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.Spreadsheet;
using BriviRen.Transformer.Report.DTO;
using BriviRen.Common.Report;
using Caliburn.Micro;
using BriviRen.WSProxy.WcfReportService;
using BriviRen.Common.Report.Template;
using BriviRen.Transformer.Report.SCO;

namespace BriviRen.Report.Provider
{
    public class AxisDailyReportVALVORIAProvider : AbsProvider<DRByAxisDTO>
    {
        /// <summary>
        /// Caption for each axis subtotal row; both placeholders receive the group's AxisName, so
        /// axis Shoes gives "Shoes TOTAL/TỔNG CỦA NGÀNH HÀNG Shoes".
        /// </summary>
        string newline = "{0} TOTAL/TỔNG CỦA NGÀNH HÀNG {1}";
        public AxisDailyReportVALVORIAProvider()
        {
            // Column label handed to ReportUtils.CopyFrom when each sheet is created; both
            // constructors set the same value.
            _LAST_COLUNM_LABLE = "G";
        }

        public AxisDailyReportVALVORIAProvider(List<DRByAxisDTO> list) : base(list)
        {
            _LAST_COLUNM_LABLE = "G";
        }

        public override IWorkbook ProvideReport(ReportDTO report, List<AbsConditionTemplate> list, requestCommand command, string counterSender, out string code, out string error, bool isTest = false, IWorkbook workbook = null, List<AbsFilterTemplate> listFilter= null)
        {
            // Forwards REPORT_DAILYAXIS_VALVORIA as the command whatever command the caller
            // passed.
            return base.ProvideReport(report, list, requestCommand.REPORT_DAILYAXIS_VALVORIA, counterSender, out code, out error, isTest, workbook);
        }

        public override string CheckConditionError(AbsSCO sco, ref string code)
        {
            // Returning null reports no condition error, so any criteria pass this check.
            return null;
        }

        public override bool FillData(IWorkbook workbook, List<DRByAxisDTO> _objectDTOs)
        {
            // The base result is what gets returned; adding the Total sheet afterwards does not
            // change it.
            var rs1 = base.FillData(workbook, _objectDTOs);
            // Runs after base.FillData because PagingTotalSheet adds into items of _objectDTOs in
            // place; calling it earlier would change the data the base call receives.
            PagingTotalSheet(workbook, _objectDTOs);
            return rs1;
        }

        public override bool PagingSheet(IWorkbook workbook, DRByAxisDTO reportDTO, string sheetName)
        {
            List<AxisDailyReportDTO> report = reportDTO.ReportList;
            List<int> objectRows = new List<int>();

            Worksheet template = workbook.Worksheets[0];

            Worksheet mainSheet = null;
            mainSheet = workbook.Worksheets.Add(sheetName);

            ReportUtils.CopyFrom(mainSheet, template, _LAST_COLUNM_LABLE, 7);

            // Item rows begin at row 7: start is the first item row of the current group, end its
            // last, index the next row to write.
            int start = 7;
            int end = 7;
            int index = 7;

            // Sorting before GroupBy orders items inside each group, and groups come out in the
            // order of their first item after the sort.
            var item = report.OrderBy(x => x.SortOrder).GroupBy(x => x.AxisName);

            mainSheet.Cells["A4"].SetValue("FROM/TỪ NGÀY:  " + reportDTO.FromDate.ToString("dd/MM/yyyy"));
            mainSheet.Cells["C4"].SetValue("TO/ĐẾN NGÀY:  " + reportDTO.ToDate.ToString("dd/MM/yyyy")); ;
            mainSheet.Cells["E4"].SetValue("COUNTER/CỬA HÀNG: " + reportDTO.Counter);
            ((Formatting)mainSheet.Cells).BeginUpdate();

            // Example: a 3-item group fills rows 7-9 with its subtotal in row 10 as =Sum(F7:F9);
            // start becomes 11, so a 2-item group fills 11-12 with its subtotal in 13, and
            // objectRows ends as {10, 13}.
            foreach (var x in item)
            {

                x.ToArray().Apply(objCol =>
                {
                    var rangeName = string.Format("A{0}:H{0}", index);

                    // Drops formatting and merges the template copy may have left on the row
                    // before the item is written.
                    mainSheet[rangeName].ClearFormats();

                    mainSheet[rangeName].UnMerge();

                    mainSheet.Cells["A" + index.ToString()].SetValue(objCol.Upc);
                    mainSheet.Cells["B" + index.ToString()].SetValue(objCol.Sku);
                    mainSheet.Cells["C" + index.ToString()].SetValue(objCol.ItemNameVn);
                    mainSheet.Cells["D" + index.ToString()].SetValue(objCol.ItemNameEn);
                    mainSheet.Cells["E" + index.ToString()].SetValue(objCol.AxisName);
                    mainSheet.Cells["F" + index.ToString()].SetValue(objCol.Units);
                    mainSheet.Cells["F" + index.ToString()].NumberFormat = "#,##0;-#,##0;-";
                    mainSheet.Cells["G" + index.ToString()].SetValue(objCol.Amount);
                    mainSheet.Cells["G" + index.ToString()].NumberFormat = "#,##0 \"VND\"";
                    mainSheet.Cells["H" + index.ToString()].SetValue(objCol.TotalAmount);
                    mainSheet.Cells["H" + index.ToString()].NumberFormat = "#,##0 \"VND\"";
                    index++;
                });
                end = index - 1;

                var rangeClear = string.Format("A{0}:H{0}", index);

                mainSheet[rangeClear].Clear();

                // Only subtotal rows are recorded, so the grand total adds each group once rather
                // than every item row.
                objectRows.Add(index);
                var range = mainSheet[string.Format("A{0}:D{0}", index)];
                range.SetValue(string.Format(newline, x.ElementAt(0).AxisName, x.ElementAt(0).AxisName));
                range.Merge();
                ((Formatting)range).Alignment.Horizontal = SpreadsheetHorizontalAlignment.Center;

                ((Range)mainSheet.Cells["F" + index.ToString()]).Formula = string.Format("=Sum(F{0}:F{1})", start, end);
                mainSheet.Cells["F" + index.ToString()].NumberFormat = "#,##0;-#,##0;-";
                ((Range)mainSheet.Cells["G" + index.ToString()]).Formula = string.Format("=Sum(G{0}:G{1})", start, end);
                mainSheet.Cells["G" + index.ToString()].NumberFormat = "#,##0 \"VND\"";

                ((Range)mainSheet.Cells["H" + index.ToString()]).Formula = string.Format("=Sum(H{0}:H{1})", start, end);
                mainSheet.Cells["H" + index.ToString()].NumberFormat = "#,##0 \"VND\"";

                range = mainSheet[string.Format("A{0}:H{0}", index)];
                ((Formatting)range).Fill.BackgroundColor = System.Drawing.Color.LightGray;

                index++;
                start = index;
            }
            // With no items the loop never runs, the grand total lands in row 7 and Sum writes no
            // formulas because objectRows is empty.
            mainSheet[string.Format("A{0}:H{0}", index)].Clear();
            var range1 = mainSheet[string.Format("A{0}:D{0}", index)];
            range1.SetValue("GRAND TOTAL/TỔNG CỦA TẤT CẢ NGÀNH HÀNG");
            range1.Merge();
            ((Formatting)range1).Alignment.Horizontal = SpreadsheetHorizontalAlignment.Center;

            string[] objectColumns = new[] { "F", "G", "H" };

            // Writes =Sum(F10,F13) style formulas with the VND format in F, G and H; the next line
            // puts the unit format back on column F.
            Sum(mainSheet, index, objectColumns, objectRows);
            mainSheet[string.Format("F{0}", index)].NumberFormat = "#,##0;-#,##0;-";

            var rangeLast = mainSheet[string.Format("A{0}:H{0}", index)];
            ((Formatting)rangeLast).Font.Size = 14;
            ((Formatting)rangeLast).Font.Bold = true;
            rangeLast = mainSheet[string.Format("A{0}:H{0}", index)];
            ((Formatting)rangeLast).Fill.BackgroundColor = System.Drawing.Color.LightGray;

            rangeLast = mainSheet[string.Format("A7:H{0}", index)];
            ((Formatting)rangeLast).Borders.SetAllBorders(System.Drawing.Color.Black, BorderLineStyle.Thin);
            rangeLast = mainSheet[string.Format("A4:H{0}", index)];
            rangeLast.AutoFitColumns();

            ((Formatting)mainSheet.Cells).EndUpdate();
            return true;
        }

        /// <summary>
        /// For each listed column, builds a comma list of that column's cells in the listCol rows,
        /// cuts the trailing comma and writes the SUM into row index; an empty listCol leaves the
        /// cells untouched.
        /// </summary>
        void Sum(Worksheet sheet, int index, string[] objectColunm, List<int> listCol)
        {
            foreach (var item in objectColunm)
            {
                string res = string.Empty;
                listCol.Apply(x =>
                {
                    res += item + x.ToString() + ",";
                });

                if (!string.IsNullOrEmpty(res))
                {
                    res = res.Substring(0, res.Length - 1);
                    ((Range)sheet.Cells[item + index.ToString()]).Formula = string.Format("=Sum({0})", res);
                    sheet.Cells[item + index.ToString()].NumberFormat = "#,##0 \"VND\"";
                }

            }
        }

        private void PagingTotalSheet(IWorkbook workbook, List<DRByAxisDTO> list)
        {
            // The first DTO seen for a Sku is stored itself and later ones are added onto it, so
            // that object in its source list ends up holding the summed Units, Amount and
            // TotalAmount. A null Sku makes the Dictionary calls throw ArgumentNullException.
            Dictionary<string, AxisDailyReportDTO> mapUnitSkuItemDict = new Dictionary<string, AxisDailyReportDTO>();
            if (list != null && list.Count > 0)
            {
                foreach (var item in list)
                {
                    List<AxisDailyReportDTO> items = item.ReportList;
                    if (items != null)
                    {
                        foreach (var x in items)
                        {
                            if (mapUnitSkuItemDict.ContainsKey(x.Sku))
                            {
                                mapUnitSkuItemDict[x.Sku].Units += x.Units;
                                mapUnitSkuItemDict[x.Sku].Amount += x.Amount;
                                mapUnitSkuItemDict[x.Sku].TotalAmount += x.TotalAmount;
                            }
                            else
                            {
                                mapUnitSkuItemDict.Add(x.Sku, x);
                            }
                        }
                    }
                }
                DRByAxisDTO items1 = new DRByAxisDTO();
                items1.ReportList = mapUnitSkuItemDict.Select(x => x.Value).ToList();
                // Counters are joined with semicolons, e.g. "C1;C2"; the date range comes from the
                // first DTO only.
                items1.Counter = list.Select(x => x.Counter).Aggregate((x, y) => x + ";" + y);
                items1.CounterAbb = list.Select(x => x.CounterAbb).Aggregate((x, y) => x + ";" + y);
                items1.FromDate = list[0].FromDate;
                items1.ToDate = list[0].ToDate;
                // Renders the merged items with the same grouping and totals as the per-DTO
                // sheets, into a sheet named Total.
                PagingSheet(workbook, items1, "Total");
            }            
        }
    }
}
