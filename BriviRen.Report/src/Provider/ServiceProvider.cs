/*
 * Builds a service sales spreadsheet from a SrvReportExDTO by copying the first (template)
 * worksheet into a new named sheet and filling it in. PagingSheet writes the period and brand into
 * the header. FillCounter then lays out a three-column block (sold units, free units, value) for
 * each counter, grouped under region headings starting at column F. Each franchise gets a name
 * row, one row per service category from FillService and FillServiceItem, and a TOTAL row of SUM
 * formulas from FillServiceTotal. FillGrantServiceTotal ends with a GRAND TOTAL row that adds up
 * the franchise TOTAL cells, whose row numbers ExtendFormula recomputes from the same DTO. The
 * inherited range field is reused as a scratch reference by every fill method.
 */
using DevExpress.Spreadsheet;
using BriviRen.Common.Report;
using BriviRen.Transformer.Report.DTO;
using BriviRen.WSProxy.WcfReportService;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using static BriviRen.Transformer.Report.DTO.DRBaseDTO;

namespace BriviRen.Report.Provider
{
    /// <summary>
    /// A1-style addresses such as "A{row}" use 1-based rows, while Columns[c][r] and Range.FromLTRB
    /// take 0-based indices, which is why most cell writes here use row - 1.
    /// </summary>
    public class ServiceProvider : AbsProvider<SrvReportExDTO>
    {
        /// <summary>
        /// Fill colours for franchise name cells, the region and counter header block, and the
        /// grand total row; per-franchise TOTAL rows use Color.Yellow instead.
        /// </summary>
        private Color FRANCHISE_COLOR = Color.FromArgb(204, 192, 218);
        private Color REGION_COLOR = Color.FromArgb(146, 208, 80);
        private Color GRANT_COLOR = Color.FromArgb(255, 192, 0);

        const string BUY_SERVICE = "BUY SERVICE";
        const string BUY_SERVICE_CARD = "BUY SERVICE CARD";
        const string USE_SERVICE_CARD = "USE SERVICE CARD";
        const string FOC = "FOC";
        /// <summary>
        /// Column headings written under each counter, in this left-to-right order, matching the
        /// unit, free unit and value order used by FillServiceItem.
        /// </summary>
        const string UNIT = "# SOLD OUT UNIT";
        const string FREEUNIT = "# FREE UNIT";
        const string VALUE = "# VALUE";
        /// <summary>
        /// Wrapped around a comma-separated list of cells to build a grand total sum.
        /// </summary>
        const string FUNC_SUM = "SUM({0})";

        /// <summary>
        /// 1-based sheet row of the first franchise name row.
        /// </summary>
        const int BEGIN_FRANCHISE_ROW = 11;

        /// <summary>
        /// 0-based column index 5, i.e. column F, where the first counter block starts; columns A
        /// to E hold service code, name, minutes, category label and price.
        /// </summary>
        const int BEGIN_COLUM_INDEX = 5;
        /// <summary>
        /// 0-based row 6 (sheet row 7) holds the region headings, and counter names and column
        /// headings follow on the next two rows.
        /// </summary>
        const int BEGIN_REGION_ROW_INDEX = 6;
        const int BEGIN_REGION_COLUMN_INDEX = 5;

        public ServiceProvider() : base()
        {
            // Inherited last template column label, set when the provider is created.
            _LAST_COLUNM_LABLE = "W";
        }

        public override IWorkbook ProvideReport(ReportDTO report, List<Common.Report.Template.AbsConditionTemplate> list, requestCommand command,
            string counterSender, out string code, out string error, bool isTest = false, IWorkbook workbook = null, List<Common.Report.Template.AbsFilterTemplate> listFilter = null)
        {

            // The command argument is not used; this always passes GenerateSrvReport and forwards
            // the other arguments unchanged.
            return base.ProvideReport(report, list, requestCommand.GenerateSrvReport, counterSender, out code, out error, isTest,
                workbook, listFilter);
        }

        /// <summary>
        /// Only the month numbers are compared, so a range that starts and ends in the same month
        /// of different years is not counted as year-to-date.
        /// </summary>
        private bool IsYTDSheet(SrvReportExDTO dto)
        {
            bool isYTD = false;
            if (dto.FromDate.Month != dto.ToDate.Month)
            {
                isYTD = true;
            }
            ;
            return isYTD;
        }

