/*
 * Builds one stock movement worksheet per call from a list of items. PagingSheet copies the first
 * worksheet through column U into a new sheet with the given name. When the item list is not null,
 * it writes the from and to dates into B4 and B5. It then adjusts the template's three sample
 * rows, starting at row 8, to the number of items, and writes eighteen fields per item in columns
 * A to R. ProvideReport forwards to the base with REPORT_6, and CheckConditionError returns null
 * without checking anything.
 */
using DevExpress.Spreadsheet;
using BriviRen.Common.Report;
using BriviRen.Transformer.Report.DTO;
using BriviRen.Transformer.Report.SCO;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BriviRen.Report.Provider
{
    public class StockMovementReportProvider : AbsProvider<StockMovementReportSheetDTO>
    {
        /// <summary>
        /// Both constructors set the last column label to "U"; PagingSheet uses this label directly
        /// for the sheet copy and for the row ranges.
        /// </summary>
        public StockMovementReportProvider() : base()
        {
            this._LAST_COLUNM_LABLE = "U";
        }
        public StockMovementReportProvider(List<StockMovementReportSheetDTO> list) : base(list)
        {
            this._LAST_COLUNM_LABLE = "U";
        }
        public override bool PagingSheet(IWorkbook workbook, StockMovementReportSheetDTO reportDTO, string sheetName)
        {
            #region Paging
            List<StockMovementReportItemDTO> listUnit = reportDTO.itemsList;
            Worksheet templateSheet = workbook.Worksheets[0];

            Worksheet newSheet = null;

            newSheet = workbook.Worksheets.Add(sheetName);
            // Columns S to U are copied from the template but never written by the item loop.
            newSheet.CopyFrom(templateSheet, this._LAST_COLUNM_LABLE, -1);

            newSheet.Cells.BeginUpdate();
            // Row 8 is the first of three sample data rows in the template.
            int currentRow = 8;

            if (listUnit != null)
            {
                // The dates are written as date values formatted dd/MM/yyyy. With a null list, B4,
                // B5 and the sample rows keep whatever the template holds.
                newSheet.Cells["B4"].SetValue(reportDTO.FromDate);
                newSheet.Cells["B4"].NumberFormat = "dd/MM/yyyy";
                newSheet.Cells["B5"].SetValue(reportDTO.ToDate);
                newSheet.Cells["B5"].NumberFormat = "dd/MM/yyyy";
                // With more than three items, extra rows are inserted and row 8's formats are
                // copied down. For example, 5 items insert 2 rows, copy A8:U8 into A9:U12, and the
                // items fill rows 8 to 12.
                if (listUnit.Count() > 3)
                {
                    newSheet.Rows.Insert(currentRow, (listUnit.Count() - 3));
                    var range = newSheet[string.Format("A{0}:{1}{0}", currentRow, _LAST_COLUNM_LABLE)];
                    newSheet[string.Format("A{0}:{1}{2}", currentRow + 1, _LAST_COLUNM_LABLE, currentRow + listUnit.Count() - 1)].CopyFrom(range, PasteSpecial.All);
                }
                else if (listUnit.Count() < 3)
                {
                    // With zero, one or two items, the unused sample rows are removed. Exactly three
                    // items leave the template rows as they are.
                    newSheet.Rows.Remove(currentRow, (3 - listUnit.Count()));
                }
                // Each item fills one row in list order, from row 8 downward, which matches the
                // rows prepared above.
                foreach (StockMovementReportItemDTO obj in listUnit)
                {
                    newSheet.Cells["A" + currentRow.ToString()].SetValue(obj.store);
                    newSheet.Cells["B" + currentRow.ToString()].SetValue(obj.sapCustomerCode);
                    newSheet.Cells["C" + currentRow.ToString()].SetValue(obj.inventoryLocation);
                    newSheet.Cells["D" + currentRow.ToString()].SetValue(obj.axis);
                    newSheet.Cells["E" + currentRow.ToString()].SetValue(obj.franchise);
                    newSheet.Cells["F" + currentRow.ToString()].SetValue(obj.materialCode);
                    newSheet.Cells["G" + currentRow.ToString()].SetValue(obj.materialType);
                    newSheet.Cells["H" + currentRow.ToString()].SetValue(obj.eanUpc);
                    newSheet.Cells["I" + currentRow.ToString()].SetValue(obj.departmentStoreCode);
                    newSheet.Cells["J" + currentRow.ToString()].SetValue(obj.materialDescriptionEn);
                    newSheet.Cells["K" + currentRow.ToString()].SetValue(obj.materialDescriptionVn);
                    newSheet.Cells["L" + currentRow.ToString()].SetValue(obj.rsp);
                    newSheet.Cells["M" + currentRow.ToString()].SetValue(obj.openingQuantity);
                    newSheet.Cells["N" + currentRow.ToString()].SetValue(obj.sellInQuantity);
                    newSheet.Cells["O" + currentRow.ToString()].SetValue(obj.sellOutQuantity);
                    newSheet.Cells["P" + currentRow.ToString()].SetValue(obj.stockInTransitQuantity);
                    newSheet.Cells["Q" + currentRow.ToString()].SetValue(obj.adjustmentQuantity);
                    newSheet.Cells["R" + currentRow.ToString()].SetValue(obj.transferQuantity);

                    currentRow++;
                }
            }
            // EndUpdate ends the batch opened by BeginUpdate, so it must still be reached after
            // any code added in between.
            newSheet.Cells.EndUpdate();
            #endregion

            return true;
        }
        public override IWorkbook ProvideReport(ReportDTO report, List<BriviRen.Common.Report.Template.AbsConditionTemplate> list, WSProxy.WcfReportService.requestCommand command, string counterSender, out string code, out string error, bool isTest = false, IWorkbook workbook = null, List<BriviRen.Common.Report.Template.AbsFilterTemplate> listFilter = null)
        {
            // The command parameter is ignored in favour of REPORT_6.
            return base.ProvideReport(report, list, WSProxy.WcfReportService.requestCommand.REPORT_6, counterSender, out code, out error, isTest, workbook, listFilter);
        }
        public override string CheckConditionError(AbsSCO sco, ref string code)
        {
            // The result is always null and code is left unchanged.
            return null;
        }
    }
}
