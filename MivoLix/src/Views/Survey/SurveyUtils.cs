/*
 * Writes one export sheet onto a worksheet. Row 3 gets fixed customer headers in A to J, and from
 * column K onward each survey response gets its own column: the response text sits in row 3, each
 * question is merged over its responses in row 2, and each survey is merged over its questions in
 * row 1. From row 4 there is one row per customer call, with an answer placed under the column of
 * each response given. The header pass stores each response's column in responseVO.ColumnIndex and
 * the data pass finds it again through GetColumnIndexFromResponseID, so the header pass must run
 * first on the same objects.
 */
using DevExpress.Spreadsheet;
using BriviRen.Framework;
using BriviRen.WSProxy.WcfSurveyService;
using MivoLix.Utilities;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using System;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows;

namespace MivoLix.Views.Survey
{
    static class SurveyUtils
    {
        /// <summary>
        /// Mutates the passed sheet object: the survey array is replaced by a sorted copy and each
        /// response gets its ColumnIndex. Any exception is logged and ends the sheet at the point
        /// it stopped.
        /// </summary>
        public static void ExportDataToSheet(customerCallingExportSheetVO pCallingExportSheetVO, Worksheet worksheet)
        {
            
            try
            {
                // Zero-based index of the next free column; 10 is column K, the first after the
                // fixed headers, and it keeps growing across every survey on the sheet.
                Int32 maxColumn = 10; // A-J
                ExcelUtilities.FormatAllBorderForCells(ref worksheet, "A3:J3", Color.Black);

                worksheet.Cells["A3"].Value = "Mã Khách Hàng";
                worksheet.Cells["B3"].Value = "Tên Khách Hàng";
                worksheet.Cells["C3"].Value = "Cấp Độ KH Thân Thiết";
                worksheet.Cells["D3"].Value = "Số ĐT";
                worksheet.Cells["E3"].Value = "Email";
                worksheet.Cells["F3"].Value = "Địa Chỉ";
                worksheet.Cells["G3"].Value = "Ngày Mua (Lần Đầu)";
                worksheet.Cells["H3"].Value = "Quy Trình";

                worksheet.Cells["I3"].Value = "Sản Phẩm Đã Mua";
                worksheet.Cells["I3"].Alignment.Horizontal = SpreadsheetHorizontalAlignment.Center;
                worksheet.Columns["I"].ColumnWidthInCharacters = 55;
                worksheet.Cells["J3"].Value = "NVTV Phụ Trách";
                

                // Surveys are reordered by processType before columns are laid out, so column
                // order follows process type and the caller's array is replaced by the sorted one.
                if (pCallingExportSheetVO.surveyVOs != null)
                {
                    //Order By ProcessType ASC
                    pCallingExportSheetVO.surveyVOs =
                        pCallingExportSheetVO.surveyVOs.OrderBy(x => x.processType).ToArray();

                    for (int jSurvey = 0; jSurvey < pCallingExportSheetVO.surveyVOs.Count(); jSurvey++)
                    {
                        // Remembers where this survey's columns begin so its title can later be
                        // merged across all of them.
                        Int32 iStartColumn = maxColumn;
                        surveyVO vSurveyVO = pCallingExportSheetVO.surveyVOs[jSurvey];
                        if (vSurveyVO.questionVOs != null)
                        {
                            for (int iQuestion = 0; iQuestion < vSurveyVO.questionVOs.Count(); iQuestion++)
                            {
                                questionVO vQuestionVO = vSurveyVO.questionVOs[iQuestion];
                                // Beginning of processing question
                                Int32 iStartQuestioncolumn = maxColumn;
                                // Question length is later compared with the total length of its
                                // response texts to decide whether the columns need widening.
                                Int32 iLenghtQuestion = vQuestionVO.description.Length;
                                Int32 iTotalResponses = 0;
                                Int32 iSumLenghtResponses = 0;
                                //End of processing question

                                if (vQuestionVO.responseVOs != null)
                                {
                                    for (int iRespone = 0; iRespone < vQuestionVO.responseVOs.Count(); iRespone++)
                                    {
                                        responseVO vResponseVO = vQuestionVO.responseVOs[iRespone];
                                        // Row index 2 is sheet row 3, the response header row, in
                                        // the column the response is about to take.
                                        ExcelUtilities.FormatBorderForCells(ref worksheet, worksheet.Columns[maxColumn][2],
                                            Color.Black, true, true, true, true);

                                        worksheet.Columns[maxColumn][2].Value = vResponseVO.description;
                                        worksheet.Columns[maxColumn][2].AutoFitColumns();
                                        iSumLenghtResponses += vResponseVO.description.Length;

                                        // This recorded column is what
                                        // GetColumnIndexFromResponseID returns later, so answers
                                        // land under the right header.
                                        vResponseVO.ColumnIndex = maxColumn;
                                        maxColumn++;
                                        iTotalResponses++;
                                    }
                                }
                                // Patch for single question
                                if (iStartQuestioncolumn == maxColumn) 
                                {
                                    // A question without responses still takes one column so its
                                    // merged range holds at least one cell; for example, a start
                                    // of 12 with no responses gives the range 12..12 and moves
                                    // maxColumn to 13.
                                    maxColumn++;
                                }

                                // Row index 1 is sheet row 2; the range runs from the question's
                                // first column to its last response column.
                                Range vRangeQuestion = worksheet.Range.FromLTRB(iStartQuestioncolumn, 1, maxColumn - 1, 1);
                                ExcelUtilities.FormatBorderForCells(ref worksheet, vRangeQuestion, Color.Black, true,
                                    true, true, true);
                                ExcelUtilities.FormatTextForCells(ref worksheet, vRangeQuestion,
                                    SpreadsheetHorizontalAlignment.Center);
                                worksheet.MergeCells(vRangeQuestion);

                                vRangeQuestion.Value = vQuestionVO.description;
                                // Widens only when the question text is longer than all its
                                // response texts together. For example, a 40-character question
                                // over 3 responses totalling 12 characters gives 40/3+1 = 14
                                // characters per column, with integer division truncating.
                                if (iLenghtQuestion > iSumLenghtResponses && iTotalResponses > 0)
                                {
                                    vRangeQuestion.ColumnWidthInCharacters = ((iLenghtQuestion/iTotalResponses) + 1);
                                }
                            }
                        }
                        // A survey that added no columns gets no title; otherwise its description
                        // is merged across row 1 over all its question columns.
                        if (maxColumn > iStartColumn)
                        {
                            Range vRange = worksheet.Range.FromLTRB(iStartColumn, 0, maxColumn - 1, 0);
                            ExcelUtilities.FormatBorderForCells(ref worksheet, vRange, Color.Black, true, true, true, true);
                            ExcelUtilities.FormatTextForCells(ref worksheet, vRange, SpreadsheetHorizontalAlignment.Center);
                            worksheet.MergeCells(vRange);
                            vRange.Value = vSurveyVO.description;
                        }
                    }
                }
                // The sheet is renamed and filled only when call rows exist. The name joins year,
                // month and day of exportDate with underscores, without zero padding, so a
                // single-digit month or day appears as one digit.
                if (pCallingExportSheetVO.customerCallingVOs != null)
                {
                    // Format sheetname
                    String sSheetName = pCallingExportSheetVO.exportDate.Year + "_" + pCallingExportSheetVO.exportDate.Month +
                                        "_" + pCallingExportSheetVO.exportDate.Day;
                    worksheet.Name = sSheetName;
                    // Data starts on sheet row 4, directly below the header row.
                    Int32 iCurrentRow = 4;
                    foreach (customerCallingVO vCustCallingVO in pCallingExportSheetVO.customerCallingVOs)
                    {
                        worksheet.Cells["A" + iCurrentRow.ToString()].Value = vCustCallingVO.customerCode;
                        worksheet.Cells["B" + iCurrentRow.ToString()].Value = vCustCallingVO.customerName;
                        worksheet.Cells["C" + iCurrentRow.ToString()].Value = vCustCallingVO.levelName;
                        worksheet.Cells["D" + iCurrentRow.ToString()].Value = vCustCallingVO.tel;
                        worksheet.Cells["E" + iCurrentRow.ToString()].Value = vCustCallingVO.email;
                        worksheet.Cells["F" + iCurrentRow.ToString()].Value = vCustCallingVO.FullAddress;

                        // The first buying date is written as day/month/year text only when its
                        // Specified flag is set; otherwise G stays empty.
                        if (vCustCallingVO.firstBuyingDateSpecified)
                        {
                            worksheet.Cells["G" + iCurrentRow.ToString()].Value = vCustCallingVO.firstBuyingDate.ToString("dd/MM/yyyy");
                        }
                        worksheet.Cells["I" + iCurrentRow.ToString()].Value = vCustCallingVO.firstProduct;
                        worksheet.Cells["I" + iCurrentRow.ToString()].Alignment.WrapText = true;

                        //need to add where "NVTV Phụ Trách" column after export data to excel in enter survey UI
                        worksheet.Cells["J" + iCurrentRow.ToString()].Value = vCustCallingVO.BAResponsible;

                        // The process type number is turned into text through a lookup; negative
                        // or unknown values give an empty cell.
                        worksheet.Cells["H" + iCurrentRow.ToString()].Value = TransformProcessTypeToString(vCustCallingVO.processType);

                        if (vCustCallingVO.surveyResultDetailVOs != null)
                        {
                            foreach (surveyResultDetailVO vResDetail in vCustCallingVO.surveyResultDetailVOs)
                            {
                                responseVO vResponseVO = null;
                                // Matches on both the response id and the caller's survey number,
                                // so a response id that belongs to a different survey is not used.
                                GetColumnIndexFromResponseID(pCallingExportSheetVO, vResDetail.responseId, out vResponseVO, vCustCallingVO.surveyNumber);
                                if (vResponseVO != null)
                                {
                                    // A chosen response with no text is marked X; a response that
                                    // carries text shows that text instead.
                                    String sAnswerValue = "X";
                                    if (!(string.IsNullOrEmpty(vResDetail.description))) 
                                    {
                                        sAnswerValue = vResDetail.description;
                                    }
                                    // iCurrentRow is one-based while the column indexer is
                                    // zero-based, hence the minus one.
                                    worksheet.Columns[vResponseVO.ColumnIndex][iCurrentRow - 1].Value = sAnswerValue;
                                }
                            }
                        }
                        iCurrentRow++;
                    }

                    // Response columns were already fitted when their headers were written; E, F
                    // and H are left at their current widths.
                    worksheet.Columns["A"].AutoFit();
                    worksheet.Columns["B"].AutoFit();
                    worksheet.Columns["C"].AutoFit();
                    worksheet.Columns["D"].AutoFit();
                    worksheet.Columns["G"].AutoFit();

                    // Column I keeps its fixed header width and wraps text
                    worksheet.Columns["J"].AutoFit();
                }
            }
            catch (Exception ex)
            {
                // Failures are only logged, so the caller receives a sheet that may be partly
                // written and continues with it.
                LogUtil.WriteLog(string.Format("Exception in ExportSheetVO {0} \n{1}", ex.Message, ex.StackTrace), LogCategory.General, TraceEventType.Error);
            }
        }
        /// <summary>
        /// Searches every survey, question and response in the current sorted order and returns the
        /// first response that matches both the id and the survey number. pResponse stays null when
        /// nothing matches, and the caller then skips that answer.
        /// </summary>
        private static void GetColumnIndexFromResponseID(customerCallingExportSheetVO pCallingExportSheetVO, Int64 pResponseID, out responseVO pResponse, string surveyNo)
        {
            pResponse = null;
            if (pCallingExportSheetVO.surveyVOs != null)
            {
                for (int iSurvey = 0; iSurvey < pCallingExportSheetVO.surveyVOs.Count(); iSurvey++)
                {
                    surveyVO vSurveyVO = pCallingExportSheetVO.surveyVOs[iSurvey];
                    if (vSurveyVO.questionVOs != null)
                    {
                        for (int iQuestion = 0; iQuestion < vSurveyVO.questionVOs.Count(); iQuestion++)
                        {
                            questionVO vQuestionVO = vSurveyVO.questionVOs[iQuestion];
                            if (vQuestionVO.responseVOs != null)
                            {
                                for (int iRespone = 0; iRespone < vQuestionVO.responseVOs.Count(); iRespone++)
                                {
                                    responseVO vResponseVO = vQuestionVO.responseVOs[iRespone];
                                    if (vResponseVO.responseId == pResponseID
                                        && vSurveyVO.surveyNumber != null
                                        && vSurveyVO.surveyNumber.Equals(surveyNo))
                                    {
                                        pResponse = vResponseVO;
                                        return;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Turns a non-negative number into a string key and looks it up in
        /// CustomerCallingConstant.dicProcessDayLevel, so 2 becomes the key "2". A negative number
        /// or a key that is absent gives an empty string.
        /// </summary>
        private static String TransformProcessTypeToString(Int32 iProcessType)
        {
            String rValue = String.Empty;
            try
            {
                String sProcessType = null;
                if (iProcessType >= 0)
                {
                    sProcessType = iProcessType.ToString();
                }

                if (sProcessType != null && CustomerCallingConstant.dicProcessDayLevel.ContainsKey(sProcessType))
                {
                    rValue = CustomerCallingConstant.dicProcessDayLevel[sProcessType];
                }
            }
            catch (Exception ex)
            {
                // Exceptions go through the General exception policy and are then thrown again to
                // the caller.
                ExceptionPolicy.HandleException(ex, "General");
                throw ex;
            }
            return rValue;
        }

    }
}