        public override bool PagingSheet(IWorkbook workbook, SrvReportExDTO reportDTO, string sheetName)
        {
            // The first worksheet is the template, so its header labels are available in the copy.
            Worksheet first = workbook.Worksheets[0];
            Worksheet curr = null;
            curr = workbook.Worksheets.Add(sheetName);

            ReportUtils.CopyFrom(curr, first, GetEndColLabel());


            // F4 becomes the F4 label, the from date as dd/MM/yyyy, a run of spaces, the H4 label,
            // then the to date. H4 is read before F4:K4 is merged and overwritten.
            StringBuilder period = new StringBuilder();
            period.Append(curr.Cells["F4"].Value.ToString().Trim());
            period.Append(reportDTO.FromDate.ToString("dd/MM/yyyy"));
            period.Append("             ");
            period.Append(curr.Cells["H4"].Value.ToString().Trim());
            period.Append(reportDTO.ToDate.ToString("dd/MM/yyyy"));

            range = curr[string.Format("F{0}:K{0}", 4)];
            range.Merge();
            curr.Cells["F4"].SetValue(period.ToString());

            range = curr[string.Format("F{0}:K{0}", 5)];
            range.Merge();
            // Appends the brand name to the template label already in F5.
            curr["F5"].SetValue(curr["F5"].Value.ToString() + reportDTO.brandName);


            List<SrvReportFrcDTO> lstServices = reportDTO.ReportList;

            // All writes are batched between BeginUpdate and EndUpdate, which runs even when there
            // are no franchises.
            curr.Cells.BeginUpdate();

            if (lstServices != null && lstServices.Count > 0)
            {
                // destIndex is the 1-based row of the current franchise name, and startIndex keeps
                // it so the TOTAL formulas can start summing at the row after it.
                int destIndex = BEGIN_FRANCHISE_ROW;
                int startIndex = destIndex;

                // Counter headers are laid out once for the whole sheet. maxIndex is one column
                // past the last counter block, or 0 when regionVOs is null.
                int maxIndex = FillCounter(reportDTO.regionVOs, curr);

                foreach (SrvReportFrcDTO s in lstServices)
                {
                    curr[string.Format("A{0}", destIndex)].Value = s.franchiseName;
                    range = curr[string.Format("A{0}:E{0}", destIndex)];
                    range.Fill.BackgroundColor = FRANCHISE_COLOR;
                    range.Font.Bold = true;
                    if (s.serviceVOs != null)
                    {
                        // FillService moves destIndex past the service rows onto the TOTAL row.
                        // When serviceVOs is null, TOTAL is written on the franchise name row
                        // itself.
                        FillService(s.serviceVOs, ref destIndex, curr);
                    }
                    FillServiceTotal(reportDTO.regionVOs, startIndex, destIndex, curr);
                    // The next franchise name goes directly under this TOTAL row.
                    destIndex++;
                    startIndex = destIndex;
                }
                // destIndex is now the row after the last TOTAL row, where GRAND TOTAL is written.
                FillGrantServiceTotal(reportDTO.regionVOs, reportDTO.ReportList, destIndex, curr);

                range = curr.Range.FromLTRB(0, 0, maxIndex, BEGIN_FRANCHISE_ROW + destIndex);
                range.AutoFitColumns();
            }

            curr.Cells.EndUpdate();

            return true;
        }

        /// <summary>
        /// Builds one A1 range string per counter, covering 1-based rows start+1 to row, that is,
        /// from a franchise's first service row to its TOTAL row. Column indices start at 7 and
        /// step by 2 per counter before ReportUtils.ConvertIndexToColunmName turns them into
        /// labels. A null list gives an empty result.
        /// </summary>
        private List<string> GetMoneyColum(int start, int row, List<SrvReportCounterDTO> list, Worksheet sheet)
        {

            List<string> moneyColums = new List<string>();
            string colum = "";
            if (list != null)
            {
                string columnLabel = "";
                int startIndex = BEGIN_COLUM_INDEX + 2;
                foreach (SrvReportCounterDTO counter in list)
                {
                    columnLabel = ReportUtils.ConvertIndexToColunmName(sheet.Columns[startIndex][start].ColumnIndex);
                    colum = $"{columnLabel}{start + 1}:{columnLabel}{row}";
                    moneyColums.Add(colum);
                    startIndex = startIndex + 2;
                }
            }
            return moneyColums;
        }

