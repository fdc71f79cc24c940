/*
 * Builds an Excel report of customers and the people they referred, using a DevExpress workbook
 * whose first worksheet serves as a template. PagingSheet makes one sheet per DTO: FillHeader
 * copies the template header onto it and FillReportContent writes one block. FillData also builds
 * a "TOTAL" sheet that stacks the blocks of every DTO and ends with a grand-total row. Each block
 * lists customers in columns A–F with their referrals in G–L and closes with a gray footer whose
 * formula sums the block. Footer rows are collected so the grand total can add them up.
 */
using DevExpress.Spreadsheet;
using BriviRen.Common.Report;
using BriviRen.Common.Report.Template;
using BriviRen.Framework;
using BriviRen.Report.Provider;
using BriviRen.Transformer.Report.DTO;
using BriviRen.Transformer.Report.SCO;
using BriviRen.WSProxy.WcfReportService;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;

namespace BriviRen.Report.Provider
{
    public class BRIDATOAddFriendGetFriendReportProvider : AbsProvider<BRIDATOAddFriendGetFriendReportDTO>
    {
        private static int BEGIN_BODY_ROW = 7;
        private String BODY_RANGE = "A{0}:R{1}";
        /// <summary>
        /// Row template covering A:L. Its single placeholder fills both ends, so 7 gives "A7:L7",
        /// the border box drawn around each customer row.
        /// </summary>
        private String CUSTOMER_INFO_HEADER_RANGE = "A{0}:L{0}";
        private Color ITEMS_COLOR = Color.FromArgb(196, 215, 155);
        private String ITEMS_HEADER_RANGE = "C{0}:R{0}";

        public BRIDATOAddFriendGetFriendReportProvider() : base() { }

        public BRIDATOAddFriendGetFriendReportProvider(List<BRIDATOAddFriendGetFriendReportDTO> list) : base(list)
        {
        }

        public override IWorkbook ProvideReport(ReportDTO report, List<AbsConditionTemplate> list, requestCommand command, string counterSender, out string code, out string error, bool isTest = false, IWorkbook workbook = null, List<AbsFilterTemplate> listFilter = null)
        {
            // The caller's command is ignored, and this report always goes through the base with
            // saveReportNoneTransForm.
            return base.ProvideReport(report, list, requestCommand.saveReportNoneTransForm, counterSender, out code, out error, isTest, workbook, listFilter);
        }

        public override String CheckConditionError(AbsSCO sco, ref string code)
        {
            // An empty string is returned for every condition, so no search condition is rejected
            // here.
            return string.Empty;
        }

        public override bool FillData(IWorkbook workbook, List<BRIDATOAddFriendGetFriendReportDTO> list)
        {
            Stopwatch watch = new Stopwatch();
            watch.Start();
            // The base pass runs first, and then the combined TOTAL sheet is built from the same
            // list.
            base.FillData(workbook, list);
            // Shared part
            this.FillTotalData(workbook, list);
            watch.Stop();
            LogUtil.WriteLog("End fill data :" + watch.Elapsed.ToString(), LogCategory.General, System.Diagnostics.TraceEventType.Information);
            Console.WriteLine("Elapsed={0}", watch.Elapsed);
            return true;
        }

        private void FillTotalData(IWorkbook workbook, List<BRIDATOAddFriendGetFriendReportDTO> list)
        {
            // Both Aggregate calls below would throw on an empty sequence, and with no DTOs no
            // TOTAL sheet is created.
            if (list.Any())
            {
                BRIDATOAddFriendGetFriendReportDTO model = list.First();
                var counter = model.Counter;
                model.Counter = list.Select(x => x.Counter).Aggregate((x, y) => x + ";" + y);
                var index = 7;
                var listTraceColumn = new List<int>();
                var currentSheet = FillHeader(workbook, model, "TOTAL", true);
                model.Counter = counter;
                // Blocks are stacked from row 7. Each call returns its footer row, the increment
                // starts the next block just below it, and listTraceColumn collects every footer
                // row.
                foreach (var item in list)
                {
                    index = this.FillReportContent(currentSheet, item, index, this.FillCounterTotal, listTraceColumn);
                    index++;
                }
                // After the loop, index is the row below the last footer, and that row becomes the
                // grand-total row.
                Range tempRange = currentSheet.Range[String.Format("A{0}:L{0}", index)];
                tempRange.FillColor = Color.FromArgb(208, 206, 206);//gray
                tempRange.Font.Bold = true;

                tempRange = currentSheet.Range[String.Format("A{0}:E{0}", index)];
                tempRange.SetValue("GRAND TOTAL/TỔNG CỘNG");
                tempRange.Font.Size = 16;
                tempRange.Merge();
                tempRange.Alignment.Horizontal = SpreadsheetHorizontalAlignment.Center;

                string colLable = ReportUtils.ConvertIndexToColunmName(6);
                var currentCell = String.Format("{0}{1}", colLable, index);
                // Adds the footer cells of all blocks, not the detail rows. Footers at rows 9 and
                // 13 give "=X9+X13", where X is the column returned for index 6.
                var currentFormula = "=" + listTraceColumn.Select(x => colLable + x.ToString()).Aggregate((x, y) => x + "+" + y);
                currentSheet.Cells[currentCell].Formula = currentFormula;
                tempRange.Merge();
                tempRange.Alignment.Horizontal = SpreadsheetHorizontalAlignment.Center;
                this.DecorateFooter(index, currentSheet);
            }
        }

