/*
 * Builds a category/province report sheet from the template in the workbook's first worksheet. It
 * clones that sheet, writes the period dates into B4 and B5, and turns each item into one row of
 * columns A to R starting at row 7. FillData and ProvideReport pass straight to AbsProvider, and
 * ProvideReport swaps the caller's command for a fixed one.
 */
using DevExpress.Spreadsheet;
using BriviRen.Common.Report;
using BriviRen.Framework.Utils;
using BriviRen.Transformer.Report.DTO;
using System;
using System.Collections.Generic;
using System.Linq;
using BriviRen.Common.Report.Template;
using BriviRen.WSProxy.WcfReportService;
using BriviRen.Transformer.Report.SCO;

namespace BriviRen.Report.Provider
{
    class CategoryProvinceReportProvider : AbsProvider<CategoryProvinceReportSheetDTO> 
    {
        
        public override bool FillData(IWorkbook workbook, List<CategoryProvinceReportSheetDTO> _objectDTOs)
        {
            return base.FillData(workbook, _objectDTOs);
        }
        /// <summary>
        /// Adds a sheet named sheetName and clones the first sheet into it up to the base class's
        /// last column label. It returns true on every path; a null item list leaves only the two
        /// dates written.
        /// </summary>
        public override bool PagingSheet(IWorkbook workbook, CategoryProvinceReportSheetDTO reportDTO, string sheetName)
        {
            List<CategoryProvinceReportItemDTO> itemList = reportDTO.itemsList;
            Worksheet mainSheet = workbook.Worksheets[0];
            Worksheet worksheet = null;

            worksheet = workbook.Worksheets.Add(sheetName);

            ReportUtils.CopyFrom(worksheet, mainSheet, _LAST_COLUNM_LABLE, -1);

            // Row 7 in A1 numbering is the first detail row, and the row adjustment below treats
            // the template as holding three detail rows, 7 to 9.
            int detailRow = 7;

            worksheet.Cells["B4"].SetValue(reportDTO.FromDate);
            worksheet.Cells["B4"].NumberFormat = "dd/MM/yyyy";
            worksheet.Cells["B5"].SetValue(reportDTO.ToDate);
            worksheet.Cells["B5"].NumberFormat = "dd/MM/yyyy";

            worksheet.Cells.BeginUpdate();

            if (itemList != null)
            {


                // Rows.Insert and Remove take a zero-based index, so 7 is sheet row 8, just under
                // the first detail row. Five items insert two rows there, one item removes two
                // rows, and an empty list removes three.
                if (itemList.Count() > 3)
                {
                    worksheet.Rows.Insert(detailRow, itemList.Count() - 3);
                }
                else if (itemList.Count() < 3)
                {
                    worksheet.Rows.Remove(detailRow, 3 - itemList.Count());
                }

                Range rangHeader = worksheet[$"A{detailRow}:{_LAST_COLUNM_LABLE}{detailRow}"];
                // Row 7's formats are pasted onto rows 8 through 6 plus the item count, for
                // example rows 8 to 11 for five items, so added rows match the first detail row.
                worksheet[$"A{detailRow + 1}:{_LAST_COLUNM_LABLE}{detailRow + itemList.Count() - 1}"].CopyFrom(rangHeader, PasteSpecial.Formats);

                // Each item fills one row from A to R, and detailRow then moves down so the next
                // item lands on the next row.
                foreach (CategoryProvinceReportItemDTO categoryList in itemList)
                {
                    worksheet.Cells["A" + detailRow.ToString()].SetValue(categoryList.storeCode);
                    worksheet.Cells["B" + detailRow.ToString()].SetValue(categoryList.sapCustomerCode);
                    worksheet.Cells["C" + detailRow.ToString()].SetValue(categoryList.inventoryLocation);
                    worksheet.Cells["D" + detailRow.ToString()].SetValue(categoryList.orderType);
                    worksheet.Cells["E" + detailRow.ToString()].SetValue(categoryList.poNumber);
                    worksheet.Cells["F" + detailRow.ToString()].SetValue(categoryList.doNumber);
                    worksheet.Cells["G" + detailRow.ToString()].SetValue(categoryList.bilingNumber);
                    worksheet.Cells["H" + detailRow.ToString()].SetValue(categoryList.billingDate);
                    worksheet.Cells["I" + detailRow.ToString()].SetValue(categoryList.grNumber);
                    worksheet.Cells["J" + detailRow.ToString()].SetValue(categoryList.grDate);
                    worksheet.Cells["K" + detailRow.ToString()].SetValue(categoryList.materialCode);
                    worksheet.Cells["L" + detailRow.ToString()].SetValue(categoryList.eanupc);
                    worksheet.Cells["M" + detailRow.ToString()].SetValue(categoryList.depStoreCode);
                    worksheet.Cells["N" + detailRow.ToString()].SetValue(categoryList.materialDescription);
                    worksheet.Cells["O" + detailRow.ToString()].SetValue(categoryList.doQuantity);
                    worksheet.Cells["P" + detailRow.ToString()].SetValue(categoryList.grQuantity);
                    worksheet.Cells["Q" + detailRow.ToString()].SetValue(categoryList.rsp);
                    worksheet.Cells["R" + detailRow.ToString()].SetValue(categoryList.netSales);
      
                    detailRow++;
                }

             
              

            }

            worksheet.Cells.EndUpdate();
            return true;
        }
        /// <summary>
        /// The command argument is ignored; the base call always receives
        /// REQUEST_VALIDATE_REPORT_CATEGORY_PROVINCE_BY_PERIOD.
        /// </summary>
        public override IWorkbook ProvideReport(ReportDTO report, List<AbsConditionTemplate> list, requestCommand command, string counterSender, out string code, out string error, bool isTest = false, IWorkbook workbook = null, List<AbsFilterTemplate> listFilter = null)
        {
            return base.ProvideReport(report, list, requestCommand.REQUEST_VALIDATE_REPORT_CATEGORY_PROVINCE_BY_PERIOD, counterSender, out code, out error, isTest, workbook, listFilter);
        }
        /// <summary>
        /// Always returns null, so this provider adds no condition check of its own.
        /// </summary>
        public override string CheckConditionError(AbsSCO sco, ref string code)
        {
            return null;
        }
    }
}
