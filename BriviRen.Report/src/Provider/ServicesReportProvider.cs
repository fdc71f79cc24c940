/*
 * Builds one services report sheet per call, showing per-staff service counts grouped by counter.
 * PagingSheet first prepares the template: when the first sheet is still named "DAY", it renames
 * that sheet "template" and removes the JUN, JUL and AUG sheets. Because the sheet has been
 * renamed, this step runs only once per workbook. PagingSheet then adds a new sheet and has
 * FillServicesReport draw it using styles from the template sheet. FillServicesReport copies the
 * title block and writes the dates. Row 7 holds one header per service, placed at its position in
 * servicesPositionMap, followed by four summary columns. Each counter group then gets a name row,
 * one row per staff member and a TOTAL row. Cell indexes in Cells[row, col] are zero-based, while
 * A1 references are one-based.
 */
using DevExpress.Spreadsheet;
using BriviRen.Common.Report;
using BriviRen.Transformer.Report.DTO;
using BriviRen.Transformer.Report.SCO;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using BriviRen.Common.Report.Template;

namespace BriviRen.Report.Provider
{
    public class ServicesReportProvider : AbsProvider<ServicesReportSheetDTO>
    {
        /// <summary>
        /// A zero-based row index, so 6 is row 7 in A1 terms: the header row of the body.
        /// </summary>
        private static int BEGIN_BODY_INDEX = 6;
        private static String TOTAL = "TOTAL";

        public ServicesReportProvider() : base()
        {

        }

        public ServicesReportProvider(List<ServicesReportSheetDTO> list) : base(list)
        {
        }

        public override bool PagingSheet(IWorkbook workbook, ServicesReportSheetDTO reportDTO, string sheetName)
        {
            Worksheet sheet1 = workbook.Worksheets[0];
            // After this rename, later calls find "template" as the first sheet and skip the
            // removal.
            if (sheet1.Name.Equals("DAY"))
            {
                sheet1.Name = "template";
                workbook.Worksheets.Remove(workbook.Worksheets["JUN"]);
                workbook.Worksheets.Remove(workbook.Worksheets["JUL"]);
                workbook.Worksheets.Remove(workbook.Worksheets["AUG"]);
            }
            Worksheet newSheet = workbook.Worksheets.Add(sheetName);
            Dictionary<string, ServicesReportGroupDTO> reportGroupMap = reportDTO.reportGroupMap;
            Dictionary<string, int?> servicesPositionMap = reportDTO.servicesPositionMap;
            Dictionary<string, string> servicesMap = reportDTO.servicesMap;

            newSheet.Cells.BeginUpdate();
            // The three maps are passed through unchanged; FillServicesReport skips the whole body
            // only when reportGroupMap is null.
            FillServicesReport(newSheet, reportGroupMap, servicesPositionMap, servicesMap, sheet1, reportDTO.fromDateString, reportDTO.toDateString);
            newSheet.Cells.EndUpdate();
            return true;
        }