        private String FillCounterTotal(BRIDATOAddFriendGetFriendReportDTO dto)
        {
            // The counter appears on both sides of the label, e.g. "C1 GRAND TOTAL/TỔNG CỘNG C1".
            return string.Format("{0} GRAND TOTAL/TỔNG CỘNG {0}", dto.Counter);
        }

        /// <summary>
        /// Reuses the sheet named sheetName if it exists (as TOTAL does) or adds it. It then copies
        /// the first worksheet's template through column K onto it and writes the date range and
        /// counter into row 4.
        /// </summary>
        private Worksheet FillHeader(IWorkbook workbook, BRIDATOAddFriendGetFriendReportDTO dto, String sheetName, bool appendTotal = false)
        {
            Worksheet originSheet = workbook.Worksheets[0];
            Worksheet mainSheet = null;
            if (workbook.Worksheets.Contains(sheetName))
            {
                mainSheet = workbook.Worksheets[sheetName];
            }
            else
            {
                mainSheet = workbook.Worksheets.Add(sheetName);
            }
            mainSheet.Cells.BeginUpdate();
            var endColumn = "K";
            ReportUtils.CopyFrom(mainSheet, originSheet, endColumn);

            var fromDate = "FROM / TỪ NGÀY: ";
            var tillDate = "TO / ĐẾN NGÀY: ";
            var atCounter = "COUNTER/CỬA HÀNG: ";

            mainSheet.Cells["A4"].SetValue(fromDate + dto.FromDate.ToString("dd/MM/yyyy"));
            mainSheet.Cells["C4"].SetValue(tillDate + dto.ToDate.ToString("dd/MM/yyyy"));
            mainSheet.Cells["E4"].SetValue(atCounter + dto.Counter);

            mainSheet.Cells.EndUpdate();
            return mainSheet;
        }

