/*
 * Builds a detailed daily sales sheet from the first worksheet's template. It writes the period
 * dates into B4 and B5 and one row per sale line from row 8 across columns A to AE. To the right
 * of AE it adds a code/name pair for each extra promotion code a line carries.
 * countMaxPromotionCode decides how many extra pairs get formatted, so every row's extra codes
 * land in formatted columns. The row count is adjusted before any format is copied, because the
 * copy ranges and the total-row reference are computed from the adjusted layout. ProvideReport
 * passes on a fixed request command.
 */
using DevExpress.Spreadsheet;
using BriviRen.Common.Report;
using BriviRen.Common.Report.Template;
using BriviRen.Framework.Utils;
using BriviRen.Transformer.Report.DTO;
using BriviRen.Transformer.Report.SCO;
using BriviRen.WSProxy.WcfReportService;
using System;
using System.Collections.Generic;
using System.Linq;
using BriviRen.Report.Provider;

namespace BriviRen.Report.Provider
{
    internal class DetailedDailySalesReportProvider : AbsProvider<DetailedDailySalesReportSheetDTO>
    {

        /// <summary>
        /// Both constructors set the base class's last column label to AE, which CopyFrom and the
        /// detail-row format copy use as their right edge.
        /// </summary>
        public DetailedDailySalesReportProvider() : base()
        {
            _LAST_COLUNM_LABLE = "AE";
        }

        public DetailedDailySalesReportProvider(List<DetailedDailySalesReportSheetDTO> objectDTOs) : base(objectDTOs)
        {
            _LAST_COLUNM_LABLE = "AE";
        }
        public override bool FillData(IWorkbook workbook, List<DetailedDailySalesReportSheetDTO> _objectDTOs)
        {
            return base.FillData(workbook, _objectDTOs);
        }

