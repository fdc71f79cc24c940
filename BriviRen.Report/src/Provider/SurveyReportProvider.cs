/*
 * Builds one survey sheet per input element, then a Total sheet whose counts are SUM formulas over
 * the same cells of those sheets, then a Notes sheet that lists the answer notes. Every sheet is
 * copied from the workbook's first sheet as a template. The fillMode field steers the shared fill
 * methods: the normal pass records sheet names and collects notes into dictNote, and the total and
 * notes passes read them back, so the passes must run in that order. Each fill method returns the
 * next free row.
 */
using DevExpress.Spreadsheet;
using BriviRen.Common.Report;
using BriviRen.Common.Report.Template;
using BriviRen.Transformer.Report.DTO;
using BriviRen.WSProxy.WcfReportService;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace BriviRen.Report.Provider
{
    public class SurveyReportProvider : AbsProvider<SurveyReportDTO>
    {
        /// <summary>
        /// SAMPLING_SURVEY_DYNAMIC_CONDITION replaces whatever command the caller passes.
        /// </summary>
        public override IWorkbook ProvideReport(ReportDTO report, List<AbsConditionTemplate> list, requestCommand command, string counterSender, out string code, out string error, bool isTest = false, IWorkbook workbook = null, List<AbsFilterTemplate> listFilter = null)
        {
            return base.ProvideReport(report, list, requestCommand.SAMPLING_SURVEY_DYNAMIC_CONDITION, counterSender, out code, out error, isTest, workbook, listFilter);
        }
        /// <summary>
        /// list needs at least one element, because its first entry supplies the date range and the
        /// row layout of the Total sheet. The Total formulas expect every per-element sheet to have
        /// that same layout.
        /// </summary>
        public override bool FillData(IWorkbook workbook, List<SurveyReportDTO> list)
        {
            bool result = false;
            template = workbook.Worksheets[0];
            fromToDate = String.Format(FROM_TO_DATE, list[0].FromDate.ToString("dd/MM/yyyy"), list[0].ToDate.ToString("dd/MM/yyyy"));
            fillMode = NORMAL;
            for (int i = 0; i < list.Count; i++)
            {
                var element = list[i];
                string sheetName = GetSheetName(element);
                if (PagingSheet(workbook, element, sheetName))
                {
                    result = true;
                }
                else
                {
                    result = false;
                    break;
                }
            }

            fillMode = TOTAL;
            PagingSheet(workbook, list[0], "Total");
            fillMode = NOTE;
            pagingSheetNote(workbook, "Notes");

            // Removes the first _NUMBER_DEFAULT_SHEET sheets by index 0, and only when the
            // workbook holds more sheets than that.
            if (workbook.Worksheets.Count > _NUMBER_DEFAULT_SHEET)
            {
                for (int i = 0; i < _NUMBER_DEFAULT_SHEET; i++)
                {
                    workbook.Worksheets.RemoveAt(0);
                }
            }
            return result;
        }
        public override bool PagingSheet(IWorkbook workbook, SurveyReportDTO reportDTO, string sheetName)
        {
            // Only normal-mode sheets are recorded, so the Total sheet never sums itself.
            if (fillMode == NORMAL)
                sheetNameLst.Add(sheetName);
            string fromCol = "B", toCol = "G";
            // Row 5 is the header row, so with no surveys only B5:G5 gets borders. Otherwise
            // lastRow becomes the next free row; for example, data on rows 6 to 9 returns 10, and
            // the border range is B5:G10.
            int lastRow = 5;
            Worksheet mainSheet = null;
            mainSheet = workbook.Worksheets.Add(sheetName);
            ReportUtils.CopyFrom(mainSheet, template, toCol, -1);
            mainSheet.Cells["B3"].SetValue(fromToDate);
            if (reportDTO.surveys != null && reportDTO.surveys.Any())
            {
                mainSheet.Cells.BeginUpdate();
                lastRow = fillSurveyDetail(mainSheet, reportDTO.surveys, beginFillData);
                mainSheet.Cells.EndUpdate();
            }

            range = mainSheet[String.Format("{0}5:{1}{2}", fromCol, toCol, lastRow)];
            range.Borders.SetAllBorders(System.Drawing.Color.Black, BorderLineStyle.Thin);
            range.AutoFitColumns();
            return true;
        }
        private bool pagingSheetNote(IWorkbook workbook, string sheetName)
        {
            string fromCol = "B", toCol = "D";
            int lastRow = 5;
            Worksheet mainSheet = null;
            mainSheet = workbook.Worksheets.Add(sheetName);
            ReportUtils.CopyFrom(mainSheet, template, toCol, -1);
            mainSheet.Cells["B2"].SetValue(mainSheet.Cells["B2"].Value.ToString() + " - GHI CHÚ");
            mainSheet.Cells["B3"].SetValue(fromToDate);
            if (dictNote.Any())
            {
                lastRow = fillSheetNote(mainSheet, beginFillData);
            }
            // Columns are deleted right to left, G then F then E, so each letter still names the
            // intended column after the previous deletion shifts cells left.
            mainSheet.Columns["G"].Delete();
            mainSheet.Columns["F"].Delete();
            mainSheet.Columns["E"].Delete();
            mainSheet.Cells["C5"].SetValue("Nội Dung Câu Hỏi");
            mainSheet.Cells["D5"].SetValue("Nội Dung Ghi Chú");
            range = mainSheet[String.Format("{0}5:{1}{2}", fromCol, toCol, lastRow)];
            range.Borders.SetAllBorders(System.Drawing.Color.Black, BorderLineStyle.Thin);
            range.AutoFitColumns();
            return true;
        }
        private int fillSurveyDetail(Worksheet mainSheet, List<SurveyDetailDTO> surveyVOList, int index)
        {
            // Each survey starts on the current row with its name in B and its response count in
            // C. In total mode, C instead sums that cell across all recorded sheets. A survey
            // without questions still takes one row.
            foreach (var surveyItem in surveyVOList)
            {
                mainSheet.Cells["B" + index.ToString()].SetValue(surveyItem.surveyName);
                if (fillMode == TOTAL)
                {
                    mainSheet.Cells["C" + index.ToString()].Formula = buildSumBySheet("C", index);
                }
                else
                    mainSheet.Cells["C" + index.ToString()].SetValue(surveyItem.reponseCnt);
                if (surveyItem.questions != null && surveyItem.questions.Any())
                {
                    index = fillSurveyQuestion(mainSheet, surveyItem.questions, index, surveyItem.surveyName);
                }
                else
                    index++;
            }
            return index;
        }
        private int fillSurveyQuestion(Worksheet mainSheet, List<SurveyQuestionDTO> surveyQuessionList, int index, string surveyName)
        {
            // parentIndex keeps the survey's row, whose C cell is the denominator of every answer
            // percentage under that survey.
            int parentIndex = index;
            foreach (var surveyQuestion in surveyQuessionList)
            {
                // The question text sits on the row of its first answer, and a question without
                // answers takes one row by itself.
                mainSheet.Cells["D" + index.ToString()].SetValue(surveyQuestion.description);
                if (surveyQuestion.responses != null && surveyQuestion.responses.Any())
                {
                    index = fillSurveyAnswer(mainSheet, surveyQuestion.responses, index, parentIndex, surveyName, surveyQuestion.description);
                }
                else
                    index++;
            }
            return index;
        }
        private int fillSurveyAnswer(Worksheet mainSheet, List<SurveyAnswerDTO> answerList, int index, int parentIndex, string surveyName, string questionDes)
        {
            foreach (var answer in answerList)
            {
                // Notes are gathered only in normal mode, keyed by survey name and then question
                // text, so identical texts merge their notes across sheets. The first list stored
                // is answer.notes itself, and later notes are appended to it.
                if (fillMode == NORMAL && answer.notes != null && answer.notes.Any())
                {
                    if (dictNote.ContainsKey(surveyName))
                    {
                        if (dictNote[surveyName].ContainsKey(questionDes))
                        {
                            dictNote[surveyName][questionDes].AddRange(answer.notes);
                        }
                        else
                            dictNote[surveyName].Add(questionDes, answer.notes);
                    }
                    else
                    {
                        Dictionary<string, List<string>> dict = new Dictionary<string, List<string>>();
                        dict.Add(questionDes, answer.notes);
                        dictNote.Add(surveyName, dict);
                    }
                }
                mainSheet.Cells["E" + index.ToString()].SetValue(answer.description);
                if (fillMode == TOTAL)
                    mainSheet.Cells["F" + index.ToString()].Formula = buildSumBySheet("F", index);
                else
                    mainSheet.Cells["F" + index.ToString()].SetValue(answer.responseCnt);
                // G divides the answer count in F by the survey count in C on parentIndex, and
                // shows 0 if that fails; for example F7=30 and C6=120 give 25.00%.
                mainSheet.Cells["G" + index.ToString()].Formula = String.Format(PERCENT_FORMULA, index, parentIndex);
                mainSheet.Cells["G" + index.ToString()].NumberFormat = ("0.00%");
                index++;
            }
            return index;
        }
        /// <summary>
        /// Each survey name sits on the row of its first question. Each question takes its own row
        /// in C, and its notes follow one per row in D below it.
        /// </summary>
        private int fillSheetNote(Worksheet mainSheet, int index)
        {
            foreach (var surveyKey in dictNote.Keys.ToArray())
            {
                mainSheet.Cells["B" + index.ToString()].SetValue(surveyKey);
                foreach (var questionKey in dictNote[surveyKey].Keys.ToArray())
                {
                    mainSheet.Cells["C" + index.ToString()].SetValue(questionKey);
                    index++;
                    foreach (var note in dictNote[surveyKey][questionKey])
                    {
                        mainSheet.Cells["D" + index.ToString()].SetValue(note);
                        index++;
                    }
                }
            }
            return index;
        }
        /// <summary>
        /// For sheets A and B, column F and row 7, the loop builds 'A'!F7,'B'!F7, and removing the
        /// trailing comma gives =Sum('A'!F7,'B'!F7).
        /// </summary>
        private string buildSumBySheet(string col, int index)
        {
            StringBuilder sb = new StringBuilder(string.Empty);
            foreach (var sheetName in sheetNameLst)
            {
                sb.Append(string.Format(SHEET_COL, sheetName, col, index));
                sb.Append(",");
            }
            sb.Replace(",", string.Empty, sb.Length - ",".Length, ",".Length);
            return String.Format(FORMULA_SUM, sb.ToString());
        }
        /// <summary>
        /// Row 6 is the first data row under the header row 5 that the border ranges start from.
        /// </summary>
        int beginFillData = 6;
        string SHEET_COL = "'{0}'!{1}{2}";
        string FORMULA_SUM = "=Sum({0})";
        string FROM_TO_DATE = "Từ {0} Đến {1}";
        int TOTAL = 1, NOTE = 2;
        string PERCENT_FORMULA = "=IFERROR(F{0}/C{1},0)";
        int NORMAL;
        int fillMode;
        /// <summary>
        /// Neither sheetNameLst nor dictNote is cleared in this class, so entries build up for the
        /// life of the instance.
        /// </summary>
        private List<string> sheetNameLst = new List<string>();
        private Dictionary<string, Dictionary<string, List<string>>> dictNote = new Dictionary<string, Dictionary<string, List<string>>>();
        Worksheet template;
        private string fromToDate = string.Empty;
    }
}