        /// <summary>
        /// For each counter, writes three cells that sum the same column over every franchise TOTAL
        /// row. The cell list is built by ExtendFormula for column F and then relabelled for each
        /// column. For example, if the next label is G, "F14,F15" becomes "G14,G15" and the cell
        /// gets SUM(G14,G15). PagingSheet only calls this with a non-empty franchise list, so the
        /// list is never empty there.
        /// </summary>
        private void FillGrantServiceTotal(List<SrvReportCounterDTO> listCounter, List<SrvReportFrcDTO> lstService, int row, Worksheet sheet)
        {
            int startIndex = BEGIN_COLUM_INDEX;
            sheet.Cells[$"A{row}"].Value = "GRAND TOTAL";
            string columnLabel;

            string sumFormula = ExtendFormula(FUNC_SUM, "F", lstService);
            string prevLabel = "F";

            foreach (SrvReportCounterDTO counter in listCounter ?? new List<SrvReportCounterDTO>())
            {
                columnLabel = ReportUtils.ConvertIndexToColunmName(sheet.Columns[(startIndex + 1)][(row - 1)].ColumnIndex);
                // The list holds one column label plus row digits, so replacing the previous label
                // relabels every entry at once.
                sumFormula = sumFormula.Replace(prevLabel, columnLabel);
                sheet.Columns[startIndex][row - 1].Formula = string.Format(FUNC_SUM, sumFormula);
                prevLabel = columnLabel;
                startIndex++;

                columnLabel = ReportUtils.ConvertIndexToColunmName(sheet.Columns[(startIndex + 1)][(row - 1)].ColumnIndex);
                sumFormula = sumFormula.Replace(prevLabel, columnLabel);
                sheet.Columns[startIndex][row - 1].Formula = string.Format(FUNC_SUM, sumFormula);
                prevLabel = columnLabel;
                startIndex++;

                columnLabel = ReportUtils.ConvertIndexToColunmName(sheet.Columns[(startIndex + 1)][(row - 1)].ColumnIndex);
                sumFormula = sumFormula.Replace(prevLabel, columnLabel);
                sheet.Columns[startIndex][row - 1].Formula = string.Format(FUNC_SUM, sumFormula);
                sheet.Columns[startIndex][row - 1].NumberFormat = "#,##0;-#,##0;-";
                prevLabel = columnLabel;
                startIndex++;
            }

            // The style spans from column A to the last counter column: five fixed columns plus
            // three per counter.
            range = sheet.Range.FromLTRB(0, row - 1, ((listCounter?.Count ?? 0) * 3) + BEGIN_COLUM_INDEX - 1, row - 1);
            range.Font.Bold = true;
            range.Fill.BackgroundColor = GRANT_COLOR;
        }

        /// <summary>
        /// Recomputes each franchise's 1-based TOTAL row without reading the sheet, by repeating
        /// the row stepping of PagingSheet and FillService, and joins them as label+row separated
        /// by commas. Trace: name at row 11, services from row 12 (BEGIN_REGION_ROW_INDEX + 6), two
        /// non-null categories, so TOTAL is at 14; adding 2 gives row 16, the next franchise's
        /// first service row.
        /// </summary>
        private string ExtendFormula(string function, string columnLabel, List<SrvReportFrcDTO> lstItem)
        {
            string funcTemplate = string.Empty;
            int row = BEGIN_REGION_ROW_INDEX + 6;
            foreach (SrvReportFrcDTO dto in lstItem)
            {
                if (dto.serviceVOs == null)
                {
                    // Without services, PagingSheet writes the TOTAL row on the header row.
                    row -= 1;
                }
                foreach (SrvReportSrvDTO sDTO in dto.serviceVOs ?? new List<SrvReportSrvDTO>())
                {
                    // These four checks must count the same categories FillService writes, or the
                    // grand total points at the wrong rows.
                    if (sDTO.buyServiceVOs != null)
                    {
                        row += 1;
                    }

                    if (sDTO.buyServiceCardVOs != null)
                    {
                        row += 1;
                    }

                    if (sDTO.useServiceVOs != null)
                    {
                        row += 1;
                    }


                    if (sDTO.focVOs != null)
                    {
                        row += 1;
                    }
                }
                string funcChange = columnLabel + row.ToString();
                funcTemplate = funcTemplate + funcChange + ",";
                // Skips the TOTAL row and the next franchise name row.
                row = row + 2;
            }

            // Drops the trailing comma; with no franchises the result is an empty string.
            if (funcTemplate != string.Empty)
            {
                funcTemplate = funcTemplate.Substring(0, funcTemplate.Length - 1);
            }

            return funcTemplate;
        }

