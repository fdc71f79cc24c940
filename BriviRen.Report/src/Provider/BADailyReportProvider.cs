/*
 * Builds the daily sales-by-staff workbook in either a retail or a pharmacy layout. ProvideReport
 * picks the layout from the report code and stores it in isRetail, which the header, content and
 * column-deletion steps all read, so ProvideReport has to run before them. PagingSheet gives each
 * counter DTO its own sheet: it copies the template in the first worksheet, fills header row 4,
 * writes one row per staff member from row 7 and closes the block with a subtotal row of formulas.
 * FillData then adds a TOTAL sheet that stacks every counter's block above a grand-total row, and
 * for pharmacy it deletes the retail-only columns on every sheet.
 */
using DevExpress.Spreadsheet;
using BriviRen.Common.Report;
using BriviRen.Common.Report.Template;
using BriviRen.Framework;
using BriviRen.ServicesInterface;
using BriviRen.Transformer.Report.DTO;
using BriviRen.Transformer.Report.SCO;
using BriviRen.WSProxy.WcfReportService;
using System;
using System.Diagnostics;
using System.Drawing;
using System.Linq;

namespace BriviRen.Report.Provider
{
    //BA
    public class BADailyReportProvider : AbsProvider<DRByBADTO>
    {
        /// <summary>
        /// Shared by every fill step. True writes the retail columns C, G and P to S and the retail
        /// labels; false writes pharmacy labels and makes FillData delete those columns afterwards.
        /// </summary>
        private bool isRetail = true;

        public BADailyReportProvider() : base()
        {
            // S is the last template column, so header copies, footer styling and borders run from
            // column A to S.
            _LAST_COLUNM_LABLE = COLUNM_S;
        }

        public BADailyReportProvider(System.Collections.Generic.List<DRByBADTO> list) : base(list)
        {
            _LAST_COLUNM_LABLE = COLUNM_S;
        }


        /// <summary>
        /// A report code equal to BA_DAILY_REPORT selects the retail layout; any other code is
        /// treated as the pharmacy report and passed on as BAP_DAILY_REPORT, so the command
        /// argument is not used. isRetail is set before the base call because the fill steps
        /// reached from it read the flag.
        /// </summary>
        public override IWorkbook ProvideReport(ReportDTO report, System.Collections.Generic.List<AbsConditionTemplate> list, requestCommand command, string counterSender, out string code, out string error, bool isTest = false, IWorkbook workbook = null, System.Collections.Generic.List<AbsFilterTemplate> listFilter = null)
        {
            if (requestCommand.BA_DAILY_REPORT.ToString().Equals(report.ReportCode))
            {
                isRetail = true;
                return base.ProvideReport(report, list, requestCommand.BA_DAILY_REPORT, counterSender, out code, out error, isTest, workbook, listFilter);
            }
            isRetail = false;
          return  base.ProvideReport(report, list, requestCommand.BAP_DAILY_REPORT, counterSender, out code, out error, isTest, workbook, listFilter);
        }


        /// <summary>
        /// Reports no condition error for any search criteria.
        /// </summary>
        public override string CheckConditionError(AbsSCO sco, ref string code)
        {
            return null;
        }

        /// <summary>
        /// Runs the base fill, then builds the TOTAL sheet, then trims columns for pharmacy. The
        /// elapsed time goes to both the log and the console.
        /// </summary>
        public override bool FillData(IWorkbook workbook, System.Collections.Generic.List<DRByBADTO> list)
        {
            Stopwatch stopWatch = new Stopwatch();
            stopWatch.Start();
            base.FillData(workbook, list);
            FillTotalData(workbook, list);
            // Each deletion shifts later columns one place left, so each letter names a column
            // after the earlier deletions. Deleting C removes Nickname, F then holds what was G
            // (NumServices), and N then holds what was P, so four deletions at N remove the
            // original P, Q, R and S. These are exactly the columns FillReportContent writes only
            // for retail.
            if (!isRetail && workbook.Worksheets.Any())
            {
                foreach (var sheet in workbook.Worksheets)
                {
                    sheet.Columns["c"].Delete();
                    sheet.Columns["f"].Delete();
                    sheet.Columns["n"].Delete();
                    sheet.Columns["n"].Delete();
                    sheet.Columns["n"].Delete();
                    sheet.Columns["n"].Delete();
                }
            }
            stopWatch.Stop();
            LogUtil.WriteLog("End fill data :" + stopWatch.Elapsed.ToString(), LogCategory.General, TraceEventType.Information);
            Console.WriteLine("Elapsed={0}", stopWatch.Elapsed);

            return true;
        }

