/*
 * Adds one worksheet per paging call and fills it with one detailed sales row per item, using the
 * first worksheet as the source of headers and row formats. On the first call the template, named
 * "DAY", is renamed and the JUN, JUL and AUG sheets are removed. Later calls no longer find "DAY"
 * and skip that step. ProvideReport pins the command to RS011_DETAILED_SALES_BY_LAN.
 */
using DevExpress.Spreadsheet;
using BriviRen.Common.Report;
using BriviRen.Common.Report.Template;
using BriviRen.Transformer.Report.DTO;
using BriviRen.WSProxy.WcfReportService;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BriviRen.Report.Provider
{
    public class DetailedSalesLanReportProvider : AbsProvider<DetailedSalesLanReportSheetDTO>
    {
        private static int BEGIN_BODY_INDEX = 6;
        private static String TOTAL = "TOTAL";
        public DetailedSalesLanReportProvider()
        {
            _LAST_COLUNM_LABLE = "T";
        }

        public DetailedSalesLanReportProvider(List<DetailedSalesLanReportSheetDTO> list) : base(list)
        {
            _LAST_COLUNM_LABLE = "T";
        }

        public override bool PagingSheet(IWorkbook workbook, DetailedSalesLanReportSheetDTO reportDTO, string sheetName)
        {
            Worksheet template = workbook.Worksheets[0];
            // Only the first call sees the name "DAY". Renaming the template makes later calls
            // skip this block, so the three month sheets are removed only once.
            if (template.Name.Equals("DAY"))
            {
                template.Name = "tmpSheet";
                workbook.Worksheets.Remove(workbook.Worksheets["JUN"]);
                workbook.Worksheets.Remove(workbook.Worksheets["JUL"]);
                workbook.Worksheets.Remove(workbook.Worksheets["AUG"]);
            }
            var newSheet = workbook.Worksheets.Add(sheetName);
            newSheet.Cells.BeginUpdate();
            // The new sheet is left blank when itemList is null.
            FillDetailSaleLanReport(newSheet, template, reportDTO.itemList, reportDTO.fromDate, reportDTO.toDate);
            newSheet.Cells.EndUpdate();
            return true;
        }

        /// <summary>
        /// Copies the header block A1:B5 and the label row A7:M7 from the template, writes the from
        /// and to dates into B4 and B5, then writes items from row 8 down in columns A to M.
        /// </summary>
        private void FillDetailSaleLanReport(Worksheet mainSheet, Worksheet template, List<DetailedSalesLanReportItemDTO> itemList, DateTime fromDate, DateTime toDate)
        {
            if (itemList != null)
            {
                // Indexes here are zero-based, so index 7 is row 8, the same row as BODY_RANGE in
                // the template.
                int index = 7;
                String HEADER_RANGE = "A1:B5";
                String LABEL_HEADER_RANGE = "A7:M7";
                String BODY_RANGE = "A8:M8";
                // The sheet is cleared before the template header is copied in, so it starts
                // empty.
                mainSheet.Clear(mainSheet.Cells);
                mainSheet.Range[HEADER_RANGE].CopyFrom(template.Range[HEADER_RANGE], PasteSpecial.All);
                mainSheet.Cells["B4"].SetValue(fromDate.ToString("dd/MM/yyyy"));
                mainSheet.Cells["B5"].SetValue(toDate.ToString("dd/MM/yyyy"));
                mainSheet.Range[LABEL_HEADER_RANGE].CopyFrom(template.Range[LABEL_HEADER_RANGE], PasteSpecial.All);
                foreach (var item in itemList)
                {
                    // Copies the formats of template row 8 starting at column A of the current
                    // row, then clears the contents of column A before values are written.
                    mainSheet[index, 0].CopyFrom(template[BODY_RANGE], PasteSpecial.Formats);
                    mainSheet[index, 0].ClearContents();
                    mainSheet[index, 0].SetValue(item.customerCode);
                    mainSheet[index, 1].SetValue(item.createDate);
                    mainSheet[index, 1].NumberFormat = "dd/MM/yyyy";
                    // Column C holds the month number of createDate, shown with two digits: March
                    // appears as 03.
                    mainSheet[index, 2].SetValue(item.createDate.Month);
                    mainSheet[index, 2].NumberFormat = "00";
                    mainSheet[index, 3].SetValue(item.receiptNumber);
                    mainSheet[index, 4].SetValue(item.baCode);
                    mainSheet[index, 5].SetValue(item.baName);
                    mainSheet[index, 6].SetValue(item.storeCode + " - " + item.inventoryName);
                    mainSheet[index, 7].SetValue(item.productGroup);
                    mainSheet[index, 8].SetValue(item.franchise);
                    mainSheet[index, 9].SetValue(item.sku);
                    mainSheet[index, 10].SetValue(item.description);
                    mainSheet[index, 11].SetValue(item.quantity);
                    mainSheet[index, 12].SetValue(item.price);
                    index++;
                }
            }

        }

        public override IWorkbook ProvideReport(ReportDTO report, List<AbsConditionTemplate> list, requestCommand command, string counterSender, out string code, out string error, bool isTest = false, IWorkbook workbook = null, List<AbsFilterTemplate> listFilter = null)
        {
            // The command argument is ignored; RS011_DETAILED_SALES_BY_LAN is always passed to the
            // base class.
            return base.ProvideReport(report, list, requestCommand.RS011_DETAILED_SALES_BY_LAN, counterSender, out code, out error, isTest, workbook, listFilter);
        }

        /// <summary>
        /// Returns null for any SCO and leaves code unchanged.
        /// </summary>
        public override string CheckConditionError(BriviRen.Transformer.Report.SCO.AbsSCO sco, ref string code)
        {
            return null;
        }
    }
}