        private void FillServicesReport(Worksheet mainSheet, Dictionary<string, ServicesReportGroupDTO> objectDTO,
            Dictionary<string, int?> servicesPositionMap, Dictionary<string, string> servicesMap, Worksheet template, string fromDate,
            string toDate)
        {
            // The new sheet is cleared completely before the template block is copied, so it
            // starts empty.
            mainSheet.Clear(mainSheet.Cells);
            mainSheet.FreezePanes(6, 1);

            // Copy Title and date report to Other Worksheet
            mainSheet.Range["A1:B5"].CopyFrom(template.Range["A1:C5"], PasteSpecial.All);
            mainSheet.Range["B4:B5"].NumberFormat = "dd/MM/yyyy";
            // Convert.ToDateTime parses with the current culture and throws FormatException on
            // text it cannot parse; the cells receive the reformatted text.
            mainSheet.Cells["B4"].Value = Convert.ToDateTime(fromDate).ToString("dd/MM/yyyy");
            mainSheet.Cells["B5"].Value = Convert.ToDateTime(toDate).ToString("dd/MM/yyyy");

            if (objectDTO != null)
            {
                // Group rows start directly under the header row, at index 7, which is row 8.
                int currentRow = BEGIN_BODY_INDEX + 1;
                int currentColNumber = 0;//A
                int firstColNumber = 1;//B
                int fisrtCellValue = 2;//C

                // Header styling covers columns C through C+Count+3. For example, with 5 services
                // this spans C to K: C to G for the services, then H, I, J and K for the four
                // summary columns.
                mainSheet.Range.FromLTRB(fisrtCellValue, BEGIN_BODY_INDEX, fisrtCellValue + servicesPositionMap.Count + 3, BEGIN_BODY_INDEX).CopyFrom(template["D7"]);
                mainSheet.Rows[BEGIN_BODY_INDEX].Height = template.Rows[6].Height;

                foreach (KeyValuePair<string, int?> pair in servicesPositionMap)
                {
                    string serviceCode = pair.Key;
                    // Positions are zero-based offsets from column C. A null position throws on
                    // .Value, and a service code missing from servicesMap throws
                    // KeyNotFoundException.
                    int currentCellNumber = fisrtCellValue + pair.Value.Value;
                    mainSheet.Cells[BEGIN_BODY_INDEX, currentCellNumber].SetValue(servicesMap[serviceCode]);
                }

                // The four summary headers follow the service columns in the same order the staff
                // rows use: total, transaction count, PC and PB. Only the PC column also takes its
                // width from the template.
                mainSheet.Cells[BEGIN_BODY_INDEX, fisrtCellValue + servicesPositionMap.Count].CopyFrom(template["J7"]);
                mainSheet.Cells[BEGIN_BODY_INDEX, fisrtCellValue + servicesPositionMap.Count + 1].CopyFrom(template["K7"]);
                mainSheet.Cells[BEGIN_BODY_INDEX, fisrtCellValue + servicesPositionMap.Count + 2].CopyFrom(template["L7"]);
                mainSheet.Cells[BEGIN_BODY_INDEX, fisrtCellValue + servicesPositionMap.Count + 2].ColumnWidth = template["L7"].ColumnWidth;
                mainSheet.Cells[BEGIN_BODY_INDEX, fisrtCellValue + servicesPositionMap.Count + 3].CopyFrom(template["M7"]);
                foreach (KeyValuePair<string, ServicesReportGroupDTO> previousEntry in objectDTO)
                {
                    string counterId = previousEntry.Key;
                    ServicesReportGroupDTO reportGroupDTO = previousEntry.Value;
                    // Each group opens with a row styled from template A8:B8, holding the counter
                    // name in column A.
                    mainSheet.Cells[currentRow, currentColNumber].CopyFrom(template[("A8:B8")], PasteSpecial.All);
                    mainSheet.Cells[currentRow, currentColNumber].SetValue(reportGroupDTO.counterName);
                    currentRow++;
                    int currentBeginRow = currentRow;

                    // Each staff row puts the name in column B and the counts from column C. Null
                    // counts are written as 0. Staff columns use servicesResultReportList.Length,
                    // so they line up under the headers only when that length equals
                    // servicesPositionMap.Count.
                    foreach (ServicesReportItemDTO reportItemDTO in reportGroupDTO.serviceItemsMap.Values)
                    {
                        mainSheet.Cells[currentRow, firstColNumber].SetValue(reportItemDTO.staffName);
                        for (int j = 0; j < reportItemDTO.servicesResultReportList.Length; j++)
                        {
                            mainSheet.Cells[currentRow, fisrtCellValue + j].CopyFrom(template["C9"]);
                            int colVal = reportItemDTO.servicesResultReportList[j].GetValueOrDefault();
                            mainSheet.Cells[currentRow, fisrtCellValue + j].SetValue(colVal);
                        }

                        Cell cellTotalColNum = mainSheet.Cells[currentRow, fisrtCellValue + reportItemDTO.servicesResultReportList.Length];
                        Cell cellTransactionNum = mainSheet.Cells[currentRow, fisrtCellValue + reportItemDTO.servicesResultReportList.Length + 1];
                        Cell cellPC = mainSheet.Cells[currentRow, fisrtCellValue + reportItemDTO.servicesResultReportList.Length + 2];
                        Cell cellPB = mainSheet.Cells[currentRow, fisrtCellValue + reportItemDTO.servicesResultReportList.Length + 3];
                        // The transaction count goes in the column after the total. PC divides the
                        // transaction count by the total, and PB divides the total by the
                        // transaction count. A zero in either cell gives a division error in the
                        // sheet.
                        cellTransactionNum.SetValue(reportItemDTO.transactionCount);

                        // Formula to tính total transaction theo từng staff
                        StringBuilder totalFormula = new StringBuilder();

                        // For example, with 5 services on row index 8 the total formula becomes
                        // SUM(C9:G9).
                        String startCol = mainSheet.Cells[currentRow, fisrtCellValue].GetReferenceA1();
                        String endCol = mainSheet.Cells[currentRow, (fisrtCellValue + reportItemDTO.servicesResultReportList.Length - 1)].GetReferenceA1();

                        totalFormula.Append("SUM(");
                        totalFormula.Append(startCol);
                        totalFormula.Append(":");
                        totalFormula.Append(endCol);
                        totalFormula.Append(")");
                        cellTotalColNum.ArrayFormula = totalFormula.ToString();

                        // Formula to tính PC theo từng staff
                        cellPC.ArrayFormula = cellTransactionNum.GetReferenceA1() + "/" + cellTotalColNum.GetReferenceA1();

                        // Formula to tính PB theo từng staff
                        cellPB.ArrayFormula = cellTotalColNum.GetReferenceA1() + "/" + cellTransactionNum.GetReferenceA1();

                        // The row after the last staff row becomes the group's TOTAL row.
                        currentRow++;
                    }

                    mainSheet.Cells[currentRow, firstColNumber].CopyFrom(template["B15"], PasteSpecial.All);
                    mainSheet.Cells[currentRow, firstColNumber].SetValue(TOTAL);

                    int totalcurrentCellNumber = 0;
                    // The TOTAL row's value cells take the C15 style and are then emptied, so no
                    // template values remain before the formulas are written.
                    Range totalSumMergedRange = mainSheet.Range.FromLTRB(fisrtCellValue, currentRow, fisrtCellValue + servicesPositionMap.Count + 3, currentRow);
                    totalSumMergedRange.CopyFrom(template["C15"]);
                    totalSumMergedRange.ClearContents();
                    // The loop covers Count+2 columns: every service column, the total column and
                    // the transaction column. Each gets a SUM from the group's first staff row
                    // down to the row above TOTAL. With 5 services this covers C to I.
                    for (int i = 0; i < servicesPositionMap.Count + 2; i++)
                    {
                        totalcurrentCellNumber = i + fisrtCellValue;

                        String totalStartRow = mainSheet[currentBeginRow, totalcurrentCellNumber].GetReferenceA1();
                        String totalEndRow = mainSheet[(currentRow - 1), totalcurrentCellNumber].GetReferenceA1();

                        StringBuilder totalSumFormula = new StringBuilder();
                        totalSumFormula.Append("SUM(");
                        totalSumFormula.Append(totalStartRow);
                        totalSumFormula.Append(":");
                        totalSumFormula.Append(totalEndRow);
                        totalSumFormula.Append(")");

                        mainSheet[currentRow, totalcurrentCellNumber].ArrayFormula = totalSumFormula.ToString();
                    }

                    // After the loop, totalcurrentCellNumber points at the transaction column
                    // (C+Count+1), so cellTotalColNum1 is that column and cellTransactionNum1 is
                    // the total column before it. The two formulas below therefore give PC as
                    // transactions over total and PB as total over transactions, the same ratios
                    // as the staff rows.
                    Cell cellTotalColNum1 = mainSheet[currentRow, totalcurrentCellNumber];
                    Cell cellTransactionNum1 = mainSheet[currentRow, (totalcurrentCellNumber - 1)];

                    Cell cellPC1 = mainSheet[currentRow, (totalcurrentCellNumber + 1)];
                    Cell cellPB1 = mainSheet[currentRow, (totalcurrentCellNumber + 2)];

                    // Formula to tính PC theo từng staff
                    cellPC1.ArrayFormula = cellTotalColNum1.GetReferenceA1() + "/" + cellTransactionNum1.GetReferenceA1();

                    // Formula to tính PB theo từng staff
                    cellPB1.ArrayFormula = cellTransactionNum1.GetReferenceA1() + "/" + cellTotalColNum1.GetReferenceA1();

                    currentRow++;
                }
                // The percentage format covers only the PC column, from the header row down to the
                // row after the last TOTAL row.
                Cell lastCellAvgTotalItem = mainSheet[(BEGIN_BODY_INDEX), (fisrtCellValue + servicesPositionMap.Count + 2)];
                Cell lastCellPC = mainSheet[(currentRow), (fisrtCellValue + servicesPositionMap.Count + 2)];
                String lastCellAvgTotalItemFormua = lastCellAvgTotalItem.GetReferenceA1() + ":" + lastCellPC.GetReferenceA1();
                mainSheet[lastCellAvgTotalItemFormua].NumberFormat = "0.0%";
            }
        }

        public override IWorkbook ProvideReport(ReportDTO report, List<BriviRen.Common.Report.Template.AbsConditionTemplate> list, WSProxy.WcfReportService.requestCommand command, string counterSender, out string code, out string error, bool isTest = false, IWorkbook workbook = null, List<BriviRen.Common.Report.Template.AbsFilterTemplate> listFilter = null)
        {
            // The command parameter is ignored in favour of REPORT_BAKERY_SERVICES.
            return base.ProvideReport(report, list, WSProxy.WcfReportService.requestCommand.REPORT_BAKERY_SERVICES, counterSender, out code, out error, isTest, workbook, listFilter);
        }

        public override string CheckConditionError(AbsSCO sco, ref string code)
        {
            // There is no condition check for this report: the result is null and code is left
            // unchanged.
            return null;
        }
    }
}
