/*
 * Builds a spreadsheet report of item sales grouped by axis. FillData runs the base fill, then
 * PagingTotalSheet merges every DTO's items by Sku and passes the result to PagingSheet under the
 * sheet name "Total". PagingSheet copies worksheet 0 into a new sheet and writes item rows from
 * row 7. After each axis group it writes a subtotal row, and at the end a grand total row that
 * sums only those subtotal rows.
 */
using DevExpress.Spreadsheet;
using BriviRen.Transformer.Report.DTO;
using System;
using System.Collections.Generic;
using System.Linq;
using BriviRen.WSProxy.WcfReportService;
using BriviRen.Framework;
using BriviRen.Transformer.Report.SCO;
using BriviRen.Language;
using BriviRen.Common.Report;
using BriviRen.Common.Report.Template;
using System.Drawing;
using Caliburn.Micro;

namespace BriviRen.Report.Provider
{
    public class AxisDailyReportProvider : AbsProvider<DRByAxisDTO>
    {
        /// <summary>
        /// Both placeholders receive the same axis name when the subtotal title is written.
        /// </summary>
        String newline = "{0} TOTAL/TỔNG CỦA NGÀNH HÀNG {1}";
        public AxisDailyReportProvider()
            : base()
        {
            // This label is passed to ReportUtils.CopyFrom, together with 6, when the template
            // sheet is copied.
            _LAST_COLUNM_LABLE = "F";
        }
        public AxisDailyReportProvider(List<DRByAxisDTO> list)
            : base(list)
        {
            _LAST_COLUNM_LABLE = "F";
        }

        public override IWorkbook ProvideReport(ReportDTO report, List<AbsConditionTemplate> list, requestCommand command, String counterSender, out String code, out String error, bool isTest = false, IWorkbook workbook = null, List<AbsFilterTemplate> listFilter = null)
        {
            // The command argument is replaced with Report_DetailByFocusAxis, and listFilter is
            // not passed on.
            return base.ProvideReport(report, list, requestCommand.Report_DetailByFocusAxis, counterSender, out code, out error, isTest, workbook);
        }

        public override String CheckConditionError(AbsSCO sco, ref String code)
        {
            // Returns null for every condition, so this provider adds no condition check.
            return null;
        }