        /// <summary>
        /// Does nothing for an empty list. Otherwise the first DTO supplies the header, with its
        /// Counter temporarily replaced by all counter names joined by semicolons, e.g. "C1;C2",
        /// and restored afterwards.
        /// </summary>
        private void FillTotalData(IWorkbook workbook, System.Collections.Generic.List<DRByBADTO> list)
        {
            if (list.Any())
            {
                var dto = list.First();

                /**
                 * create total sheet
                 */
                var oldCounterNamne = dto.Counter;
                dto.Counter = list.Select(x => x.Counter).Aggregate((x, y) => x + ";" + y);
                Worksheet totalSheet = FillHeader(workbook, dto, "TOTAL", false);
                // Clears everything the template copy placed from row 7 down, so the stacked
                // blocks start on an empty area.
                totalSheet.Range["A7:" + _LAST_COLUNM_LABLE + (totalSheet.GetDataRange().RowCount + 1)].Clear();
                dto.Counter = oldCounterNamne;
                int index = 7;
                /**
                 * fill all total
                 */
                System.Collections.Generic.List<int> listTraceColumn = new System.Collections.Generic.List<int>();
                // Each call writes one counter's rows and subtotal, records the subtotal row in
                // listTraceColumn and returns it; the increment starts the next counter on the
                // following row. With two counters of three and two staff, the subtotals fall on
                // rows 10 and 13 and the grand total on row 14.
                foreach (var item in list)
                {
                    index = FillReportContent(totalSheet, item, index, FillCounterTotal, listTraceColumn);
                    index++;
                }
                //fill grand total
                var rangeTotal = totalSheet[string.Format("A{0}:{1}{0}", index, COLUNM_C)];
                rangeTotal.SetValue("GRAND TOTAL/TỔNG CỘNG");
                rangeTotal.Merge();
                rangeTotal.Alignment.Horizontal = SpreadsheetHorizontalAlignment.Center;
               
                // Grand totals add only the recorded subtotal rows, because summing the whole
                // column would count staff rows twice; with subtotals on rows 10 and 13 a cell
                // gets a formula such as =D10+D13.
                for (int i = 4; i <= 7; i++)
                {
                    string colLable = ReportUtils.ConvertIndexToColunmName(i);
                    string total_refer_cell_index = string.Format("{0}{1}", colLable, index);

                    string total_refer_colunm = "=" + listTraceColumn.Select(x => colLable + x).Aggregate((x, y) => x + "+" + y);
                    totalSheet.Cells[total_refer_cell_index].Formula = total_refer_colunm;
                }
                totalSheet.Cells[string.Format("H{0}", index)].Formula = string.Format("=IFERROR(D{0}/F{0},)", index);
                totalSheet.Cells[string.Format("I{0}", index)].Formula = string.Format("=IFERROR(E{0}/F{0},)", index);

                //fill ONT_TIME and FOREIGN_GUEST sum
                for (int i = 10; i <= 19; i++)
                {
                    string colLable = ReportUtils.ConvertIndexToColunmName(i);
                    string total_refer_cell_index = string.Format("{0}{1}", colLable, index);

                    string total_refer_colunm = "=" + listTraceColumn.Select(x => colLable + x).Aggregate((x, y) => x + "+" + y);
                    totalSheet.Cells[total_refer_cell_index].Formula = total_refer_colunm;
                }
                DecorateFooter(index, totalSheet);
            }

        }

        /// <summary>
        /// Label for a counter's subtotal row on the TOTAL sheet, with the counter name both before
        /// and after the text.
        /// </summary>
        private string FillCounterTotal(DRByBADTO dto)
        {
            return string.Format("{0} GRAND TOTAL/TỔNG CỘNG {0}", dto.Counter);
        }

