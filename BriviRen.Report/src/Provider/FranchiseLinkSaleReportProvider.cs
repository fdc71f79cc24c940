/*
 * Fills a worksheet with three nested levels of franchise link data, using a copy of the first
 * sheet as the template. PagingSheet writes the date line and the brand, franchise and counter
 * line. It then writes each franchise with its customer count and rank, and passes it to
 * FillFranchiseData, which writes the franchise's top-3 linked franchises and passes each of them
 * to FillFranchiseTop2. Each fill method starts at a given row and returns the next row to use. It
 * returns the same row when it wrote nothing, so the caller knows whether to step down one row or
 * jump past the nested block.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using BriviRen.Transformer.Report.SCO;
using DevExpress.Spreadsheet;
using System.Text;
using BriviRen.Common.Report;
using BriviRen.Common.Report.Template;
using BriviRen.Transformer.Report.DTO;
using BriviRen.Services;
using BriviRen.WSProxy.WcfReportService;

namespace BriviRen.Report.Provider
{
    public class FranchiseLinkSaleReportProvider : AbsProvider<FranchiseLinkExDTO>
    {
        public FranchiseLinkSaleReportProvider()
            : base()
        {
            _LAST_COLUNM_LABLE = "I";
        }

        public override IWorkbook ProvideReport(ReportDTO report, List<AbsConditionTemplate> list, requestCommand command, string counterSender, out string code, out string error, bool isTest = false, IWorkbook workbook = null, List<AbsFilterTemplate> listFilter = null)
        {
            // The caller's command is replaced by FRAN_LINK_SALE; the filter list is passed
            // through.
            return base.ProvideReport(report, list, requestCommand.FRAN_LINK_SALE, counterSender, out code, out error, isTest, workbook, listFilter);
        }

        /// <summary>
        /// True when the from and to dates have different month numbers; the year is not compared.
        /// </summary>
        private bool IsYTDSheet(FranchiseLinkExDTO dto)
        {
            bool IsYTDSheet = false;
            if (dto.FromDate.Month != dto.ToDate.Month)
            {
                IsYTDSheet = true;
            }
            return IsYTDSheet;
        }
        public override bool PagingSheet(IWorkbook workbook, FranchiseLinkExDTO reportDTO, string sheetName)
        {
            Worksheet firstSheet = workbook.Worksheets[0];
            Worksheet mainSheet = null;
            mainSheet = workbook.Worksheets.Add(sheetName);
            ReportUtils.CopyFrom(mainSheet, firstSheet, GetEndColLabel(), -1);

            #region Print Condition
            StringBuilder sbr = new StringBuilder();
            // Template labels in A4 and C4 are read and followed by the from and to dates. The
            // combined text then replaces A4 in the merged A4:J4.
            sbr.Append(mainSheet.Cells["A4"].Value.ToString().Trim());
            sbr.Append(reportDTO.FromDate.ToString("dd/MM/yyyy"));
            sbr.Append("             ");
            sbr.Append(mainSheet.Cells["C4"].Value.ToString().Trim());
            sbr.Append(reportDTO.ToDate.ToString("dd/MM/yyyy"));
            range = mainSheet.Range[string.Format("A{0}:J{0}", 4)];
            range.Merge();
            mainSheet.Cells["A4"].SetValue(sbr.ToString());

            sbr = new StringBuilder();
            // Row 5 works the same way: labels from A5, C5 and E5 are followed by brand, franchise
            // name and counter.
            sbr.Append(mainSheet.Cells["A5"].Value.ToString().Trim());
            sbr.Append(reportDTO.brand);
            sbr.Append("             ");
            sbr.Append(mainSheet.Cells["C5"].Value.ToString().Trim());
            sbr.Append(reportDTO.franchiseName);
            sbr.Append("             ");
            sbr.Append(mainSheet.Cells["E5"].Value.ToString().Trim());
            sbr.Append(reportDTO.Counter);
            range = mainSheet.Range[string.Format("A{0}:J{0}", 5)];
            range.Merge();
            mainSheet.Cells.BeginUpdate();
            mainSheet.Cells["A5"].SetValue(sbr.ToString());
            #endregion

            List<FranchiseLinkDTO> franchiseList = reportDTO.ReportList;
            // A null or empty list leaves the sheet with only the header rows.
            if(franchiseList != null && franchiseList.Count > 0)
            {
                // Franchise rows start at row 9.
                int sufRow = 9;
                int startFranchiseRow = 0;
                int startTopNo = 1;
                // pre starts as the first franchise so the first one is ranked 1.
                FranchiseLinkDTO pre = franchiseList.First();
                foreach (FranchiseLinkDTO franchise in franchiseList)
                {
                    mainSheet[string.Format("B{0}", sufRow)].Value = franchise.frName;
                    mainSheet[string.Format("C{0}", sufRow)].Value = franchise.noCus;

                    startFranchiseRow = FillFranchiseData(franchise, sufRow, mainSheet);

                    // The rank in column A rises only when noCus differs from the previous
                    // franchise, so neighbours with equal counts share a rank: counts 50, 50, 40
                    // give ranks 1, 1, 2.
                    if(franchise.noCus != pre.noCus)
                    {
                        startTopNo++;
                    }
                    mainSheet[string.Format("A{0}", sufRow)].Value = startTopNo;
                    
                    // If FillFranchiseData returned the same row, there were no top-3 entries and
                    // the next franchise goes one row down. Otherwise it goes to the returned row,
                    // which is already past the nested block.
                    if(sufRow == startFranchiseRow)
                    {
                        sufRow = sufRow + 1;
                    }
                    else
                    {
                        sufRow = startFranchiseRow;
                    }
                    pre = franchise;
                }
            }
            mainSheet.Cells.EndUpdate();
            return true;
        }

        /// <summary>
        /// Example: for a franchise at row 9 whose first top-3 entry has two top-2 entries and
        /// whose second has none, rows 9 and 10 hold the first entry with its top-2 rows, row 11
        /// holds the second, and 12 is returned.
        /// </summary>
        private int FillFranchiseData(FranchiseLinkDTO franchise, int startFranchiseRow, Worksheet sheet)
        {
            int lastFranchiseRow = startFranchiseRow;
            int startFranchiseTop2 = 0;
            if(franchise.franchiseTop3 != null && franchise.franchiseTop3.Count > 0)
            {
                foreach (FranchiseLinkTop3DTO franchiseTop3 in franchise.franchiseTop3)
                {
                    sheet[string.Format("D{0}", lastFranchiseRow)].Value = franchiseTop3.frName;
                    sheet[string.Format("E{0}", lastFranchiseRow)].Value = franchiseTop3.noCus;
                    // Share of the franchise's customers, computed as a double because of the 1.0
                    // factor: 30 of 120 shows as 25.00%. A zero noCus on the franchise gives an
                    // infinite or NaN double, not an exception.
                    sheet[string.Format("F{0}", lastFranchiseRow)].Value = (franchiseTop3.noCus*1.0)/franchise.noCus;
                    sheet[string.Format("F{0}", lastFranchiseRow)].NumberFormat = "0.00%";

                    startFranchiseTop2 = FillFranchiseTop2(franchiseTop3, lastFranchiseRow, sheet);

                    // Same step rule as in PagingSheet: one row down when no top-2 rows were
                    // written, otherwise continue at the row FillFranchiseTop2 returned.
                    if(startFranchiseTop2 == lastFranchiseRow)
                    {
                        lastFranchiseRow = lastFranchiseRow+1;
                    }
                    else
                    {
                        lastFranchiseRow = startFranchiseTop2;
                    }
                }
            }
            return lastFranchiseRow;
        }

        /// <summary>
        /// Writes each top-2 entry on its own row in G to I, starting at row, with its share of the
        /// top-3 entry's customers. Returns the row after the last one written, or row itself when
        /// there are none.
        /// </summary>
        private int FillFranchiseTop2(FranchiseLinkTop3DTO top3, int row, Worksheet sheet)
        {
            int lastRowTop2 = row;
            if(top3.franchiseTop2 != null && top3.franchiseTop2.Count > 0)
            {
                foreach (FranchiseLinkTop2DTO franchiseTop2 in top3.franchiseTop2)
                {
                    sheet[string.Format("G{0}", lastRowTop2)].SetValue(franchiseTop2.frName);
                    sheet[string.Format("H{0}", lastRowTop2)].SetValue(franchiseTop2.noCus);
                    sheet[string.Format("I{0}", lastRowTop2)].Value = (franchiseTop2.noCus * 1.0)/top3.noCus;
                    sheet[string.Format("I{0}", lastRowTop2)].NumberFormat = "0.00%"; 
                    lastRowTop2 = lastRowTop2 + 1;
                }
            }
            return lastRowTop2;
        }
    }
}
