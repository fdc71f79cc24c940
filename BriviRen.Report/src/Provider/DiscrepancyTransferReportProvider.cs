/*
 * Builds a worksheet that lists transfer receipts with their transferred and received quantities
 * and the absolute gap between them. ProvideReport reuses the base provider flow but fixes the
 * request command. The PagingSheet override copies the template on the first worksheet into a new
 * named sheet, writes the date range into B4 and D4, and writes one row per item, sorted by
 * receipt number, from row 7. It then aligns, colours and borders the used area. The last column
 * label K bounds every range it formats.
 */
using DevExpress.Spreadsheet;
using BriviRen.Common.Report;
using BriviRen.Report.Provider;
using BriviRen.Transformer;
using BriviRen.Transformer.Report.DTO;
using BriviRen.Transformer.Report.SCO;
using BriviRen.WSProxy.WcfInventoryService;
using BriviRen.WSProxy.WcfReportService;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace BriviRen.Report.Provider
{
    class DiscrepancyTransferReportProvider : AbsProvider<DescrepancyTransferReportDTO>
    {
        public DiscrepancyTransferReportProvider()
        {
            // K is the rightmost column written per row, and GetEndColLabel uses it to size the
            // template copy and the styled ranges.
            _LAST_COLUNM_LABLE = "K";
        }

        public DiscrepancyTransferReportProvider(List<DescrepancyTransferReportDTO> list) : base(list)
        {
            _LAST_COLUNM_LABLE = "K";
        }

        public override IWorkbook ProvideReport(ReportDTO report, List<Common.Report.Template.AbsConditionTemplate> list, requestCommand command, string counterSender, out string code, out string error, bool isTest = false, IWorkbook workbook = null, List<Common.Report.Template.AbsFilterTemplate> listFilter = null)
        {
            // Whatever command is passed in is replaced with ISSUING_CARD, and listFilter is not
            // passed on to the base.
            return base.ProvideReport(report, list, requestCommand.ISSUING_CARD, counterSender, out code, out error, isTest, workbook);
        }

        public override string CheckConditionError(AbsSCO sco, ref string code)
        {
            return string.Empty;
        }

        public override bool PagingSheet(IWorkbook workbook, DescrepancyTransferReportDTO reportDTO, string sheetName)
        {
            // The first worksheet acts as the template, so it must exist before paging; each call
            // adds a sheet with the given name.
            Worksheet sheet = workbook.Worksheets[0];
            Worksheet pageSheet = null;
            pageSheet = workbook.Worksheets.Add(sheetName);
            ReportUtils.CopyFrom(pageSheet, sheet, this.GetEndColLabel());

            pageSheet.Cells["B4"].SetValue((reportDTO.FromDate).ToString("dd/MM/yyyy"));
            pageSheet.Cells["D4"].SetValue((reportDTO.ToDate).ToString("dd/MM/yyyy"));
            pageSheet.Cells.BeginUpdate();

            // row keeps the first data row for the border range later, while maxRow moves down one
            // row per item.
            int row = 7;
            int maxRow = row;
            if (reportDTO != null && reportDTO.ReportList != null)
            {
                foreach (DescrepancyTransferItemDTO item in reportDTO.ReportList.OrderBy(x => x.TransferReceiptNo).ToList())
                {
                    pageSheet.Cells["A" + maxRow.ToString()].SetValue(item.TransferReceiptNo);

                    // Only the text before the first space is parsed, which drops any time part;
                    // if parsing fails, createdOnDate stays DateTime.MinValue and the raw token is
                    // written as-is.
                    string[] createdDates = item.CreatedDate.Split(' ');
                    DateTime createdOnDate;
                    DateTime.TryParse(createdDates[0], out createdOnDate);
                    if (createdOnDate > DateTime.MinValue)
                    {
                        pageSheet.Cells["B" + maxRow.ToString()].SetValue(createdOnDate.ToString("dd/MM/yyyy"));
                    }
                    else
                    {
                        pageSheet.Cells["B" + maxRow.ToString()].SetValue(createdDates[0]);
                    }
                    

                    pageSheet.Cells["C" + maxRow.ToString()].SetValue(item.RequestBy);
                    pageSheet.Cells["D" + maxRow.ToString()].SetValue(item.FromCounter);
                    pageSheet.Cells["E" + maxRow.ToString()].SetValue(item.ToCounter);
                    pageSheet.Cells["F" + maxRow.ToString()].SetValue(item.MaterialCode);
                    pageSheet.Cells["G" + maxRow.ToString()].SetValue(item.MaterialDescription);
                    pageSheet.Cells["H" + maxRow.ToString()].SetValue(item.TransferQuantity);
                    pageSheet.Cells["I" + maxRow.ToString()].SetValue(item.ReceivedQuantity);
                    // An absolute value, so transferring 10 and receiving 7 gives 3, and so does
                    // transferring 7 and receiving 10.
                    pageSheet.Cells["J" + maxRow.ToString()].SetValue(Math.Abs(item.TransferQuantity - item.ReceivedQuantity));

                    // Note holds JSON for a transferNoteVO, and only its normalNote goes to column
                    // K; an empty note leaves K blank, and malformed JSON makes DeserializeObject
                    // throw.
                    transferNoteVO obj = string.IsNullOrEmpty(item.Note) ? null : JsonConvert.DeserializeObject<transferNoteVO>(item.Note);
                    if (obj != null)
                    {
                        pageSheet.Cells["K" + maxRow.ToString()].SetValue(obj.normalNote);
                    }                    

                    maxRow++;
                }
            }

            // The range ends at maxRow, one row below the last item, and columns are auto-fitted
            // to the written content.
            Range range = pageSheet[string.Format("{0}:{1}", "A1", this.GetEndColLabel() + (maxRow).ToString())];
            range.Alignment.Horizontal = SpreadsheetHorizontalAlignment.Left;
            range.AutoFitColumns();

            // Row 6 is the header row above the data, centred and shaded.
            range = pageSheet[string.Format("{0}:{1}", "A6", this.GetEndColLabel() + "6")];
            range.Alignment.Horizontal = SpreadsheetHorizontalAlignment.Center;
            range.FillColor = Color.FromArgb(248, 203, 173);

            // Borders run from the header row (row - 1 = 6) to the last item row (maxRow - 1);
            // with no items, only row 6 gets borders.
            range = pageSheet[string.Format("{0}:{1}", "A" + (row - 1).ToString(), this.GetEndColLabel() + (maxRow - 1).ToString())];
            range.Borders.SetAllBorders(Color.Black, BorderLineStyle.Thin);
            pageSheet.Cells.EndUpdate();

            return true;
        }
    }
}