        /// <summary>
        /// Uses the first worksheet as the template, reusing a sheet that already has the requested
        /// name or else adding one. It copies the template across to column S before writing the
        /// row 4 header cells.
        /// </summary>
        private Worksheet FillHeader(IWorkbook workbook, DRByBADTO dto, string sheetName, bool appendDate = true)
        {
            Worksheet templateSheet = workbook.Worksheets[0];
            Worksheet mainSheet = null;

            if (workbook.Worksheets.Contains(sheetName))
                mainSheet = workbook.Worksheets[sheetName];
            else
                mainSheet = workbook.Worksheets.Add(sheetName);
            mainSheet.Cells.BeginUpdate();
            ReportUtils.CopyFrom(mainSheet, templateSheet, _LAST_COLUNM_LABLE);


            // A4 and C4 already hold template labels, and the from and to dates are appended as
            // dd/MM/yyyy. The TOTAL sheet passes false and keeps the bare labels.
            if (appendDate)
            {
                mainSheet.Cells["A4"].SetValue(mainSheet.Cells["A4"].Value.ToString() + " " + dto.FromDate.ToString("dd/MM/yyyy"));
            }

            if (appendDate)
            {
                mainSheet.Cells["C4"].SetValue(mainSheet.Cells["C4"].Value.ToString() + " " + dto.ToDate.ToString("dd/MM/yyyy"));                
                // Pharmacy copies the finished to-date text into B4, so the text stays visible
                // after FillData deletes column C.
                if (!isRetail)
                {
                    mainSheet.Cells["B4"].SetValue(mainSheet.Cells["C4"].Value.ToString());
                }
            }
            var COUNTER = "COUNTER/CỬA HÀNG: ";
            if (!isRetail)
                COUNTER = "PHARMACY/NHÀ THUỐC: ";
            // On the TOTAL sheet this shows the semicolon-joined counter list.
            mainSheet.Cells["E4"].SetValue(COUNTER + dto.Counter);
            mainSheet.Cells.EndUpdate();
            return mainSheet;
           
        }

        /// <summary>
        /// Fill report content into mainsheet
        /// </summary>
        private int FillReportContent(Worksheet mainSheet, DRByBADTO dto, int index = 7, Func<DRByBADTO, string> fillTotalCallback = null, System.Collections.Generic.List<int> listTraceColumn = null)
        {
            // Writes one row per item starting at index and returns the row number of the subtotal
            // row that follows them. If the caller passes listTraceColumn, that row is added to it
            // for the grand total; fillTotalCallback, if given, supplies the subtotal label.
            int firstIndex = index;
            var list = dto.ReportList;
            mainSheet.Cells.BeginUpdate();
            foreach (var item in list)
            {
                mainSheet.Cells[COLUNM_A + index.ToString()].SetValue(item.staffCode);
                mainSheet.Cells[COLUNM_B + index.ToString()].SetValue(item.Fullname);
                mainSheet.Cells[COLUNM_D + index.ToString()].SetValue(item.Amount);
                mainSheet.Cells[COLUNM_E + index.ToString()].SetValue(item.Units);
                mainSheet.Cells[COLUNM_F + index.ToString()].SetValue(item.NumTransaction);
                mainSheet.Cells[COLUNM_H + index.ToString()].SetValue(item.Apt);
                mainSheet.Cells[COLUNM_I + index.ToString()].SetValue(item.Upt);
                mainSheet.Cells[COLUNM_I + index.ToString()].NumberFormat = "#,##0.00;-#,##0.00;-";
                mainSheet.Cells[COLUNM_J + index.ToString()].SetValue(item.NumOldCust);
                mainSheet.Cells[COLUNM_K + index.ToString()].SetValue(item.OldCustTransaction);
                mainSheet.Cells[COLUNM_L + index.ToString()].SetValue(item.NumNewCust);
                mainSheet.Cells[COLUNM_M + index.ToString()].SetValue(item.NewCustTransaction);
                mainSheet.Cells[COLUNM_N + index.ToString()].SetValue(item.OnetimeCustAmount);
                mainSheet.Cells[COLUNM_O + index.ToString()].SetValue(item.OnetimeCustTransaction);
                // Nickname, service count and the foreigner and wholesale columns are written only
                // for retail, matching the columns FillData deletes for pharmacy.
                if (isRetail)
                {
                    mainSheet.Cells[COLUNM_C + index.ToString()].SetValue(item.Nickname);

                    mainSheet.Cells[COLUNM_G + index.ToString()].SetValue(item.NumServices);
                    mainSheet.Cells[COLUNM_P + index.ToString()].SetValue(item.ForeignerCustAmount);
                    mainSheet.Cells[COLUNM_Q + index.ToString()].SetValue(item.ForeignerCustTransaction);                    
                    mainSheet.Cells[COLUNM_R + index.ToString()].SetValue(item.WhoseSaleCustAmount);
                    mainSheet.Cells[COLUNM_S + index.ToString()].SetValue(item.WhoseSaleCustTransaction);
                }
                index++;
            }
            //remove all trash data in total line
            mainSheet.Range[string.Format("A{0}:{1}{0}", index, COLUNM_S)].Clear();

            // The label is merged across A to C, or across A to B for pharmacy because column C is
            // removed later.
            range = mainSheet.Range[string.Format("A{0}:{1}{0}", index, COLUNM_C)];
            if (!isRetail)
            {
                range = mainSheet.Range[string.Format("A{0}:B{0}", index, COLUNM_C)];
            }
            //trace and save index of total line to fillback
            if (listTraceColumn == null)
            {
                listTraceColumn = new System.Collections.Generic.List<int>();
            }
            listTraceColumn.Add(index);

            if (fillTotalCallback != null)
            {
                
                range.SetValue(fillTotalCallback(dto));
                
            }
            else
                range.SetValue("GRAND TOTAL/TỔNG CỘNG");
            range.Merge();
            range.Alignment.Horizontal = SpreadsheetHorizontalAlignment.Center;

            //fill other field
            for (int i = 4; i <= 7; i++)
            {
                // With three items starting at row 7, the subtotal sits on row 10 and each summed
                // column gets =Sum(X7:X9).
                string colLable = ReportUtils.ConvertIndexToColunmName(i);
                string total_refer_cell_index = string.Format("{0}{1}", colLable, index);

                // A counter with no rows gets zero, because index - 1 would be smaller than
                // firstIndex and the range would cover this total row.
                string total_refer_colunm = index > firstIndex ? string.Format("=Sum({0}{2}:{0}{1})", colLable, (index - 1), firstIndex) : "=0";
                mainSheet.Cells[total_refer_cell_index].Formula = total_refer_colunm;
            }
            mainSheet.Cells[string.Format("H{0}", index)].Formula = string.Format("=IFERROR(D{0}/F{0},)", index);
            mainSheet.Cells[string.Format("I{0}", index)].Formula = string.Format("=IFERROR(E{0}/F{0},)", index);

            //fill ONT_TIME and FOREIGN_GUEST sum
            for (int i = 10; i <= 19; i++)
            {
                string colLable = ReportUtils.ConvertIndexToColunmName(i);
                string total_refer_cell_index = string.Format("{0}{1}", colLable, index);

                string total_refer_colunm = index > firstIndex ? string.Format("=Sum({0}{2}:{0}{1})", colLable, index - 1, firstIndex) : "=0";
                mainSheet.Cells[total_refer_cell_index].Formula = total_refer_colunm;
            }

            //BORDER ALL
            DecorateFooter(index, mainSheet);
            mainSheet.Cells.EndUpdate();
            return index;
        }

