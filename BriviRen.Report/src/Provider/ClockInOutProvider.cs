/*
 * Builds a monthly clock-in/out sheet from the first worksheet's template. It adds one start/end
 * column pair per day of the period, then a total column, then a row per staff member followed by
 * a row per pharmacy they worked at. PagingSheet resets the shared fields and calls
 * addHeaderByDate, which records each date's column in dicDateColumnIndex. Only then does it call
 * fillStaffWorking, which goes through fillPharmacyWorking to fillDateWorking. The fill methods
 * depend on that order, because the dictionary and the total column index are set only by the
 * header step.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriviRen.Transformer.Report.DTO;
using DevExpress.Spreadsheet;
using System.Drawing;
using BriviRen.Common.Report;
using BriviRen.Common.Report.Template;
using BriviRen.WSProxy.WcfReportService;
using BriviRen.Transformer.Report.SCO;

namespace BriviRen.Report.Provider
{
    public class ClockInOutProvider : AbsProvider<ClockInOutReportDTO>
    {
        //HEADER DYNAMIC DATE *******************
        private Dictionary<string, int> dicDateColumnIndex = new Dictionary<string, int>();
        /// <summary>
        /// This is the zero-based column of the next date pair. It starts at 6 (G) and moves two
        /// columns per day, so after the headers it points at the total column.
        /// </summary>
        private int beginColHeaderDate;
        private int rowHeaderDate;
        private int headerTotalIndex;
        /// <summary>
        /// This is an A1 row number, not zero-based: staff rows begin at sheet row 7.
        /// </summary>
        private int beginFillData;

        public override IWorkbook ProvideReport(ReportDTO report, List<AbsConditionTemplate> list, requestCommand command, string counterSender, out string code, out string error, bool isTest = false, IWorkbook workbook = null, List<AbsFilterTemplate> listFilter = null)
        {
            return base.ProvideReport(report, list, requestCommand.REQ_REPORT_CLOCK_IN_OUT, counterSender, out code, out error, isTest, workbook, listFilter);
        }

        public override string CheckConditionError(AbsSCO sco, ref string code)
        {
            return base.CheckConditionError(sco, ref code);
        }

        public override bool PagingSheet(IWorkbook workbook, ClockInOutReportDTO reportDTO, string sheetName)
        {
            string _FIRST_COLUNM_LABLE = "A";
            string _LAST_COLUNM_LABLE = "T";
            // The fields are reset on every call because addHeaderByDate advances
            // beginColHeaderDate and uses Dictionary.Add, which throws on a key left over from an
            // earlier sheet.
            dicDateColumnIndex = new Dictionary<string, int>();
            beginColHeaderDate = 6;
            rowHeaderDate = 4;
            headerTotalIndex = 6;
            beginFillData = 7;

            // This is the last row of the bordered table. It stays 5 when there are no staff rows.
            int index = 5;
            Worksheet mainSheet = workbook.Worksheets[0];
            Worksheet worksheet = null;
            worksheet = workbook.Worksheets.Add(sheetName);
            ReportUtils.CopyFrom(worksheet, mainSheet, _LAST_COLUNM_LABLE, -1);

            worksheet.Cells.BeginUpdate();
            worksheet.Cells["C3"].SetValue(reportDTO.month);

            List<StaffWorkingDTO> staffWorkingVOs = reportDTO.staffWorkingVOs;
            if (staffWorkingVOs != null && staffWorkingVOs.Any()) // Header động
            {
                addHeaderByDate(worksheet, reportDTO.FromDate, reportDTO.ToDate);
                index = fillStaffWorking(worksheet, reportDTO.staffWorkingVOs, beginFillData);
            }
            // The total column's heading becomes the right edge of the bordered, auto-fitted range
            // that starts at A6.
            _LAST_COLUNM_LABLE = worksheet.Columns[headerTotalIndex].Heading;
            Range rangeTable = worksheet[$"{_FIRST_COLUNM_LABLE}6:{_LAST_COLUNM_LABLE}{index}"];
            rangeTable.Formatting.Borders.SetAllBorders(Color.Black, BorderLineStyle.Thin);
            rangeTable.AutoFitColumns();
            worksheet.Cells.EndUpdate();
            return true;
        }

        private void addHeaderByDate(Worksheet mainSheet, DateTime fromDate, DateTime toDate)
        {
            // The loop compares dates only and includes toDate. For the 1st to the 3rd, the pairs
            // go to columns 6, 8 and 10 (G, I, K) and the total to 12 (M).
            for (DateTime date = fromDate; date.Date <= toDate.Date; date = date.AddDays(1))
            {
                mainSheet.Cells[rowHeaderDate,beginColHeaderDate].SetValue(ReportUtils.GetDateStringWithDayOfWeek(date));
                mainSheet.Cells[rowHeaderDate,beginColHeaderDate].SetValue(ReportUtils.GetDateStringWithDayOfWeek(date));
                mainSheet.Cells[rowHeaderDate + 1, beginColHeaderDate].SetValue("TG Bắt Đầu Ca");
                mainSheet.Cells[rowHeaderDate + 1, beginColHeaderDate + 1].SetValue("TG Kết Thúc Ca");

                // The key holds day and month only, the same form fillDateWorking builds from each
                // working date.
                dicDateColumnIndex.Add(date.ToString("dd/MM"), beginColHeaderDate);
                beginColHeaderDate += 2;
            }
            mainSheet.Cells[rowHeaderDate,beginColHeaderDate].SetValue("TC");
            mainSheet.Cells[rowHeaderDate + 1, beginColHeaderDate].SetValue("TC TG Làm Việc");
            headerTotalIndex = beginColHeaderDate;
        }

        /// <summary>
        /// Writes each staff member's order number, code, name and total on row index, then their
        /// pharmacies on the rows below. A staff member at row 7 with two pharmacies uses rows 7 to
        /// 9 and returns 10, where the next staff member starts.
        /// </summary>
        private int fillStaffWorking(Worksheet mainSheet, List<StaffWorkingDTO> staffWorkingVOs, int index)
        {
            int order = 1;
            foreach(StaffWorkingDTO staffWorking in staffWorkingVOs)
            {
                mainSheet.Cells["A" + index.ToString()].SetValue(order);
                mainSheet.Cells["B" + index.ToString()].SetValue(staffWorking.staffCode);
                mainSheet.Cells["C" + index.ToString()].SetValue(staffWorking.staffName);
                // The Cells[row, col] indexer is zero-based, so the zero-based row index-1
                // is the same sheet row as the staff's A to C cells.
                mainSheet.Cells[index - 1, headerTotalIndex].SetValue(staffWorking.totalWorkingTime);

                index = fillPharmacyWorking(mainSheet, staffWorking.pharmacyWorkingVOs, index + 1);
                order ++;
            }
            return index;
        }

        /// <summary>
        /// Writes one row per pharmacy, with its times on the same row, and returns the next free
        /// row.
        /// </summary>
        private int fillPharmacyWorking(Worksheet mainSheet, List<PharmacyWorkingDTO> pharmacyWorkingVOs, int index)
        {
            foreach(PharmacyWorkingDTO pharmacyWorking in pharmacyWorkingVOs)
            {
                mainSheet.Cells["D" + index.ToString()].SetValue(pharmacyWorking.pharmacyCode);
                mainSheet.Cells["E" + index.ToString()].SetValue(pharmacyWorking.pharmacyName);

                fillDateWorking(mainSheet, pharmacyWorking.dateWorkingVOs, index);
                index++;
            }
            return index;
        }

        private void fillDateWorking(Worksheet mainSheet, List<DateWorkingDTO> dateWorkingVOs, int index)
        {
            string dateStr = string.Empty;
            int beginColTime = 5;
            DateTime date;
            foreach(DateWorkingDTO dateWorkingDTO in dateWorkingVOs)
            {
                try{
                    // A date outside the header range finds no key and is skipped.
                    date = DateTime.ParseExact(dateWorkingDTO.workingDate, "yyyy-MM-dd", null);
                    dateStr = date.ToString("dd/MM");
                    if (dicDateColumnIndex.ContainsKey(dateStr)){ 
                        beginColTime = dicDateColumnIndex[dateStr];
                        // Several times for one day are joined with commas, so 08:00 and 13:00
                        // become "08:00,13:00".
                        mainSheet.Cells[index-1,beginColTime].SetValue(dateWorkingDTO.startTime.Aggregate((a,b) => a + "," + b));
                        mainSheet.Cells[index-1,beginColTime+1].SetValue(dateWorkingDTO.endTime.Aggregate((a,b) => a + "," + b));
                    }
                }catch (Exception)
                {
                    // A workingDate not in yyyy-MM-dd form, or an empty time list (Aggregate
                    // throws on an empty sequence), skips only that date. If only the end list is
                    // empty, the start cell has already been written.
                    continue;
                }

            }
        }
    }
}