        /// <summary>
        /// Groups counters by regionName in order of first appearance, so blocks are laid out
        /// region by region rather than in raw list order. Returns the column index after the last
        /// block: 0 for a null list, 5 for an empty one. Example: a region with two counters and
        /// then one with a single counter gives headings over columns 5–10 and 11–13, returning 14.
        /// </summary>
        private int FillCounter(List<SrvReportCounterDTO> listCounter, Worksheet sheet)
        {
            int startIndex = 0;
            if (listCounter != null)
            {
                var regionCounterList = listCounter.GroupBy(c => c.regionName);
                startIndex = BEGIN_COLUM_INDEX;
                foreach (var regionGroup in regionCounterList)
                {
                    var listCounterOfGroup = regionGroup.ToList();
                    if (listCounterOfGroup != null && listCounterOfGroup.Count > 0)
                    {
                        // The region heading is merged across three columns per counter in the
                        // group.
                        range = sheet.Range.FromLTRB(startIndex, BEGIN_REGION_ROW_INDEX, startIndex - 1 + listCounterOfGroup.Count * 3, BEGIN_REGION_ROW_INDEX);
                        range.SetValue(string.Format("REGION {0}", regionGroup.Key));
                        range.Merge();

                        foreach (var counter in listCounterOfGroup)
                        {
                            range = sheet.Range.FromLTRB(startIndex, BEGIN_REGION_ROW_INDEX + 1, startIndex + 2, BEGIN_REGION_ROW_INDEX + 1);
                            range.SetValue(string.Format("COUNTER {0}", counter.counterName));
                            range.Merge();
                            sheet.Columns[startIndex][BEGIN_REGION_ROW_INDEX + 2].Value = UNIT;
                            sheet.Columns[startIndex + 1][BEGIN_REGION_ROW_INDEX + 2].Value = FREEUNIT;
                            sheet.Columns[startIndex + 2][BEGIN_REGION_ROW_INDEX + 2].Value = VALUE;
                            startIndex = startIndex + 3;
                        }
                    }
                    // Styling runs after each group over the whole block from column F to the
                    // current end, so later groups restyle the earlier ones too.
                    range = sheet.Range.FromLTRB(BEGIN_COLUM_INDEX, BEGIN_REGION_ROW_INDEX, startIndex - 1, BEGIN_REGION_ROW_INDEX + 1);
                    range.Alignment.Horizontal = SpreadsheetHorizontalAlignment.Center;

                    range = sheet.Range.FromLTRB(BEGIN_COLUM_INDEX, BEGIN_REGION_ROW_INDEX, startIndex - 1, BEGIN_REGION_ROW_INDEX + 2);
                    range.Fill.BackgroundColor = REGION_COLOR;
                    range.Borders.SetAllBorders(Color.Black, BorderLineStyle.Thin);
                    range.Font.Bold = true;
                    range.Font.Size = 14;
                    range.AutoFitColumns();
                }
            }
            return startIndex;
        }