        private void DecorateFooter(int index, Worksheet mainSheet)
        {
            //last row decorate
            range = mainSheet.Range[string.Format("A{0}:{1}{0}", index, _LAST_COLUNM_LABLE)];
            range.Font.Size = 14;
            range.Font.Bold = true;

            //set currency INT format
            ReportUtils.FormatRange(mainSheet, string.Format("D7:D{0},H7:H{0},J7:J{0},L7:L{0},N7:N{0},P7:P{0},R7:R{0}", index).Split(','), "#,##0 \"VND\"");

            //set number INT format
            ReportUtils.FormatRange(mainSheet, string.Format("E7:E{0},F7:F{0},G7:G{0},K7:K{0},M7:M{0},O7:O{0},Q7:Q{0},S7:S{0}", index).Split(','), "#,##0;-#,##0;-");

            //set number FRACTION format
            ReportUtils.FormatRange(mainSheet, new string[] { string.Format("I7:I{0}", index) }, "#,##0.00;-#,##0.00;-");

            //border cultime
            range = mainSheet.Range[string.Format("A7:{1}{0}", index, _LAST_COLUNM_LABLE)];
            range.Borders.SetAllBorders(Color.Black, BorderLineStyle.Thin);
            range.AutoFitColumns();
        }

        /// <summary>
        /// Builds one counter's sheet under sheetName with header dates and a subtotal labelled
        /// GRAND TOTAL/TỔNG CỘNG; always returns true.
        /// </summary>
        public override bool PagingSheet(IWorkbook workbook, DRByBADTO reportDTO, string sheetName)
        {
            var mainSheet = FillHeader(workbook, reportDTO, sheetName);
            mainSheet.Cells.BeginUpdate();
            FillReportContent(mainSheet, reportDTO);
            mainSheet.Cells.EndUpdate();
            return true;
        }
    }
}
