/*
 * Builds a spreadsheet report for one DTO type from user-chosen conditions. ProvideReport parses
 * every condition and filter template result into one search object, drops incomplete MTD and YTD
 * periods, and validates what remains. It then sends the object as JSON through the report service
 * resolved in the constructor and deserializes the reply into DTOs. In test mode it uses the list
 * given to the constructor instead. FillData passes each DTO to PagingSheet, which a derived
 * provider must override to add and fill one sheet, and then deletes the leading template sheets.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Diagnostics;
using DevExpress.Spreadsheet;
using BriviRen.Framework;
using BriviRen.Transformer.Report.DTO;
using BriviRen.Common.Report;
using System.Linq.Expressions;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using Caliburn.Micro;
using BriviRen.Transformer.Report;
using BriviRen.Common.Report.Template;

namespace BriviRen.Report.Provider
{
    /// <summary>
    /// ReportDTOClass is both the type the JSON reply is deserialized into and the item type each
    /// derived PagingSheet receives.
    /// </summary>
    public class AbsProvider<ReportDTOClass> where ReportDTOClass : DRBaseDTO
    {
        #region Members
        protected string _PREFIX = string.Empty;
        protected string _SUBFIX = string.Empty;
        /// <summary>
        /// Set by derived constructors and returned by GetEndColLabel, so it names the last column
        /// a derived provider copies and formats.
        /// </summary>
        protected string _LAST_COLUNM_LABLE = string.Empty;
        /// <summary>
        /// Count of template sheets at the front of the workbook that FillData deletes once
        /// generated sheets exist.
        /// </summary>
        protected int _NUMBER_DEFAULT_SHEET = 1;

        /// <summary>
        /// These labels appear only in the message built by CheckConditionError.
        /// </summary>
        protected string MTD = "MTD";
        protected string YTD = "YTD";
        protected string ROLLING = "ROLLING";

        /// <summary>
        /// Column letters of the template sheets, read by the providers that write fixed columns.
        /// </summary>
        protected const string COLUNM_A = "A";
        protected const string COLUNM_B = "B";
        protected const string COLUNM_C = "C";
        protected const string COLUNM_D = "D";
        protected const string COLUNM_E = "E";
        protected const string COLUNM_F = "F";
        protected const string COLUNM_G = "G";
        protected const string COLUNM_H = "H";
        protected const string COLUNM_I = "I";
        protected const string COLUNM_J = "J";
        protected const string COLUNM_K = "K";
        protected const string COLUNM_L = "L";
        protected const string COLUNM_M = "M";
        protected const string COLUNM_N = "N";
        protected const string COLUNM_O = "O";
        protected const string COLUNM_P = "P";
        protected const string COLUNM_Q = "Q";
        protected const string COLUNM_R = "R";
        protected const string COLUNM_S = "S";
        #endregion

        #region constructor

        /// <summary>
        /// Both constructors run this, so every provider holds the report service before
        /// ProvideReport is called.
        /// </summary>
        public AbsProvider()
        {
            reportService = CALDAVIOUnityContainer.Current.GetInstance<BriviRen.Services.ReportServices.IReportService>();
        }

        public AbsProvider(List<ReportDTOClass> listDTOObject) : this()
        {
            // This list is read only when ProvideReport runs in test mode.
            objectReportDTOs = listDTOObject;
        }
        #endregion

        #region Virtual methods

        /// <summary>
        /// Returns an empty string when at least one period is complete, otherwise a message naming
        /// both periods. The code argument is passed through untouched here.
        /// </summary>
        public virtual string CheckConditionError(Transformer.Report.SCO.AbsSCO sco, ref string code)
        {
            bool isError = true;
            
            // MTD counts as complete with a positive year and at least one month, and YTD with a
            // positive year and a positive month. For example, an MTD with year 0 and no YTD falls
            // through, so isError stays true.
            if ((sco.mtd != null && sco.mtd.year > 0 && sco.mtd.Month != null && sco.mtd.Month.Any()) ||
                (sco.ytd != null && sco.ytd.Year > 0 && sco.ytd.Month > 0))
            {
                isError = false;
            }

            if (isError)
            {
                return string.Format("Either {0}, {1}", MTD, YTD);
            }

            return string.Empty;
        }

        /// <summary>
        /// Returns the workbook that was passed in, filled or not, or null when the conditions fail
        /// validation. When report or list is null, nothing runs and the workbook comes back
        /// untouched.
        /// </summary>
        public virtual IWorkbook ProvideReport(ReportDTO report, List<AbsConditionTemplate> list, WSProxy.WcfReportService.requestCommand command, string counterSender,
            out string code, out string error, bool isTest = false, IWorkbook workbook = null, List<AbsFilterTemplate> listFilter = null)
        {
            error = string.Empty;
            code = "MSG_INP_001";                  // Loi chua nhap du lieu
            IsTest = isTest;
            if (report != null && list != null)
            {
                List<ReportDTOClass> dtoList = null;
                if (!isTest)
                {
                    Logger.Write(string.Format("Provider invoking: {0} list count is: {1}", report.ReportName, list.Count), "Report");
                    // One search object gathers the results of all condition templates, then of
                    // all filter templates, before anything is sent.
                    var sco = new Transformer.Report.SCO.AbsSCO();
                    // The templates are read on the UI thread through Caliburn's
                    // Execute.OnUIThread.
                    Execute.OnUIThread(() =>
                    {
                        Array.ForEach(list.ToArray(), x =>
                        {
                            Transformer.Report.ReportUtils.ParseReportSCO(x.GetResult(), sco);
                        });
                    });
                    if(listFilter != null && listFilter.Count > 0)
                    {
                        Execute.OnUIThread(() =>
                        {
                            Array.ForEach(listFilter.ToArray(), x =>
                            {
                                Transformer.Report.ReportUtils.ParseReportSCO(x.GetResult(), sco);
                            });
                        });
                    }

                    // Clearing an incomplete period here means it is neither validated as present
                    // nor serialized into the request.
                    if (sco.mtd != null)
                    {
                        if((sco.mtd.Month == null || !sco.mtd.Month.Any() || sco.mtd.year <= 0))
                        sco.mtd = null;
                    }

                    if (sco.ytd != null)
                    {
                        if (sco.ytd.Month <= 0 || sco.ytd.Year <= 0)
                            sco.ytd = null;
                    }

                    error = CheckConditionError(sco, ref code);
                    if (!string.IsNullOrEmpty(error))
                    {
                        Logger.Write(string.Format("Condition Error"), "Report");
                        return null;
                    }
                    // The search object, trimmed of incomplete periods, becomes the payload
                    // submitted with the command.
                    string sendCmd = JsonConvert.SerializeObject(sco);
                    Framework.LogUtil.WriteLog(string.Format("Parse sco to json : {0}", sendCmd), Framework.LogCategory.General, System.Diagnostics.TraceEventType.Information);
                    string jsonResult = reportService.Submit(command, sendCmd);
                    Framework.LogUtil.WriteLog(string.Format("Server return json : {0}", jsonResult), Framework.LogCategory.General, System.Diagnostics.TraceEventType.Information);
                    // An empty reply leaves dtoList null, so no sheet is filled and the template
                    // workbook is returned as it was.
                    if (!string.IsNullOrEmpty(jsonResult))
                    {
                        dtoList = ParseJson(jsonResult);
                    }
                }
                else
                {
                    // Test mode skips template parsing, validation and the service call.
                    dtoList = objectReportDTOs;
                }

                // With no DTOs, FillData is not called, so the template sheets are not removed.
                if (dtoList != null && dtoList.Any())
                {
                    FillData(workbook, dtoList);
                }
            }
            return workbook;
        }

        public virtual string GetEndColLabel()
        {
            return _LAST_COLUNM_LABLE;
        }

        

        #endregion

        #region Methods        
        /// <summary>
        /// Dates in the server reply must use the "yyyyMMdd HH:mm:ss" pattern to deserialize.
        /// </summary>
        private List<ReportDTOClass> ParseJson(string json)
        {
            var timeConvert = new IsoDateTimeConverter
            {
                DateTimeFormat = "yyyyMMdd HH:mm:ss"
            };

            return JsonConvert.DeserializeObject<List<ReportDTOClass>>(json, timeConvert);
        }

        /// <summary>
        /// Returns true only when every PagingSheet call succeeds. The loop stops at the first
        /// false, and a run with no items returns false.
        /// </summary>
        public virtual bool FillData(IWorkbook workbook, List<ReportDTOClass> _objectDTOs)
        {
            LogUtil.WriteLog("Begin fill data", LogCategory.General, TraceEventType.Information);
            Stopwatch time = new Stopwatch();
            time.Start();
            bool result = false;
            for (int index = 0; index < _objectDTOs.Count; index++)
            {
                ReportDTOClass item = _objectDTOs[index];
                string sheetName = GetSheetName(item);
                if (PagingSheet(workbook, item, sheetName))
                {
                    result = true;
                }
                else
                {
                    result = false;
                    break;
                }
            }
            // Template sheets are removed only when more sheets exist than the template count. For
            // example, with one template and three added sheets, 4 > 1, so index 0 is removed
            // once. This happens even when paging stopped early.
            if (workbook.Worksheets.Count > _NUMBER_DEFAULT_SHEET)
            {
                for (int i = 0; i < _NUMBER_DEFAULT_SHEET; ++i)
                {
                    workbook.Worksheets.RemoveAt(0);
                }
            }
            time.Stop();
            LogUtil.WriteLog("End fill data :" + time.Elapsed.ToString(), LogCategory.General, TraceEventType.Information);
            Console.WriteLine("Elapsed={0}",time.Elapsed);
            return result;
        }

        /// <summary>
        /// A null name becomes empty, and a name longer than 30 characters keeps its first 30, so a
        /// 35-character name loses its last 5.
        /// </summary>
        public virtual string GetSheetName(ReportDTOClass item)
        {
            string sheetName = item.SheetName ?? string.Empty;
            if (sheetName.Length > 30)
            {
                sheetName = sheetName.Substring(0, 30);
            }
            return sheetName;
        }

        /// <summary>
        /// Each concrete provider must override this to add and fill the sheet for one DTO.
        /// Returning false stops FillData's loop.
        /// </summary>
        public virtual bool PagingSheet(IWorkbook workbook, ReportDTOClass reportDTO, string sheetName)
        {
            throw new NotImplementedException("AbsProvider.PagingSheet");
        }

        /// <summary>
        /// Drops the trailing "+" of a collected sum, or gives "0" when nothing was collected.
        /// </summary>
        protected static string TrimSum(StringBuilder sb)
        {
            // Removes the last character whatever it is. For example, "O7+O9+" becomes "O7+O9".
            return sb.Length == 0 ? "0" : sb.ToString(0, sb.Length - 1);
        }
        #endregion


        #region Local Members        
        List<ReportDTOClass> objectReportDTOs { get; set; }
        /// <summary>
        /// Shared scratch range that each fill step reassigns before it formats cells.
        /// </summary>
        protected Range range { get; set; }
        /// <summary>
        /// Set at the start of every ProvideReport call from its isTest argument.
        /// </summary>
        protected bool IsTest { get; set; }
        BriviRen.Services.ReportServices.IReportService reportService { get; set; }



        #endregion

    }
}