        public override Boolean FillData(IWorkbook workbook, List<DRByAxisDTO> _objectDTOs)
        {
            bool result = base.FillData(workbook, _objectDTOs);
            // Runs after the base fill; its outcome does not change the returned value.
            PagingTotalSheet(workbook, _objectDTOs);
            return result;
        }
        public override Boolean PagingSheet(IWorkbook workbook, DRByAxisDTO reportDTO, String sheetName)
        {
            var lstDtos = reportDTO.ReportList;
            var lstCol = new List<int>();

            // Worksheet 0 acts as the template for every sheet this method adds.
            Worksheet copySheet = workbook.Worksheets[0];
            Worksheet mainSheet = null;
            mainSheet = workbook.Worksheets.Add(sheetName);
            ReportUtils.CopyFrom(mainSheet, copySheet, _LAST_COLUNM_LABLE, 6);

            // Item rows start at row 7; idx_sum_orgin and idx_sum_end bound the current group's
            // rows for its subtotal formulas.
            var idx_sum_orgin = 7;
            var idx_sum_end = 7;
            var index = 7;
            // Ordering before grouping keeps SortOrder order inside each group, and GroupBy lists
            // groups by first appearance, so groups follow their lowest SortOrder.
            var groupDtos = lstDtos.OrderBy(x => x.SortOrder).GroupBy(x => x.AxisName);
            mainSheet.Cells["A4"].SetValue("FROM/TỪ NGÀY:  " + reportDTO.FromDate.ToString("dd/MM/yyyy"));
            mainSheet.Cells["C4"].SetValue("TO/ĐẾN NGÀY:  " + reportDTO.ToDate.ToString("dd/MM/yyyy"));
            mainSheet.Cells["E4"].SetValue("COUNTER/CỬA HÀNG: " + reportDTO.Counter);
            // Paired with EndUpdate at the end of the method, so all the writes are applied in one
            // batch.
            mainSheet.Cells.BeginUpdate();
            foreach (var dtos in groupDtos)
            {
                dtos.ToArray().Apply(x =>
                {
                    // Template formatting and merges are cleared first, so copied layout does not
                    // leak into the data rows.
                    var range = $"A{index}:G{index}";
                    mainSheet[range].ClearFormats();
                    mainSheet[range].UnMerge();
                    mainSheet.Cells["A" + index.ToString()].SetValue(x.Sku);
                    mainSheet.Cells["B" + index.ToString()].SetValue(x.ItemNameVn);
                    mainSheet.Cells["C" + index.ToString()].SetValue(x.ItemNameEn);
                    mainSheet.Cells["D" + index.ToString()].SetValue(x.AxisName);
                    mainSheet.Cells["E" + index.ToString()].SetValue(x.Units);
                    mainSheet.Cells["E" + index.ToString()].NumberFormat = "#,##0;-#,##0;-";
                    mainSheet.Cells["F" + index.ToString()].SetValue(x.Amount);
                    mainSheet.Cells["F" + index.ToString()].NumberFormat = "#,##0 \"VND\"";
                    mainSheet.Cells["G" + index.ToString()].SetValue(x.TotalAmount);
                    mainSheet.Cells["G" + index.ToString()].NumberFormat = "#,##0 \"VND\"";
                    index++;
                });

                // Example: three items written from row 7 fill rows 7–9, so idx_sum_end is 9 and
                // the subtotal goes on row 10.
                idx_sum_end = index - 1;

                var rangeSum = $"A{index}:G{index}";
                mainSheet[rangeSum].Clear();
                // Subtotal row numbers are kept so the grand total can reference them.
                lstCol.Add(index);

                var rangeTitle = mainSheet[$"A{index}:C{index}"];
                // ElementAt(0) cannot fail here, because a GroupBy group always holds at least one
                // element.
                rangeTitle.SetValue(String.Format(newline, dtos.ElementAt(0).AxisName, dtos.ElementAt(0).AxisName));
                rangeTitle.Merge();
                rangeTitle.Alignment.Horizontal = SpreadsheetHorizontalAlignment.Center;

                mainSheet.Cells["E" + index.ToString()].Formula = $"=Sum(E{idx_sum_orgin}:E{idx_sum_end})";
                mainSheet.Cells["E" + index.ToString()].NumberFormat = "#,##0;-#,##0;-";


                mainSheet.Cells["F" + index.ToString()].Formula = $"=Sum(F{idx_sum_orgin}:F{idx_sum_end})";
                mainSheet.Cells["F" + index.ToString()].NumberFormat = "#,##0 \"VND\"";
                mainSheet.Cells["G" + index.ToString()].Formula = $"=Sum(G{idx_sum_orgin}:G{idx_sum_end})";
                mainSheet.Cells["G" + index.ToString()].NumberFormat = "#,##0 \"VND\"";

                var rangeFormat = mainSheet[$"A{index}:G{index}"];
                rangeFormat.Fill.BackgroundColor = Color.LightGray;

                index++;
                // The next group starts just below this subtotal row, e.g. row 11 after a subtotal
                // on row 10.
                idx_sum_orgin = index;
            }

            var RangeTotal = $"A{index}:G{index}";
            mainSheet[RangeTotal].Clear();

            var rangeTitleTotal = mainSheet[$"A{index}:C{index}"];
            rangeTitleTotal.SetValue("GRAND TOTAL/TỔNG CỦA TẤT CẢ NGÀNH HÀNG");
            rangeTitleTotal.Merge();
            rangeTitleTotal.Alignment.Horizontal = SpreadsheetHorizontalAlignment.Center;

            var listColSum = new string[]{ "E", "F", "G" };
            // With subtotals on rows 10 and 14 this writes =Sum(E10,E14), and likewise for F and
            // G, so item rows are not counted twice.
            Sum(mainSheet, index, listColSum, lstCol);
            // Sum gives every column the VND format, so the unit column E is reset to a plain
            // number format.
            mainSheet[$"E{index}"].NumberFormat = "#,##0;-#,##0;-";
            RangeTotal = $"A{index}:G{index}";
            var rangetotal = mainSheet[RangeTotal];

            rangetotal.Font.Size = 14;
            rangetotal.Font.Bold = true;

            RangeTotal = $"A{index}:G{index}";
            rangetotal = mainSheet[RangeTotal];
            rangetotal.Fill.BackgroundColor = Color.LightGray;

            // Borders cover everything from the first data row down to the grand total row.
            string Range = $"A7:G{index}";
            var rangeBorder = mainSheet[Range];
            rangeBorder.Borders.SetAllBorders(Color.Black, BorderLineStyle.Thin);

            string RangeHeader = $"A4:G{index}";
            var rangeHeader = mainSheet[RangeHeader];
            rangeHeader.AutoFitColumns();

            mainSheet.Cells.EndUpdate();

            return true;
        }