        /// <summary>
        /// Writes TOTAL in column A and, for each counter, three SUM formulas over rows
        /// startFranchiseRow+1 to row-1 (the franchise's service rows). Each formula's column label
        /// comes from index startIndex+1. Example: name at row 11 and TOTAL at row 14 sums rows 12
        /// to 13.
        /// </summary>
        private void FillServiceTotal(List<SrvReportCounterDTO> listCounter, int startFranchiseRow, int row, Worksheet sheet)
        {
            int startIndex = BEGIN_COLUM_INDEX;
            sheet.Cells[$"A{row}"].Value = "TOTAL";
            foreach (SrvReportCounterDTO counter in listCounter ?? new List<SrvReportCounterDTO>())
            {
                string col = ReportUtils.ConvertIndexToColunmName(sheet.Columns[(startIndex + 1)][(row - 1)].ColumnIndex);
                sheet.Columns[startIndex][row - 1].Formula = $"=SUM({col}{startFranchiseRow + 1}:{col}{row - 1})";
                startIndex++;

                col = ReportUtils.ConvertIndexToColunmName(sheet.Columns[(startIndex + 1)][(row - 1)].ColumnIndex);
                sheet.Columns[startIndex][row - 1].Formula = $"=SUM({col}{startFranchiseRow + 1}:{col}{row - 1})";
                startIndex++;

                col = ReportUtils.ConvertIndexToColunmName(sheet.Columns[(startIndex + 1)][(row - 1)].ColumnIndex);
                sheet.Columns[startIndex][row - 1].Formula = $"=SUM({col}{startFranchiseRow + 1}:{col}{row - 1})";
                sheet.Columns[startIndex][row - 1].NumberFormat = "#,##0;-#,##0;-";
                startIndex++;
            }

            range = sheet.Range.FromLTRB(0, row - 1, ((listCounter?.Count ?? 0) * 3) + BEGIN_COLUM_INDEX - 1, row - 1);
            range.Font.Bold = true;
            range.Fill.BackgroundColor = Color.Yellow;

            // Applies the money format to the ranges built by GetMoneyColum, from the first
            // service row down to this TOTAL row.
            List<string> moneyColum = GetMoneyColum(startFranchiseRow, row, listCounter, sheet);
            ReportUtils.FormatRange(sheet, moneyColum.ToArray(), "#,##0;-#,##0;-");
        }

        /// <summary>
        /// On entry, row is the franchise name row; it is first advanced to the first service row.
        /// Code, name, minutes and price go on each service's first row. Each non-null category
        /// then writes its label in column D and one row of counter values, and advances row.
        /// </summary>
        private void FillService(List<SrvReportSrvDTO> listServiceDTO, ref int row, Worksheet sheet)
        {
            row = row + 1;

            foreach (SrvReportSrvDTO s in listServiceDTO)
            {
                int temp = row;

                sheet[$"A{row}"].Value = s.serviceCode;
                sheet[$"B{row}"].Value = s.serviceName;

                sheet[$"C{temp}"].Value = (double)s.minute;
                sheet[$"C{temp}"].NumberFormat = "#,##0;-#,##0;-";

                sheet[$"E{temp}"].Value = (double)s.rsp;
                sheet[$"E{temp}"].NumberFormat = "#,##0;-#,##0;-";

                // The order of these four checks sets the row order and must match the counting in
                // ExtendFormula.
                if (s.buyServiceVOs != null)
                {
                    sheet[$"D{row}"].Value = BUY_SERVICE;
                    FillServiceItem(s.buyServiceVOs, s.rsp, ref row, sheet);
                }

                if (s.buyServiceCardVOs != null)
                {
                    sheet[$"D{row}"].Value = BUY_SERVICE_CARD;
                    FillServiceItem(s.buyServiceCardVOs, s.rsp, ref row, sheet);
                }

                if (s.useServiceVOs != null)
                {
                    sheet[$"D{row}"].Value = USE_SERVICE_CARD;
                    FillServiceItem(s.useServiceVOs, s.rsp, ref row, sheet);
                }

                if (s.focVOs != null)
                {
                    sheet[$"D{row}"].Value = FOC;
                    FillServiceItem(s.focVOs, s.rsp, ref row, sheet);
                }
            }
        }

        /// <summary>
        /// Writes each value's unit, free unit and value into consecutive three-column blocks
        /// starting at F, all on one row. Placement is by position only, so the i-th value lands
        /// under the i-th counter block laid out by FillCounter. The row advances even when the
        /// list is empty.
        /// </summary>
        private void FillServiceItem(List<SrvReportValueDTO> list, decimal price, ref int row, Worksheet sheet)
        {
            int colindex = BEGIN_COLUM_INDEX;
            foreach (SrvReportValueDTO v in list)
            {
                sheet.Columns[colindex][row - 1].Value = (double)v.unit;

                colindex++;
                sheet.Columns[colindex][row - 1].Value = (double)v.freeUnit;

                colindex++;
                sheet.Columns[colindex][row - 1].Value = (double)v.value;
                sheet.Columns[colindex][row - 1].NumberFormat = "#,##0;-#,##0;-";
                colindex++;
            }
            row = row + 1;
        }
    }
}