        /// <summary>
        /// Writes one DTO's customers from row index downward and returns the row of the footer it
        /// adds below them. The callback supplies the footer label, and listTraceColumn, when
        /// passed, receives that footer row.
        /// </summary>
        private int FillReportContent(Worksheet mainSheet, BRIDATOAddFriendGetFriendReportDTO dto,
                                      int index = 7,
                                      Func<BRIDATOAddFriendGetFriendReportDTO, String> fillTotalCallback = null,
                                      List<int> listTraceColumn = null)
        {
            int beginBodyIndex = index;
            var lower = "A";
            var upper = "K";
            var datas = dto.BRIDATOAddFriendList;

            mainSheet.Cells.BeginUpdate();

            if (datas != null && datas.Count > 0)
            {
                Range tempRange;
                foreach (var customerDTO in datas)
                {
                    tempRange = mainSheet[String.Format(CUSTOMER_INFO_HEADER_RANGE, index)];
                    tempRange.Borders.SetAllBorders(Color.Black, BorderLineStyle.Thin);
                    mainSheet.Cells["A" + index.ToString()].SetValue(customerDTO.CustomerCode);
                    mainSheet.Cells["B" + index.ToString()].SetValue(customerDTO.FullName);
                    mainSheet.Cells["C" + index.ToString()].SetValue(customerDTO.Tel);
                    mainSheet.Cells["D" + index.ToString()].SetValue(customerDTO.Address);
                    mainSheet.Cells["E" + index.ToString()].SetValue(customerDTO.Email);
                    // Column F holds the referral count, the column DecorateFooter formats as a
                    // number.
                    mainSheet.Cells["F" + index.ToString()].SetValue(customerDTO.ReferredCustomerList.Count());

                    // FillSellOutItemDetail returns the row after the last referral. A customer
                    // with no referrals gets the same row back, so at least one row is kept for it.
                    index = Math.Max(index + 1, this.FillSellOutItemDetail(mainSheet, index, customerDTO.ReferredCustomerList));
                    // Together with the increment below, the next customer starts at max(index +
                    // 1, returned row). A customer at row 7 with three referrals fills rows 7–9
                    // and gets 10 back, so the next one starts at row 10. With no referrals the
                    // next one starts at row 8.
                    index = index - 1; // fix offset

                    index++;
                }
                // Decorate
                tempRange = mainSheet[String.Format("{2}7:{1}{0}", beginBodyIndex, upper, lower)];
                tempRange.Borders.SetAllBorders(Color.Black, BorderLineStyle.Thin);
                tempRange.Font.Size = 11.0F;
            }

            // The footer row is cleared across A:L before the total is written into it.
            mainSheet.Range[String.Format("A{0}:L{0}", index)].Clear();

            var footerRange = mainSheet[String.Format("A{0}:E{0}", index)];
            if (listTraceColumn == null)
            {
                listTraceColumn = new List<int>();
            }
            // Records the footer row so FillTotalData can build the grand-total formula. A list
            // created just above when none was passed is dropped on return.
            listTraceColumn.Add(index);
            if (fillTotalCallback != null)
            {
                footerRange.SetValue(fillTotalCallback(dto));
            }
            else
            {
                footerRange.SetValue("GRAND TOTAL/TỔNG CỘNG");
            }
            footerRange.Font.Size = 16;
            footerRange.Merge();
            footerRange.Alignment.Horizontal = SpreadsheetHorizontalAlignment.Center;
            string colLable = ReportUtils.ConvertIndexToColunmName(6);
            var currentCell = String.Format("{0}{1}", colLable, index);
            // Sums the block's rows above the footer, so begin 7 and footer 10 give "=Sum(X7:X9)".
            // A DTO with no customers leaves index at beginBodyIndex, and its footer gets "=0".
            var currentFormula = index > beginBodyIndex ? String.Format("=Sum({0}{2}:{0}{1})", colLable, index - 1, beginBodyIndex) : "=0";
            mainSheet.Cells[currentCell].Formula = currentFormula;

            var headerRange = mainSheet[String.Format("A{0}:L{0}", index)];
            headerRange.FillColor = Color.FromArgb(208, 206, 206);//gray
            headerRange.Font.Bold = true;

            this.DecorateFooter(index, mainSheet);
            mainSheet.Cells.EndUpdate();
            return index;
        }

        private void DecorateFooter(int index, Worksheet mainSheet)
        {
            // The Split only wraps the single range in the array FormatRange takes, e.g.
            // {"F7:F10"}.
            string[] rangeIndex = String.Format("F7:F{0}", index).Split(',');
            // Shows positives with thousands separators, negatives with a leading minus, and zero
            // as a dash.
            string format = "#,##0;-#,##0;-";
            ReportUtils.FormatRange(mainSheet, rangeIndex, format);
            // Decorate
            var tempRange = mainSheet[String.Format("A7:L{0}", index)];
            tempRange.Borders.SetAllBorders(Color.Black, BorderLineStyle.Thin);
            tempRange.AutoFitColumns();
        }

        public override bool PagingSheet(IWorkbook workbook, BRIDATOAddFriendGetFriendReportDTO reportDTO, String sheetName)
        {
            // Each DTO gets its own sheet: the header first, then one block at row 7 with the
            // default footer label.
            var mainSheet = this.FillHeader(workbook, reportDTO, sheetName);
            mainSheet.Cells.BeginUpdate();
            this.FillReportContent(mainSheet, reportDTO);
            mainSheet.Cells.EndUpdate();
            return true;
        }

        /// <summary>
        /// Writes each referral into G–L, one row per item starting at index, with the date as
        /// dd/MM/yyyy text. It returns the row after the last referral, or index unchanged for a
        /// null or empty list.
        /// </summary>
        private int FillSellOutItemDetail(Worksheet mainSheet, int index, List<BriviRen.Transformer.Report.DTO.BRIDATOAddFriendGetFriendReport.ReferralCustomerDetailItemDTO> datas)
        {
            if (datas != null)
            {
                foreach (var item in datas)
                {
                    mainSheet.Cells["G" + index.ToString()].SetValue(item.CustomerCode);
                    mainSheet.Cells["H" + index.ToString()].SetValue(item.FullName);
                    mainSheet.Cells["I" + index.ToString()].SetValue(item.Phone);
                    mainSheet.Cells["J" + index.ToString()].SetValue(item.Address);
                    mainSheet.Cells["K" + index.ToString()].SetValue(item.Email);
                    mainSheet.Cells["L" + index.ToString()].SetValue(item.DateReferred.ToString("dd/MM/yyyy"));
                    index++; // increase row index
                }
            }
            return index; // footer row
        }
    }
}