        public override bool PagingSheet(IWorkbook workbook, DetailedDailySalesReportSheetDTO reportDTO, string sheetName)
        {
            List<DetailedDailySalesReportItemDTO> itemList = reportDTO.itemsList;
            Worksheet mainSheet = workbook.Worksheets[0];
            Worksheet worksheet = null;

            worksheet = workbook.Worksheets.Add(sheetName);

            ReportUtils.CopyFrom(worksheet, mainSheet, _LAST_COLUNM_LABLE, -1);

            // Row 8 in A1 numbering is the first detail row. The code treats the template as three
            // detail rows, 8 to 10, with the total row directly under the last item.
            int detailRow = 8;

            worksheet.Cells["B4"].SetValue(reportDTO.FromDate);
            worksheet.Cells["B4"].NumberFormat = "dd/MM/yyyy";
            worksheet.Cells["B5"].SetValue(reportDTO.ToDate);
            worksheet.Cells["B5"].NumberFormat = "dd/MM/yyyy";

            worksheet.Cells.BeginUpdate();

            if (itemList != null)
            {

                // Zero-based index 8 is sheet row 9, below the first detail row. The count > 0
                // guard means an empty list leaves the three template rows in place.
                if (itemList.Count() > 3)
                {
                    worksheet.Rows.Insert(detailRow, itemList.Count() - 3);
                } else if (itemList.Count() > 0 && itemList.Count() < 3)
                {
                    worksheet.Rows.Remove(detailRow, 3 - itemList.Count());
                }
                int maxPromotionCode = countMaxPromotionCode(itemList);
                //Only for promotion
                int colIndex = 32;
                string begin = null;
                string end = null;

                Range commonPromotionRangeHeader = worksheet[$"AD8:AE8"];
                Range tempPromotionDataHeader = worksheet[$"AD7:AE7"];

                // This is taken after the row adjustment, so five items on rows 8 to 12 give
                // AD13:AE13, the total row.
                Range commonPromotionRangeTotal = worksheet[$"AD{detailRow + itemList.Count()}:AE{detailRow + itemList.Count()}"];
                for (int j = 0; j < maxPromotionCode; j++)
                {
                    begin = ReportUtils.ConvertIndexToColunmName(colIndex);
                    end = ReportUtils.ConvertIndexToColunmName(colIndex + 1);
                    // Each pair gets header formats from AD7:AE7 and total-row formats from the
                    // AD:AE total cells. Data-row formats from AD8:AE8 are pasted from AD through
                    // the current pair's end, so that block widens on each pass.
                    worksheet[$"{begin}{7}:{end}{7}"].CopyFrom(tempPromotionDataHeader, PasteSpecial.Formats);
                    worksheet[$"AD{detailRow}:{end}{detailRow + itemList.Count() - 1}"].CopyFrom(commonPromotionRangeHeader, PasteSpecial.Formats);
                    worksheet[$"{begin}{detailRow + itemList.Count()}:{end}{detailRow + itemList.Count()}"].CopyFrom(commonPromotionRangeTotal, PasteSpecial.Formats);
                    colIndex += 2;

                }
                // Row 8's formats from A to AE are pasted onto rows 9 through 7 plus the item
                // count, so inserted rows match the first detail row.
                Range rangHeader = worksheet[$"A{detailRow}:{_LAST_COLUNM_LABLE}{detailRow}"];
                worksheet[$"A{detailRow + 1}:{_LAST_COLUNM_LABLE}{detailRow + itemList.Count() - 1}"].CopyFrom(rangHeader, PasteSpecial.Formats);

                foreach (DetailedDailySalesReportItemDTO categoryList in itemList)
                {
                    worksheet.Cells["A" + detailRow.ToString()].SetValue(categoryList.store);
                    worksheet.Cells["B" + detailRow.ToString()].SetValue(categoryList.transactionDate);
                    // The hh:mm:ss assignment replaces this dd/MM/yyyy one, so C shows the time of
                    // the same transactionDate value that B holds.
                    worksheet.Cells["C" + detailRow.ToString()].NumberFormat = "dd/MM/yyyy";
                    worksheet.Cells["C" + detailRow.ToString()].SetValue(categoryList.transactionDate);
                    worksheet.Cells["C" + detailRow.ToString()].NumberFormat = "hh:mm:ss";
                    worksheet.Cells["D" + detailRow.ToString()].SetValue(categoryList.billingNumber);
                    worksheet.Cells["E" + detailRow.ToString()].SetValue(categoryList.customerId);
                    // A null customer name is written as a fixed walk-in customer label instead.
                    worksheet.Cells["F" + detailRow.ToString()].SetValue(categoryList.customerName == null ? "KHÁCH VÃNG LAI" : categoryList.customerName);
                    worksheet.Cells["G" + detailRow.ToString()].SetValue(categoryList.tel2);
                    worksheet.Cells["H" + detailRow.ToString()].SetValue(categoryList.axis);
                    worksheet.Cells["I" + detailRow.ToString()].SetValue(categoryList.category);
                    worksheet.Cells["J" + detailRow.ToString()].SetValue(categoryList.franchise);
                    worksheet.Cells["K" + detailRow.ToString()].SetValue(categoryList.materialType);
                    worksheet.Cells["L" + detailRow.ToString()].SetValue(categoryList.inventoryType);
                    worksheet.Cells["M" + detailRow.ToString()].SetValue(categoryList.materialCode);
                    worksheet.Cells["N" + detailRow.ToString()].SetValue(categoryList.barcode);
                    worksheet.Cells["O" + detailRow.ToString()].SetValue(categoryList.materialDescription);
                    worksheet.Cells["P" + detailRow.ToString()].SetValue(categoryList.quantity);
                    worksheet.Cells["Q" + detailRow.ToString()].SetValue(categoryList.rsp);
                    // Columns R and V are not written, so they keep whatever the template copy
                    // left in them.
                    worksheet.Cells["S" + detailRow.ToString()].SetValue(categoryList.promotionDiscount);
                    worksheet.Cells["T" + detailRow.ToString()].SetValue(categoryList.voucherDiscount);
                    worksheet.Cells["U" + detailRow.ToString()].SetValue(categoryList.ctkmVoucherDiscount);
                    worksheet.Cells["w" + detailRow.ToString()].SetValue(categoryList.voucherNumber);
                    worksheet.Cells["X" + detailRow.ToString()].SetValue(categoryList.ctkmVoucherNumber);
                    worksheet.Cells["Y" + detailRow.ToString()].SetValue(categoryList.valuePerVoucher);
                    worksheet.Cells["Z" + detailRow.ToString()].SetValue(categoryList.crmRedeemedPoint);
                    worksheet.Cells["AA" + detailRow.ToString()].SetValue(categoryList.crmGainedPoint);
                    worksheet.Cells["AB" + detailRow.ToString()].SetValue(categoryList.baStaff);
                    worksheet.Cells["AC" + detailRow.ToString()].SetValue(categoryList.englishName);
                    worksheet.Cells["AD" + detailRow.ToString()].SetValue(categoryList.promotionCode);
                    worksheet.Cells["AE" + detailRow.ToString()].SetValue(categoryList.promotionScheme);
                    if (categoryList.listPromotionCode != null)
                    {
                        // Extra codes start at zero-based 32, which is AG, matching the extra
                        // header pairs whether or not the row has a primary code in AD/AE.
                        colIndex = 32;

                        for (int i = 0; i < categoryList.listPromotionCode.Count; i++)
                        {
                            begin = ReportUtils.ConvertIndexToColunmName(colIndex);
                            end = ReportUtils.ConvertIndexToColunmName(colIndex + 1);
                            worksheet.Cells[begin + detailRow.ToString()].SetValue(categoryList.listPromotionCode[i]);
                            // listPromotionName is read at the same index, so it must have at
                            // least as many entries as listPromotionCode, or the indexer throws.
                            worksheet.Cells[end + detailRow.ToString()].SetValue(categoryList.listPromotionName[i]);
                            colIndex = colIndex + 2;
                        }
                    }
                    detailRow++;
                }




            }

            worksheet.Cells.EndUpdate();
            return true;
        }

        /// <summary>
        /// The command argument is ignored; the base call always receives
        /// REQUEST_VALIDATE_REPORT_BUSINESS_ALL_SALE.
        /// </summary>
        public override IWorkbook ProvideReport(ReportDTO report, List<AbsConditionTemplate> list, requestCommand command, string counterSender, out string code, out string error, bool isTest = false, IWorkbook workbook = null, List<AbsFilterTemplate> listFilter = null)
        {
            return base.ProvideReport(report, list, requestCommand.REQUEST_VALIDATE_REPORT_BUSINESS_ALL_SALE, counterSender, out code, out error, isTest, workbook, listFilter);

        }
        /// <summary>
        /// Always returns null, so this provider adds no condition check of its own.
        /// </summary>
        public override string CheckConditionError(AbsSCO sco, ref string code)
        {
            return null;
        }
        // dem so ma khuyen mai lon nhat 
        private int countMaxPromotionCode(List<DetailedDailySalesReportItemDTO> itemList)
        {
            // Null lists are skipped, so an empty item list, or one whose lines have no promotion
            // lists, gives 0 and no extra pair columns are formatted.
            int max = 0;
            foreach (DetailedDailySalesReportItemDTO item in itemList)
            {
                if (item.listPromotionCode != null)
                {
                    if (max <= item.listPromotionCode.Count)
                    {
                        max = item.listPromotionCode.Count;
                    }
                }
            }
            return max;
        }


    }
}
