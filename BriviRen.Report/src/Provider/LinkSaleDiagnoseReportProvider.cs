/*
 * Builds a square franchise-by-franchise matrix on a copy of the first sheet's template, after a
 * date line and a brand, franchise and counter line. Each franchise in the report list gets a
 * header column from B in row 7 and a row label in column A from row 8, in the same list order.
 * Where a column franchise meets a row franchise, the cell holds the share of the column
 * franchise's customers counted against the row franchise. Cells where a franchise meets itself
 * get a diagonal line instead of a value. Matrix cells use zero-based indexes, while row labels
 * use A1-style addresses, and both point at the same rows.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using BriviRen.Transformer.Report.SCO;
using DevExpress.Spreadsheet;
using System.Drawing;
using System.Text;
using BriviRen.Common.Report;
using BriviRen.Common.Report.Template;
using BriviRen.Transformer.Report.DTO;
using BriviRen.Services;
using BriviRen.WSProxy.WcfReportService;

namespace BriviRen.Report.Provider
{
    public class LinkSaleDiagnoseReportProvider : AbsProvider<LinkSaleDiagnoseExDTO>
    {
        /// <summary>
        /// One-based row of the column headers and the corner label; the zero-based index ROW_BEGIN
        /// - 1 addresses the same row.
        /// </summary>
        private const int ROW_BEGIN = 7;
        private const int COLUMN_BEGIN = 0;
        private const string ROW_BEGIN_BODY = "FRANCHISE";
        private Color NO_DATA_COLOR = Color.FromArgb(250, 0, 0);
        private Color TITLE_COLOR = Color.FromArgb(255, 229, 204);

        public LinkSaleDiagnoseReportProvider()
            : base()
        {
            // Q is the last column label; how many matrix columns are filled depends on how many
            // franchises the list holds.
            _LAST_COLUNM_LABLE = "Q";
        }

        public override IWorkbook ProvideReport(ReportDTO report, List<AbsConditionTemplate> list, requestCommand command, string counterSender, out string code, out string error, bool isTest = false, IWorkbook workbook = null, List<AbsFilterTemplate> listFilter = null)
        {
            // The caller's command is replaced by COUNTER_DIAGNOSE; the filter list is passed
            // through.
            return base.ProvideReport(report, list, requestCommand.COUNTER_DIAGNOSE, counterSender, out code, out error, isTest, workbook, listFilter);
        }

        /// <summary>
        /// True when the from and to dates have different month numbers; the year is not compared.
        /// </summary>
        private bool IsYTDSheet(LinkSaleDiagnoseExDTO dto)
        {
            bool IsYTDSheet = false;
            if (dto.FromDate.Month != dto.ToDate.Month)
            {
                IsYTDSheet = true;
            }
            return IsYTDSheet;
        }

        public override bool PagingSheet(IWorkbook workbook, LinkSaleDiagnoseExDTO reportDTO, string sheetName)
        {
            Worksheet firstSheet = workbook.Worksheets[0];
            Worksheet mainSheet = null;
            mainSheet = workbook.Worksheets.Add(sheetName);
            ReportUtils.CopyFrom(mainSheet, firstSheet, GetEndColLabel(), -1);

            #region Print Condition
            StringBuilder sbr = new StringBuilder();
            // Template labels in A4 and C4 come before the from and to dates, and row 5 does the
            // same with A5, C5 and E5 for brand, franchise and counter. Each combined line
            // replaces the column A cell of its merged A:J range.
            sbr.Append(mainSheet.Cells["A4"].Value.ToString().Trim());
            sbr.Append(reportDTO.FromDate.ToString("dd/MM/yyyy"));
            sbr.Append("             ");
            sbr.Append(mainSheet.Cells["C4"].Value.ToString().Trim());
            sbr.Append(reportDTO.ToDate.ToString("dd/MM/yyyy"));
            range = mainSheet.Range[string.Format("A{0}:J{0}", 4)];
            range.Merge();
            mainSheet.Cells["A4"].SetValue(sbr.ToString());

            sbr = new StringBuilder();
            sbr.Append(mainSheet.Cells["A5"].Value.ToString().Trim());
            sbr.Append(reportDTO.brand);
            sbr.Append("             ");
            sbr.Append(mainSheet.Cells["C5"].Value.ToString().Trim());
            sbr.Append(reportDTO.franchise);
            sbr.Append("             ");
            sbr.Append(mainSheet.Cells["E5"].Value.ToString().Trim());
            sbr.Append(reportDTO.Counter);
            range = mainSheet.Range[string.Format("A{0}:J{0}", 5)];
            range.Merge();
            mainSheet.Cells["A5"].SetValue(sbr.ToString());
            #endregion
            mainSheet.Cells.BeginUpdate();
            List<LinkSaleDiagnoseDTO> lDiagnoseDTOs = reportDTO.ReportList;
            // A null list leaves only the two header lines.
            if (lDiagnoseDTOs != null)
            {
                // A7 holds the corner label above the row labels.
                mainSheet.Cells["A" + ROW_BEGIN].SetValue(ROW_BEGIN_BODY);
                int columnIndex = 0;
                foreach (LinkSaleDiagnoseDTO franchise in lDiagnoseDTOs)
                {
                    columnIndex++;
                    // columnIndex starts at 1, so the first franchise's header is in column B, and
                    // zero-based row ROW_BEGIN - 1 is row 7.
                    mainSheet.Columns[columnIndex][ROW_BEGIN - 1].SetValue(franchise.frName);
                    range = mainSheet[ROW_BEGIN - 1, columnIndex];
                    range.Font.Bold = true;
                    range.Borders.SetAllBorders(Color.Black, BorderLineStyle.Thin);
                    range.Font.Size = 14;
                    range.Fill.BackgroundColor = TITLE_COLOR;

                    // rowIndex is pre-incremented, so the first data row is zero-based 7, which is
                    // row 8 and matches the first row label written below.
                    int rowIndex = ROW_BEGIN - 1;

                    foreach (LinkSaleDiagnoseDTO subFranchise in lDiagnoseDTOs)
                    {
                        /* set border*/
                        rowIndex++;
                        range = mainSheet[rowIndex, columnIndex];
                        range.Borders.SetAllBorders(Color.Black, BorderLineStyle.Thin);
                        range.AutoFitColumns();
                        /* check column == row*/
                        if (subFranchise.frCode.Equals(franchise.frCode))
                        {
                            range.Borders.DiagonalBorderType = DiagonalBorderType.Up;
                            range.Borders.DiagonalBorderLineStyle = BorderLineStyle.Thin;
                            range.Borders.DiagonalBorderColor = Color.Black;
                            continue;
                        }
                        // Looks up the column franchise's item for the row franchise's code.
                        // SingleOrDefault gives null when none matches, leaving only the cell's
                        // border, and throws when more than one matches.
                        LinkSaleDiagnoseItemDTO noCustomerFrachise = franchise.items.Where(x => x.frCode.Equals(subFranchise.frCode)).SingleOrDefault();
                        if (noCustomerFrachise != null)
                        {
                            // When the column franchise has customers, a share is written only for
                            // a positive count: 25 of 200 gives 0.125, shown as 12.50%. A zero or
                            // negative count leaves the cell untouched, while a franchise with no
                            // customers has the cell set to null.
                            if(franchise.noCustomer > 0)
                            {
                                if (noCustomerFrachise.noCus > 0)
                                {
                                    mainSheet.Rows[rowIndex][columnIndex].Value = (noCustomerFrachise.noCus * 1.0) / franchise.noCustomer;
                                }
                            }
                            else
                            {
                                mainSheet.Rows[rowIndex][columnIndex].Value = null;
                            }
                            mainSheet.Rows[rowIndex][columnIndex].NumberFormat = "0.00%";
                        }
                    }
                }
                // Row labels follow the same list order as the columns, starting at A8, so each
                // label lines up with the row the inner loop used.
                int j = ROW_BEGIN;
                foreach (LinkSaleDiagnoseDTO franchise in lDiagnoseDTOs)
                {
                    j++;
                    mainSheet.Cells["A" + j.ToString()].SetValue(franchise.frName);
                }
                // Label styling covers A7 down to the last label row, corner label included.
                range = mainSheet[string.Format("A{0}:A{1}", ROW_BEGIN, j)];
                range.Font.Size = 14;
                range.Font.Bold = true;
                range.Borders.SetAllBorders(Color.Black, BorderLineStyle.Thin);
                range.Fill.BackgroundColor = TITLE_COLOR;
                range.AutoFitColumns();
            }
            mainSheet.Cells.EndUpdate();
            return true;
        }
    }
}
