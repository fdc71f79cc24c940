/*
 * Lays out one key's daily report rows into a workbook, one sheet per counter. For each counter,
 * Paging writes daily (FlagMTD 0), month-to-date (1) and BA other (2) rows in that order through
 * FillCounterData, which opens the sheet and advances a shared row cursor. It then has the shared
 * DailySaleReportProviderExtension add end total, BA target and layout sections. A total sheet is
 * built last from the details gathered in SheetInformation.
 */
using DevExpress.Spreadsheet;
using BriviRen.Common.Report;
using BriviRen.Transformer.Report.DTO;
using System;
using System.Collections.Generic;
using System.Linq;
using static BriviRen.Common.Report.ReportUtils;
using static System.Linq.Enumerable;
using BriviRen.Report.Provider;
namespace ReportRender.Provider
{
    public class WorksheetWorker
    {
        /// <summary>
        /// Rows for one key; the key is passed to GetMonth to build each sheet name prefix.
        /// </summary>
        public IGrouping<int, DailyReportDTO> iGrouping { get; set; }
        /// <summary>
        /// Reset to 5 per counter and replaced by each PagingSheet return; the closing steps use it
        /// as the last column.
        /// </summary>
        public int LastColunm { get; set; }
        public string _PREFIX { get; set; }
        public string _SUBFIX { get; set; }
        public IWorkbook workbook { get; set; }
        
        List<Worksheet> list;
        public WorksheetWorker(IGrouping<int, DailyReportDTO> iGrouping)
        {
            list = new List<Worksheet>();
            this.iGrouping = iGrouping;

        }

        /// <summary>
        /// obj is cast with as, so anything other than an IWorkbook leaves workbook null.
        /// </summary>
        public void Paging(object obj)
        {
            workbook = obj as IWorkbook;
            IGrouping<int, DailyReportDTO> Segment_Group = iGrouping;
            SheetInformation supportData = new SheetInformation();
            var extension = new BriviRen.Report.Provider.DailySaleReportProviderExtension();
            bool GenerateHeader = true;
            int StartRow = 5;
            // Each counter group becomes one sheet.
            ParallelQuery<IGrouping<string, DailyReportDTO>> Counter_Group = Segment_Group.AsParallel().AsOrdered().GroupBy(x => x.Counter);
            for (int i = 0; i < Counter_Group.Count(); i++)
            {
                // Reset so the previous counter's column lists do not carry into this sheet.
                extension.startBAColNumber = new List<int>();
                extension.startAxisColNumber = new List<int>();
                GenerateHeader = true;
                string sheetName = string.Empty;
                StartRow = 5;
                //Fill data counter này
                LastColunm = 5;
                var result = Counter_Group.ElementAt(i).Where(x => x.FlagMTD == 0).OrderBy(x => x.Day);
                if (result.Count() > 0)
                {
                    StartRow = FillCounterData(GenerateHeader, result, Segment_Group, extension, StartRow, out sheetName, supportData);

                    // Only the first non-empty set gets a header; e.g. 3 daily rows put the header
                    // on row 5 and data on rows 6 to 8, and MTD rows then start at 9 with no
                    // header.
                    GenerateHeader = false;
                }

                // Fill data MTD 
                var result_MTD = Counter_Group.ElementAt(i).Where(x => x.FlagMTD == 1).OrderBy(x => x.Day);
                if (result_MTD.Count() > 0)
                {
                    StartRow = FillCounterData(GenerateHeader, result_MTD, Segment_Group, extension, StartRow, out sheetName, supportData);
                    GenerateHeader = false;
                }

                // Fill data BA Other 
                result = Counter_Group.ElementAt(i).Where(x => x.FlagMTD == 2).OrderBy(x => x.Day);
                if (result.Count() > 0)
                {
                    StartRow = FillCounterData(GenerateHeader, result, Segment_Group, extension, StartRow, out sheetName, supportData);
                }

                // sheetName comes from the last FillCounterData call; its final row is kept in
                // supportData for PagingTotalSheet.
                supportData.SheetNameDetailColection[sheetName].lastRow = StartRow;

                var worksheet = workbook.Worksheets[sheetName];

                // chèn end total
                var targetRow = result_MTD.FirstOrDefault() ?? Counter_Group.ElementAt(i).First();
                extension.PagingEndTotal(null, worksheet, StartRow, supportData, LastColunm, false, targetRow.CounterSaleTarget);
               
                // Taken before PagingBATarget moves StartRow, for PagingPercentAxis.
                int startRowPaging = StartRow + 1;
                // thêm đội BA target

                StartRow = extension.PagingBATarget(worksheet, targetRow.BAInformation, StartRow);

                extension.DecorateSheet(null, worksheet, StartRow, LastColunm, false);

                extension.PagingWitdhSheet(null, worksheet,  StartRow, LastColunm);
                extension.PagingRemainTarget(worksheet, StartRow);
                extension.PagingPercentAxis(worksheet, startRowPaging);
            }
            
            extension.PagingTotalSheet(null, workbook, Segment_Group, supportData);

        }
        /// <summary>
        /// Writes one ordered set of rows from StartRow and returns the next free row. The sheet,
        /// named month prefix, hyphen, CounterAbb, is reused if present so later sets append to it,
        /// and otherwise is added last. GenerateHeader is a copy, so the caller clears its own
        /// flag.
        /// </summary>
        private int FillCounterData(bool GenerateHeader, IOrderedEnumerable<DailyReportDTO> result, IGrouping<int, DailyReportDTO> list, BriviRen.Report.Provider. DailySaleReportProviderExtension extension, int StartRow, out string sheetName, SheetInformation supportData)
        {

            Worksheet worksheet = null;
            string Sheetname = string.Empty;
            for (int j = 0; j < result.Count(); j++)
            {
                // get data
                var data = result.ElementAt(j);
                if (worksheet == null)
                {

                    _SUBFIX = data.CounterAbb;
                    _PREFIX = GetMonth(list.Key);

                    Sheetname = _PREFIX + "-" + _SUBFIX;
                    if (workbook.Worksheets.Contains(Sheetname))
                    {
                        worksheet = workbook.Worksheets[Sheetname];
                    }
                    else
                    {
                        worksheet = workbook.Worksheets.Insert(workbook.Worksheets.Count, Sheetname);
                    }

                }
                if (GenerateHeader)
                {
                    LastColunm = extension.PagingSheet(null, data, worksheet, StartRow, true, supportData);
                    StartRow++;
                    GenerateHeader = false;
                }

                LastColunm = extension.PagingSheet(null, data, worksheet, StartRow, false, supportData);
                StartRow++;
            }
            sheetName = Sheetname;
            return StartRow;
        }


        /// <summary>
        /// Returns the workbook stored by Paging, null before that.
        /// </summary>
        public IWorkbook GetWorkbook()
        {
            return workbook;
        }
    }
}
