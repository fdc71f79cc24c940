/*
 * Builds the goods receipt report on a copy of the template sheet. The constructors set Q as the
 * last column, and PagingSheet uses it both for the template copy and for the row format ranges.
 * PagingSheet adds a sheet, resizes the three template detail rows to fit the item count, then
 * writes one row per item. ProvideReport passes the base a fixed goods-receipt request command,
 * and CheckConditionError always returns null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriviRen.Transformer.Report.DTO;
using DevExpress.Spreadsheet;
using BriviRen.Common.Report;
using BriviRen.Common.Report.Template;
using BriviRen.WSProxy.WcfReportService;
using BriviRen.Transformer.Report.SCO;

namespace BriviRen.Report.Provider
{
    /// <summary>
    /// Fills the goods receipt sheet with columns A to Q, written from row 8 downward into a copy
    /// of the template sheet.
    /// </summary>
    public class GoodsReceiptReportProvider : AbsProvider<GoodsReceiptReportSheetDTO>
    {
        public GoodsReceiptReportProvider() : base()
        {
            // Q must stay equal to the last column written per item, or the copied template and
            // the repeated row formats would stop short of the data.
            _LAST_COLUNM_LABLE = "Q";
        }

        public GoodsReceiptReportProvider(List<GoodsReceiptReportSheetDTO> objectDTOs) : base(objectDTOs)
        {
            _LAST_COLUNM_LABLE = "Q";
        }

        public override bool PagingSheet(IWorkbook workbook, GoodsReceiptReportSheetDTO reportDTO, string sheetName)
        {


            List<GoodsReceiptReportItemDTO> itemList = reportDTO.itemsList;
            // Every call reads index 0 as the source, so each new sheet is built from the same
            // template.
            Worksheet mainSheet = workbook.Worksheets[0];
            Worksheet worksheet = null;

            worksheet = workbook.Worksheets.Add(sheetName);
            // The copy has to come before any cell is written, since writing first would leave
            // values on a blank sheet without the template's header rows.
            ReportUtils.CopyFrom(worksheet, mainSheet, _LAST_COLUNM_LABLE, -1);

            // A one-based row number used in A1 cell references, which is the first detail row of
            // the template.
            int detailRow = 8;
            // When the item list is null, the sheet keeps the copied template and the date cells
            // B4 and B5 are left unset.
            if (itemList != null)
            {
                //exe down started on row is number 8
                worksheet.Cells["B4"].SetValue(reportDTO.FromDate);
                worksheet.Cells["B4"].NumberFormat = "dd/MM/yyyy";
                worksheet.Cells["B5"].SetValue(reportDTO.ToDate);
                worksheet.Cells["B5"].NumberFormat = "dd/MM/yyyy";

                // The formats are copied down only when rows have been inserted. With 3 or fewer
                // items, the template rows already carry their own formatting.
                if (itemList.Count() > 3)
                {
                    // With 5 items, 2 rows are added, so rows 8 to 12 hold the items and the
                    // format of row 8 is repeated onto rows 9 to 12.
                    worksheet.Rows.Insert(detailRow, itemList.Count() - 3);
                    Range rangHeader = worksheet[$"A{detailRow}:{_LAST_COLUNM_LABLE}{detailRow}"];
                    worksheet[$"A{detailRow + 1}:{_LAST_COLUNM_LABLE}{detailRow + itemList.Count() - 1}"].CopyFrom(rangHeader, PasteSpecial.Formats);
                }
                else if (itemList.Count() < 3)
                {
                    // With 1 item, 2 rows are removed. With 0 items, all 3 template rows go and
                    // nothing is written below.
                    worksheet.Rows.Remove(detailRow, 3 - itemList.Count());
                }

                // This update block opens and closes only inside the non-null branch, so it stays
                // balanced.
                worksheet.Cells.BeginUpdate();

                foreach (GoodsReceiptReportItemDTO item in itemList)
                {
                    worksheet.Cells["A" + detailRow.ToString()].SetValue(item.store);
                    worksheet.Cells["B" + detailRow.ToString()].SetValue(item.sapCustomerCode);
                    worksheet.Cells["C" + detailRow.ToString()].SetValue(item.inventoryLocation);
                    worksheet.Cells["D" + detailRow.ToString()].SetValue(item.orderType);
                    worksheet.Cells["E" + detailRow.ToString()].SetValue(item.poNumber);
                    worksheet.Cells["F" + detailRow.ToString()].SetValue(item.doNumber);
                    worksheet.Cells["G" + detailRow.ToString()].SetValue(item.billingNumber);
                    worksheet.Cells["H" + detailRow.ToString()].SetValue(item.billingDate);
                    worksheet.Cells["I" + detailRow.ToString()].SetValue(item.grNumber);
                    worksheet.Cells["J" + detailRow.ToString()].SetValue(item.grDate);
                    worksheet.Cells["K" + detailRow.ToString()].SetValue(item.materialCode);
                    worksheet.Cells["L" + detailRow.ToString()].SetValue(item.eanUpc);
                    worksheet.Cells["M" + detailRow.ToString()].SetValue(item.departmentStoreCode);
                    worksheet.Cells["N" + detailRow.ToString()].SetValue(item.materialDescriptionEn);
                    worksheet.Cells["O" + detailRow.ToString()].SetValue(item.materialDescriptionVn);
                    worksheet.Cells["P" + detailRow.ToString()].SetValue(item.doQuantity);
                    worksheet.Cells["Q" + detailRow.ToString()].SetValue(item.grQuantity);
                    detailRow++;
                }
                worksheet.Cells.EndUpdate();

            }
            // Returns true whether or not items were written.
            return true;
        }

        public override IWorkbook ProvideReport(ReportDTO report, List<AbsConditionTemplate> list, requestCommand command, string counterSender, out string code, out string error, bool isTest = false, IWorkbook workbook = null, List<AbsFilterTemplate> listFilter = null)
        {
            // The command argument is ignored and the base always receives the goods-receipt
            // command.
            return base.ProvideReport(report, list, requestCommand.REQUEST_VALIDATE_REPORT_GOOD_RECEIPT, counterSender, out code, out error, isTest, workbook, listFilter);
        }
        public override string CheckConditionError(AbsSCO sco, ref string code)
        {
            return null;
        }
    }
}
