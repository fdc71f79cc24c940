/*
 * Fills a stock-transfer request sheet from a template copy and widens it so every record's
 * approvals fit. The approval headers on the copied sheet are found by a case-insensitive match on
 * cells starting with "Approval". When any record has more approvals than there are such headers,
 * new columns are inserted after the last one, copied from the first approval column and
 * renumbered. The column letters of the sheet's second row then give the position of each field.
 * Data rows are added or removed around the template's three styled rows, and each record fills
 * one row, left to right. Narrower approval lists are padded so later fields stay aligned.
 */
using DevExpress.Spreadsheet;
using BriviRen.Common.Report;
using BriviRen.Common.Report.Template;
using BriviRen.Transformer.Report.DTO;
using BriviRen.Transformer.Report.SCO;
using BriviRen.WSProxy.WcfReportService;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace BriviRen.Report.Provider
{
    internal class StockTransferProvider : AbsProvider<StockTransferReportSheetDTO>
    {
        public StockTransferProvider() : base()
        {
            // Starting right edge of the template copy. PagingSheet replaces it with the widened
            // edge, and later calls on the same instance copy up to that wider column.
            _LAST_COLUNM_LABLE = "W";
        }

        public StockTransferProvider(List<StockTransferReportSheetDTO> list) : base(list)
        {
            _LAST_COLUNM_LABLE = "W";
        }

        public override bool PagingSheet(IWorkbook workbook, StockTransferReportSheetDTO reportDTO, string sheetName)
        {
            var itemsList = reportDTO.itemsList;
            Worksheet mainSheet = workbook.Worksheets[0];
            int startItem, endItem;
            Worksheet subSheet = null;
            subSheet = workbook.Worksheets.Add(sheetName);
            ReportUtils.CopyFrom(subSheet, mainSheet, _LAST_COLUNM_LABLE);

            // This query is deferred, so each Count(), First() or Last() re-reads the sheet. Calls
            // made after the columns are inserted and renamed below also count the new approval
            // headers.
            var cellDataDictionary = subSheet.GetDataRange().Where(w => Regex.IsMatch(w.DisplayText, @"^Approval(\s+)?(\d+)?", RegexOptions.IgnoreCase));
            List<string> APPROVAL_COLUMNS = new List<string>();
            subSheet.Cells.BeginUpdate();

            if (itemsList != null)
            {
                // First data row in A1 notation. It is advanced once per record.
                startItem = 5;
                // The largest number of approvals on any record, or 0 for an empty list.
                endItem = itemsList.Select(m => m.approvals.Count()).DefaultIfEmpty(0).Max();
                if (endItem > cellDataDictionary.Count())
                {
                    // lastRow, insertCol, numberInsertCol and currentDis are all taken before the
                    // insert, from the original headers. Example: with two matching headers and a
                    // record with four approvals, two columns are inserted after the second header
                    // and named with 3 and 4.
                    int lastRow = subSheet.GetDataRange().Max(m => m.RowIndex);
                    int insertCol = cellDataDictionary.Last().ColumnIndex + 1;
                    int numberInsertCol = endItem - cellDataDictionary.Count();
                    int currentDis = cellDataDictionary.Count() + 1;
                    subSheet.Columns.Insert(insertCol, numberInsertCol);
                    var first = cellDataDictionary.First();
                    for (int i = 0; i < numberInsertCol; i++)
                    {
                        // Despite the names, source is the newly inserted column and dest is the
                        // first approval column. The CopyFrom call below copies the first approval
                        // column's content and formatting into the new one.
                        Range source = subSheet[$"{ReportUtils.ConvertIndexToColunmName(insertCol + 1)}{first.RowIndex}:{ReportUtils.ConvertIndexToColunmName(insertCol + 1)}{first.RowIndex + lastRow}"];
                        Range dest = subSheet[$"{ReportUtils.ConvertIndexToColunmName(first.ColumnIndex + 1)}{first.RowIndex}:{ReportUtils.ConvertIndexToColunmName(first.ColumnIndex + 1)}{first.RowIndex + lastRow}"];
                        string newApprovalName = first.DisplayText;
                        // Every digit group in the first header is replaced with the new number. A
                        // header without digits is copied unchanged.
                        newApprovalName = Regex.Replace(newApprovalName, @"(\d+)", currentDis.ToString());
                        source.CopyFrom(dest, PasteSpecial.All);
                        subSheet[first.RowIndex, insertCol].Value = newApprovalName;
                        currentDis++;
                        insertCol++;
                    }
                }
                // Collects the letter of each cell in the used range's second row, left to right.
                // These letters become the write positions for record fields, not just approval
                // columns.
                foreach (var item in subSheet.GetDataRange().Where(w => w.RowIndex == 1))
                {
                    var columnName = ReportUtils.ConvertIndexToColunmName(item.ColumnIndex + 1);
                    APPROVAL_COLUMNS.Add(columnName);
                }
                // The count of columns in that row is converted back to a letter to give the
                // widened right edge used by the row copy below.
                _LAST_COLUNM_LABLE = ReportUtils.ConvertIndexToColunmName(APPROVAL_COLUMNS.Count());
                // The template has three styled data rows starting at row 5. Extra rows are
                // inserted and given row 5's styling, or unused rows are removed, all three with
                // no records. At exactly three, the rows stay as they are.
                if (itemsList.Count > 3)
                {
                    subSheet.Rows.Insert(startItem, itemsList.Count - 3);
                    Range source = subSheet[$"A{startItem}:{_LAST_COLUNM_LABLE}{startItem}"];
                    Range dest = subSheet[$"A{startItem + 1}:{_LAST_COLUNM_LABLE}{startItem + itemsList.Count - 1}"];
                    dest.CopyFrom(source, PasteSpecial.All);
                }
                else if (itemsList.Count < 3)
                {
                    subSheet.Rows.Remove(startItem, 3 - itemsList.Count);
                }

                // Fields are written in fixed order using index into APPROVAL_COLUMNS. Any change
                // in the template's column order must be matched here.
                foreach (var record in itemsList)
                {
                    int index = 0;
                    subSheet.Cells[$"{APPROVAL_COLUMNS[index]}{startItem}"].SetValue(record.requestNumber);
                    index++;
                    subSheet.Cells[$"{APPROVAL_COLUMNS[index]}{startItem}"].SetValue(record.requestType);
                    index++;
                    subSheet.Cells[$"{APPROVAL_COLUMNS[index]}{startItem}"].SetValue(record.requestDate);
                    subSheet.Cells[$"{APPROVAL_COLUMNS[index]}{startItem}"].NumberFormat = "dd/MM/yyyy";
                    index++;
                    subSheet.Cells[$"{APPROVAL_COLUMNS[index]}{startItem}"].SetValue(record.requestor);
                    index++;
                    foreach (var approval in record.approvals)
                    {
                        subSheet.Cells[$"{APPROVAL_COLUMNS[index]}{startItem}"].SetValue(approval);
                        index++;
                    }
                    // Pads the row to the full approval width so the final approval date always
                    // lands in the same column. Example: four approval headers and a record with
                    // two approvals leave index at 6. Adding 2 moves it to 8, column I.
                    if (record.approvals.Count() <= cellDataDictionary.Count())
                    {
                        index += cellDataDictionary.Count() - record.approvals.Count();
                    }
                    subSheet.Cells[$"{APPROVAL_COLUMNS[index]}{startItem}"].SetValue(record.finalApprovalDate);
                    subSheet.Cells[$"{APPROVAL_COLUMNS[index]}{startItem}"].NumberFormat = "dd/MM/yyyy";
                    index++;
                    subSheet.Cells[$"{APPROVAL_COLUMNS[index]}{startItem}"].SetValue(record.grConfirm);
                    index++;
                    subSheet.Cells[$"{APPROVAL_COLUMNS[index]}{startItem}"].SetValue(record.grConfirmDate);
                    subSheet.Cells[$"{APPROVAL_COLUMNS[index]}{startItem}"].NumberFormat = "dd/MM/yyyy";
                    index++;
                    subSheet.Cells[$"{APPROVAL_COLUMNS[index]}{startItem}"].SetValue(record.axis);
                    index++;
                    subSheet.Cells[$"{APPROVAL_COLUMNS[index]}{startItem}"].SetValue(record.franchise);
                    index++;
                    subSheet.Cells[$"{APPROVAL_COLUMNS[index]}{startItem}"].SetValue(record.materialCode);
                    index++;
                    subSheet.Cells[$"{APPROVAL_COLUMNS[index]}{startItem}"].SetValue(record.eanUpc);
                    index++;
                    subSheet.Cells[$"{APPROVAL_COLUMNS[index]}{startItem}"].SetValue(record.departmentStoreCode);
                    index++;
                    subSheet.Cells[$"{APPROVAL_COLUMNS[index]}{startItem}"].SetValue(record.materialDescriptionEn);
                    index++;
                    subSheet.Cells[$"{APPROVAL_COLUMNS[index]}{startItem}"].SetValue(record.materialDescriptionVn);
                    index++;
                    subSheet.Cells[$"{APPROVAL_COLUMNS[index]}{startItem}"].SetValue(record.requestedStore);
                    index++;
                    subSheet.Cells[$"{APPROVAL_COLUMNS[index]}{startItem}"].SetValue(record.requestedLocation);
                    index++;
                    subSheet.Cells[$"{APPROVAL_COLUMNS[index]}{startItem}"].SetValue(record.requestedQuantity);
                    index++;
                    subSheet.Cells[$"{APPROVAL_COLUMNS[index]}{startItem}"].SetValue(record.receivedStore);
                    index++;
                    subSheet.Cells[$"{APPROVAL_COLUMNS[index]}{startItem}"].SetValue(record.receivedLocation);
                    index++;
                    subSheet.Cells[$"{APPROVAL_COLUMNS[index]}{startItem}"].SetValue(record.receivedQuantity);
                    // Each record takes exactly one row, matching the rows added or removed above.
                    startItem++;
                }
            }
            subSheet.Cells.EndUpdate();
            return true;
        }

        public override IWorkbook ProvideReport(ReportDTO report, List<AbsConditionTemplate> list, requestCommand command, string counterSender, out string code, out string error, bool isTest = false, IWorkbook workbook = null, List<AbsFilterTemplate> listFilter = null)
        {
            // The command argument is ignored; the base call always receives STOCK_TRANSFER.
            return base.ProvideReport(report, list, requestCommand.STOCK_TRANSFER, counterSender, out code, out error, isTest, workbook, listFilter);
        }

        /// <summary>
        /// Always returns null and leaves code unchanged for any SCO.
        /// </summary>
        public override string CheckConditionError(AbsSCO sco, ref string code)
        {
            return null;
        }
    }
}
