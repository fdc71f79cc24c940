/*
 * Fills a daily sales workbook by grouping DailyReportDTO items by Month and letting one
 * WorksheetWorker page each group into the workbook, one after another. ProvideReport routes
 * through the base class with the daily-sale command, and CheckConditionError rejects a filter
 * without an MTD year and months.
 */
using DevExpress.Spreadsheet;
using BriviRen.Transformer.Report.DTO;
using ReportRender.Provider;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using BriviRen.Common.Report.Template;
using BriviRen.WSProxy.WcfReportService;
using BriviRen.Transformer.Report.SCO;

namespace BriviRen.Report.Provider
{
    public class DailySaleReportProvider_bk : AbsProvider<DailyReportDTO>
    {
        private List<System.Threading.Thread> threadHandle = new List<System.Threading.Thread>();
        private List<WorksheetWorker> listWorker = new List<WorksheetWorker>();

        public DailySaleReportProvider_bk() : base()
        {
            // Both constructors set the inherited last-column label to "D".
            _LAST_COLUNM_LABLE = "D";
        }

        public DailySaleReportProvider_bk(List<DailyReportDTO> list) : base(list)
        {
            _LAST_COLUNM_LABLE = "D";
        }

        public override string CheckConditionError(AbsSCO sco, ref string code)
        {
            string _Error = string.Empty;

            if (sco.mtd == null || sco.mtd.year == 0 || sco.mtd.Month == null || sco.mtd.Month.Count() == 0)
            {
                _Error = "MTD";
            }

            return _Error;
        }

        public int LastColunm { get; set; }


        public override IWorkbook ProvideReport(ReportDTO report, List<AbsConditionTemplate> list, requestCommand command, string counterSender, out string code, out string error, bool isTest= false, 
            IWorkbook workbook = null, List<AbsFilterTemplate> listFilter = null)
        { 
            // The command argument is replaced with REPORT_DAILYSALE, and listFilter is not
            // forwarded: null goes to the base instead.
            return base.ProvideReport(report, list, requestCommand.REPORT_DAILYSALE, counterSender, out code, out error, isTest, workbook, null);
        }

        /// <summary>
        /// Tạo dữ liệu và lưu vào file đã copy
        /// </summary>
        /// <param name="workbook"></param>
        /// <param name="_objectDTOs"></param>
        /// <returns></returns>
        public override bool FillData(IWorkbook workbook, List<DailyReportDTO> _objectDTOs)
        {
            // Each distinct Month yields one worker. Workers are appended to the listWorker field,
            // and Paging then runs over every worker that field holds, in order.
            var groupByData = _objectDTOs.GroupBy(x => x.Month);
            bool result = true;


            for (int i = 0; i < groupByData.Count(); i++)
            {
                var item = new WorksheetWorker(groupByData.ElementAt(i));
                listWorker.Add(item);
            }

            for (int i = 0; i < listWorker.Count; i++)
            {
                listWorker[i].Paging(workbook);
            }

            // The first worksheet is removed only when at least one other sheet exists, so this
            // step never leaves the workbook without sheets.
            if (workbook.Worksheets.Count > 1)
            {
                workbook.Worksheets.RemoveAt(0);
            }

            return result;
        }
    }
}