        /// <summary>
        /// Writes, for each listed column, a formula on row index that adds that column's cells on
        /// every row in listCol.
        /// </summary>
        private void Sum(Worksheet sheet, int index, string[] objectColunm, List<int> listCol)
        {
            foreach (var item in objectColunm)
            {
                // Builds a list of cell addresses such as "E10,E14," and the trailing comma is
                // removed below.
                string res = string.Empty;
                listCol.Apply(x =>
                {
                    res += item + x.ToString() + ",";
                });
                // With an empty listCol no formula is written, so the grand total cell stays
                // blank.
                if (!string.IsNullOrEmpty(res))
                {
                    res = res.Substring(0, res.Length - 1);
                    sheet.Cells[item + index.ToString()].Formula = $"=Sum({res})";
                    sheet.Cells[item + index.ToString()].NumberFormat = "#,##0 \"VND\"";
                }
            }

        }

        /// <summary>
        /// Combines the rows of all DTOs into one report and writes it as an extra sheet; nothing
        /// is added for a null or empty list.
        /// </summary>
        private void PagingTotalSheet(IWorkbook workbook, List<DRByAxisDTO> list)
        {
            // Keyed by Sku, so the same Sku from different DTOs or groups ends up as a single row.
            Dictionary<string, AxisDailyReportDTO> dataDictionay = new Dictionary<string, AxisDailyReportDTO>();
            if (list != null && list.Count > 0)
            {
                foreach (var item in list)
                {
                    var axisReportList = item.ReportList;
                    if (axisReportList != null)
                    {
                        foreach (var axisReportItem in axisReportList)
                        {
                            if (dataDictionay.ContainsKey(axisReportItem.Sku))
                            {
                                dataDictionay[axisReportItem.Sku].Units += axisReportItem.Units;
                                dataDictionay[axisReportItem.Sku].Amount += axisReportItem.Amount;
                                dataDictionay[axisReportItem.Sku].TotalAmount += axisReportItem.TotalAmount;
                            }
                            else
                            {
                                // The first item for a Sku is stored as-is, so later additions
                                // change that same object in the caller's ReportList.
                                dataDictionay.Add(axisReportItem.Sku, axisReportItem);
                            }
                        }
                    }
                }
                // The combined rows keep the AxisName and SortOrder of the first item seen for
                // each Sku.
                var detailReport = new DRByAxisDTO();
                detailReport.ReportList = dataDictionay.Select(x => x.Value).ToList();
                // Counters are joined with ";", e.g. "A;B"; Aggregate has at least one element
                // because the list was checked to be non-empty.
                detailReport.Counter = list.Select(x => x.Counter).Aggregate((x, y) => { return x + ";" + y; });
                detailReport.CounterAbb = list.Select(x => x.CounterAbb).Aggregate((x, y) => { return x + ";" + y; });
                // The date range is taken from the first DTO only.
                detailReport.FromDate = list[0].FromDate;
                detailReport.ToDate = list[0].ToDate;
                // The combined sheet goes through the same layout code as the per-DTO sheets,
                // under the name "Total".
                PagingSheet(workbook, detailReport, "Total");
            }
        }
    }
}
