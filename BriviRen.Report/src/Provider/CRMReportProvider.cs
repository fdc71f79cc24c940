/*
 * Builds the CRM pivot report sheet. ProvideReport first scans the condition results for an empty
 * pivot, then hands off to the base provider. PagingSheet writes a title, then filter name/value
 * pairs, then the nested header tree through the recursive FillHeaderInfo, and finally the nested
 * body rows through the recursive FillBodyInfo. FillHeaderInfo records every leaf column in
 * columnValue, and FillCellBodyValue writes each body row's values into exactly those columns.
 * Header depth, longest header text and the isNoRow flag live in fields shared by these calls, so
 * headers must be filled before bodies. Row positions mix one-based A1 references with zero-based
 * Cells[row, column] indexes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriviRen.Transformer.Report.SCO;
using BriviRen.Common.Report.Template;
using DevExpress.Spreadsheet;
using BriviRen.WSProxy.WcfReportService;
using BriviRen.WSProxy;
using System.Windows;
using System.Runtime.CompilerServices;
using BriviRen.Transformer.Report;
using BriviRen.Transformer.Report.DTO;
using BriviRen.Transformer.Report.DTO.CRMReport;
using System.Drawing;
using BriviRen.Transformer.Report.VO;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using BriviRen.Language;

namespace BriviRen.Report.Provider
{
    public class CRMReportProvider : AbsProvider<CRMReportSheetDTO>
    {
        /// <summary>
        /// Body row fill colours keyed by nesting level 1 to 5. Rebuilt at the start of every
        /// PagingSheet call and read by FillCellBodyValue.
        /// </summary>
        Dictionary<int, System.Drawing.Color> colorPriority;
        private Color COLOR_1 = Color.FromArgb(45, 176, 105);
        private Color COLOR_2 = Color.FromArgb(242, 122, 103);
        private Color COLOR_3 = Color.FromArgb(82, 123, 188);
        private Color COLOR_4 = Color.FromArgb(244, 161, 62);
        private Color COLOR_5 = Color.FromArgb(84, 62, 103);
        private int HEADER_COLOR_R = 250;
        private int HEADER_COLOR_G = 230;
        private int HEADER_COLOR_B = 195;
        /// <summary>
        /// Never assigned in this class, so it stays 0: body rows start at column A and the body
        /// value index starts at 0.
        /// </summary>
        private int COL_BEGIN_BODY;
        /// <summary>
        /// Deepest zero-based header row written so far. It is not reset between PagingSheet calls,
        /// so it keeps the largest value seen on this instance.
        /// </summary>
        private int MAX_INDEX_HEADER; // dung de gop cot header o hang cuoi
        /// <summary>
        /// PagingSheet turns this into the default column width. Like MAX_INDEX_HEADER, it is never
        /// reset.
        /// </summary>
        private int MAX_HEADER_CHARACTER; // max so ki tu tren header
        private int MAX_COLUMN_BODY = 0; // max so cot body
        /// <summary>
        /// These reference templates take one-based row numbers, unlike the zero-based Cells[row,
        /// column] indexes used elsewhere.
        /// </summary>
        private string REF_FILTER_KEY = "A{0}";
        private string REF_FILTER_VALUE = "B{0}";
        private int ROW_BEGIN_FILTER = 2;
        private int COL_BEGIN_HEADER = 1;
        private string RANGE_BODER = "A{0}:{1}{2}";
        /// <summary>
        /// Argument order is start row, end row, then end column letter, so the column letter is
        /// the third argument.
        /// </summary>
        private string RANGE_MERGE = "A{0}:{2}{1}";
        private string RANGE_VALUE_BODY = "B{0}:{1}{2}";
        private string RANGE_MERGE_HEADER = "{0}{2}:{1}{2}";
        private string RANGE_MERGE_HEADER_VERTICAL = "{0}{2}:{1}{3}";
        private string RANGE_FORMAT_FILTER = "A2:B{0}";
        /// <summary>
        /// Zero-based sheet columns that receive body values: entry 0 for the label column(s), then
        /// each leaf header column from left to right. A position in this list is also the index
        /// into a body row's cells array.
        /// </summary>
        List<int> columnValue; // ds column value de comment lai
        /// <summary>
        /// Set by CheckCondition when the pivot result has no rows. The field is private and only
        /// ever set to true, so once set it stays set for this instance. It starts the border at
        /// column B and makes the first body value a plain text cell.
        /// </summary>
        private bool isNoRow;

        public CRMReportProvider()
        {
            _LAST_COLUNM_LABLE = "R";
        }
        /// <summary>
        /// Constructor voi gia tri truyen vao
        /// </summary>
        /// <param name="list">DTO truyen vao</param>
        public CRMReportProvider(List<CRMReportSheetDTO> list)
        {
            _LAST_COLUNM_LABLE = "R";
        }

        /// <summary>
        /// Accepts the request when at least one of the MTD, YTD or rolling periods has a positive
        /// month and at least one year, checked in that order. Otherwise it returns a message
        /// naming the three localized periods. RollingVO is cast to CRMTimeVO, so any other type
        /// there throws InvalidCastException. An empty string means no error, and code is left
        /// untouched.
        /// </summary>
        public override string CheckConditionError(AbsSCO sco, ref string code)
        {
            bool invalid = true;
            if (sco.CRMMtd != null && sco.CRMMtd.month > 0 && sco.CRMMtd.year != null && sco.CRMMtd.year.Any())
            {
                invalid = false;
            }
            else if (sco.CRMYtd != null && sco.CRMYtd.month > 0 && sco.CRMYtd.year != null && sco.CRMYtd.year.Any())
            {
                invalid = false;
            }
            else if (sco.RollingVO != null && ((CRMTimeVO)sco.RollingVO).month > 0 && ((CRMTimeVO)sco.RollingVO).year != null && ((CRMTimeVO)sco.RollingVO).year.Any())
            {
                invalid = false;
            }

            if (invalid)
            {
                // With names such as "MTD", "YTD" and "Rolling", this yields "Either MTD, YTD,
                // Rolling".
                return "Either " + LanguageManager.GetResources(new string[] { MTD, YTD, ROLLING }).Aggregate((x, y) => x + ", " + y);
            }

            return string.Empty;
        }

        public override IWorkbook ProvideReport(ReportDTO report, List<AbsConditionTemplate> list, requestCommand command, string counterSender, out string code, out string error, bool isTest = false, IWorkbook workbook = null, List<AbsFilterTemplate> listFilter = null)
        {
            // Dispatcher.Invoke runs CheckCondition synchronously on the WPF UI thread and blocks
            // until it finishes, so isNoRow is already set when base.ProvideReport runs.
            Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    CheckCondition(list);
                }));
            // The command argument is not used. A report whose code equals the
            // REPORT_COVER_CHANGES enum name is sent with that command, and every other report is
            // sent with REPORT_CRM_REPORT.
            if (requestCommand.REPORT_COVER_CHANGES.ToString().Equals(report.ReportCode))
            {
                return base.ProvideReport(report, list, requestCommand.REPORT_COVER_CHANGES, counterSender, out code, out error, isTest, workbook, listFilter);
            }
            
            return base.ProvideReport(report, list, requestCommand.REPORT_CRM_REPORT, counterSender, out code, out error, isTest, workbook, listFilter);
        }

        /// <summary>
        /// check co hien thanh "No data" hay ko
        /// </summary>
        /// <param name="list"></param>
        private void CheckCondition(List<AbsConditionTemplate> list)
        {
            object type = null;
            foreach (AbsConditionTemplate template in list)
            {
                type = template.GetResult();
                // The exact-type comparison skips subclasses of ExcelPivotVO, and null results are
                // skipped too.
                if (type != null && type.GetType() == typeof(ExcelPivotVO))
                {
                    if ((type as ExcelPivotVO).Rows == null || (type as ExcelPivotVO).Rows.Count() == 0)
                    {
                        isNoRow = true;
                    }
                }
            }
        }
        /// <summary>
        /// Phan tich excel
        /// </summary>
        /// <param name="workbook">workbook</param>
        /// <param name="reportDTO">CRM report DTO</param>
        /// <returns></returns>
        public override Boolean PagingSheet(IWorkbook workbook, CRMReportSheetDTO reportDTO, string sheetName)
        {
            // Rebuilt per call so leaf columns from a previous sheet don't carry over.
            columnValue = new List<int>();
            colorPriority = new Dictionary<int, Color>();
            colorPriority.Add(1, COLOR_1);
            colorPriority.Add(2, COLOR_2);
            colorPriority.Add(3, COLOR_3);
            colorPriority.Add(4, COLOR_4);
            colorPriority.Add(5, COLOR_5);
            // All three start at the first row below the title, and each is overwritten only when
            // its section exists.
            int rowFilter = ROW_BEGIN_FILTER;
            int rowHeader = ROW_BEGIN_FILTER;
            int rowBody = ROW_BEGIN_FILTER;
            int columnBody = COL_BEGIN_BODY;

            // NumberColumnHd chi muc datafield dau tien cua he pivot, vd : NV/STT la so 1
            COL_BEGIN_HEADER = reportDTO.numberColumnHd;

            // Lay Worksheet mau
            Worksheet resultSheetSample = workbook.Worksheets[0];
            Worksheet mainSheet = null;

            // Khoi tao sheet chinh
            mainSheet = workbook.Worksheets.Add(sheetName);
            int rownumber = ROW_BEGIN_FILTER;
            // begin update
            mainSheet.Cells.BeginUpdate();
            mainSheet.Cells["A1"].SetValue("CRM Report");
            mainSheet.Cells["A1"].Font.Size = 26;
            if (reportDTO.filterVOs != null && reportDTO.filterVOs.Count() > 0)
            {

                // Returns the one-based row after the last filter, which becomes the top of the
                // header block.
                rownumber = FillFilterInfo(mainSheet, rownumber, reportDTO.filterVOs);
                rowHeader = rownumber;
            }
            // Fill Header
            if (reportDTO.headerRowVOs != null && reportDTO.headerRowVOs.Count() > 0)
            {
                // Column 0 goes first so the row labels are written before the leaf values.
                // Without a header tree, columnValue stays empty and no body cells get values.
                columnValue.Add(0);
                // rownumber - 1 converts the one-based row to the zero-based index FillHeaderInfo
                // expects. With three filters in rows 2 to 4, rownumber is 5 and headers start at
                // index 4, which is sheet row 5. The result is one past the last zero-based leaf
                // column, which is the one-based number of that column.
                MAX_COLUMN_BODY = FillHeaderInfo(mainSheet, rownumber - 1, COL_BEGIN_HEADER, reportDTO.headerRowVOs, 0);
                // As a zero-based index, this is the first row under the deepest header. As a
                // one-based number, the same value is the deepest header row itself, which is how
                // the merge and font ranges below use it.
                rowBody = MAX_INDEX_HEADER + 1;
                columnBody = MAX_COLUMN_BODY;
            }
            if (reportDTO.bodyRowVOs != null && reportDTO.bodyRowVOs.Count() > 0)
            {
                // Returns the zero-based index of the last body row written.
                rownumber = FillBodyInfo(mainSheet, rowBody, reportDTO.bodyRowVOs, 1);
            }
            // Kiem tra co phat sinh body report hay ko, neu co thi moi in ra
            rowFilter = rownumber + 1;
            // Formatting runs only when something was written below row 2 and the header produced
            // at least one column.
            if (rowFilter > ROW_BEGIN_FILTER && columnBody > COL_BEGIN_BODY)
            {
                // The integer arithmetic happens before the cast: a 20-character header gives 20 *
                // 14 / 8 = 35.
                mainSheet.DefaultColumnWidthInCharacters = (float)(MAX_HEADER_CHARACTER * 14 / 8);
                // columnBody is the one-based number of the last leaf column, so 4 gives "D".
                string test = GetExcelColumnName(columnBody);
                string rangeBoder = string.Empty;
                if (isNoRow)
                {
                    rangeBoder = string.Format(RANGE_VALUE_BODY, rowHeader, test, rowFilter);
                }
                else
                {
                    rangeBoder = string.Format(RANGE_BODER, rowHeader, test, rowFilter);
                }
                range = mainSheet[rangeBoder];
                range.Borders.SetAllBorders(System.Drawing.Color.Black, BorderLineStyle.Thin);
                range.Font.Size = 14;
                // Merge header
                string firstValue = mainSheet.Columns[COL_BEGIN_HEADER - 1].Heading;
                // Merges the block above the row labels, from the first header row down to the
                // deepest header row.
                String headerToMerge = string.Format(RANGE_MERGE, rowHeader, rowBody, firstValue);
                range = mainSheet[headerToMerge];
                range.Merge();
                //fix chu size
                string text = string.Format(RANGE_VALUE_BODY, rowBody + 1, test, rowFilter);
                range = mainSheet[text];
                range.Font.Size = 12;
                // The filter block from A2 to column B of the last filter row gets size 14, but
                // only when filters pushed the header down.
                if (rowHeader > ROW_BEGIN_FILTER)
                {
                    string textFilter = string.Format(RANGE_FORMAT_FILTER, rowHeader - 1);
                    range = mainSheet[textFilter];
                    range.Font.Size = 14;
                }
                String tt = string.Format(RANGE_MERGE, rowHeader, rowFilter, firstValue);
                range = mainSheet[tt];
            }
            
            // end update
            mainSheet.Cells.EndUpdate();
            return true;
        }

        /// <summary>
        /// Writes each filter's name in column A and its values in column B, one row per filter
        /// starting at the one-based row index. Returns the row after the last filter. Exceptions
        /// go to the "Report" exception policy and are then rethrown.
        /// </summary>
        public int FillFilterInfo(Worksheet mainSheet, int index, FilterDTO[] filters)
        {
            try
            {
                string refKeyCell = string.Empty;
                string refValueCell = string.Empty;
                string value = string.Empty;
                foreach (FilterDTO filter in filters)
                {
                    refKeyCell = string.Format(REF_FILTER_KEY, index);
                    refValueCell = string.Format(REF_FILTER_VALUE, index);
                    if (filter.values != null && filter.values.Count() > 0)
                    {
                        // Values are joined with commas and no spaces, so ["X","Y"] becomes "X,Y".
                        value = filter.values.Aggregate((fv1, fv2) => fv1 + "," + fv2);
                    }
                
                    mainSheet.Cells[refKeyCell].SetValue(filter.name);
                    mainSheet.Cells[refValueCell].SetValue(value);
                    index++;
                }
            }
            catch (Exception exception)
            {
                ExceptionPolicy.HandleException(exception, "Report");
                throw exception;
            }
            return index;
        }

        /// <summary>
        /// Lays out one level of the header tree at zero-based row index, starting at zero-based
        /// column, and recurses one row down for children. Each leaf takes one column and is
        /// appended to columnValue, a parent spans all its leaves' columns, and the return value is
        /// the next free column. For example, "Sales" with leaves "Q1" and "Q2" at row 4, column 1
        /// puts Q1 and Q2 in columns 1 and 2, returns 3, and merges B5:C5 for Sales.
        /// </summary>
        public int FillHeaderInfo(Worksheet mainSheet, int index, int column, RowDTO[] headers, int priority)
        {
            try
            {
                int characterCount = 0; // max so ki tu tren header
                // Xac dinh mau tung dong (to dan)
                Color colorPrioriry = GetHeaderColorByPriority(priority);

                // Vi tri index tuong ung hang trong excel
                if (index > MAX_INDEX_HEADER)
                {
                    MAX_INDEX_HEADER = index;
                }
                string cellValue = string.Empty;
                string firstValue = string.Empty;
                string secondValue = string.Empty;
                // Xu ly header
                foreach (RowDTO header in headers)
                {
                    if (header.cells != null && header.cells.Count() > 0)
                    {
                        cellValue = header.cells[0];
                    }
                    // column + 1 is the one-based number GetExcelColumnName expects, giving this
                    // cell's own column letter.
                    firstValue = GetExcelColumnName(column + 1); // cot dau cua cell
                    mainSheet.Cells[index, column].SetValue(cellValue);
                    if (!String.IsNullOrEmpty(cellValue))
                    {
                        // To mau cell
                        mainSheet.Cells[index, column].FillColor = colorPrioriry;
                        // tinh max so ki tu tren 1 cot, de dien chieu rong excel
                        characterCount = cellValue.ToCharArray().Count();
                        if (characterCount > MAX_HEADER_CHARACTER)
                        {
                            MAX_HEADER_CHARACTER = characterCount;
                        }
                    }
                    else
                    {
                        // A blank header takes the colour of the level above it, so it blends with
                        // its parent.
                        mainSheet.Cells[index, column].FillColor = GetHeaderColorByPriority(Math.Max(priority - 1, 0));
                    }
                    if (header.subRowVOs != null && header.subRowVOs.Count() > 0)
                    {
                        // Goi de quy
                        column = FillHeaderInfo(mainSheet, index + 1, column, header.subRowVOs, priority + 1);
                    }
                    else
                    {
                        columnValue.Add(column); // ds column value de comment lai
                        column++; // khong phai header cap cuoi cung ko can tang column
                    }
                    // After the advance, column is one past the last zero-based column this header
                    // covers, which as a one-based number gives that last column's letter.
                    secondValue = GetExcelColumnName(column); // cot cuoi

                    // gop cell
                    if (!firstValue.Equals(secondValue))
                    {
                        string range;
                        if(String.IsNullOrEmpty(cellValue))
                        {
                            // For a blank header the merge uses one-based rows index and index +
                            // 1, which is this header's row and the row above it.
                            range = string.Format(RANGE_MERGE_HEADER_VERTICAL, firstValue, secondValue, index, index + 1);
                        }
                        else
                        {
                            // index + 1 is this header's own row in one-based form.
                            range = string.Format(RANGE_MERGE_HEADER, firstValue, secondValue, index + 1);
                        }
                        
                        this.range = mainSheet[range];
                        this.range.Merge();
                        this.range.Alignment.Horizontal = SpreadsheetHorizontalAlignment.Center;
                        this.range.Alignment.Vertical = SpreadsheetVerticalAlignment.Top;

                        if (String.IsNullOrEmpty(cellValue))
                        {
                             this.range.FillColor = GetHeaderColorByPriority(Math.Max(priority - 1, 0));
                        }
                        else
                        {
                            this.range.FillColor = colorPrioriry;
                        }
                        
                    }
                }
            }
            catch (Exception exception)
            {
                ExceptionPolicy.HandleException(exception, "Report");
                throw exception;
            }
            return column;
        }

        /// <summary>
        /// Priority 12 or more drives the green component below 0, which Color.FromArgb also
        /// rejects.
        /// </summary>
        private Color GetHeaderColorByPriority(int priority)
        {
            // Each nesting level darkens the base header colour by 20/20/10, so priority 0 is
            // (250,230,195) and priority 3 is (190,170,165). Priority -1 would give a lighter
            // (270,250,205); Color.FromArgb throws for components above 255, so blank header
            // cells never pass a priority below 0.
            return Color.FromArgb(HEADER_COLOR_R - priority * 20, HEADER_COLOR_G - priority * 20, HEADER_COLOR_B - priority * 10);
        }

        /// <summary>
        /// Writes each body row at zero-based index and its children directly below it, one nesting
        /// level deeper, and returns the index of the last row written. Starting at 10 with a row
        /// that has one child, followed by a second row: the first row goes to 10, its child to 11,
        /// the second row to 12, and 12 is returned. An empty array returns index - 1.
        /// </summary>
        public int FillBodyInfo(Worksheet mainSheet, int index, RowDTO[] bodies, int priority)
        {
            try
            {
                // Mau body toi da 5 muc
                if (priority > 5)
                {
                    priority = 1;
                }
                int column = COL_BEGIN_BODY;
                foreach (RowDTO body in bodies)
                {
                    FillCellBodyValue(mainSheet, index, body.cells, priority);
                    if (body.subRowVOs != null && body.subRowVOs.Count() > 0)
                    {
                        // The recursion returns its last row, and the index++ below moves past it
                        // to the next sibling's row.
                        index = FillBodyInfo(mainSheet, index + 1, body.subRowVOs, priority + 1);
                    }
                    index++;
                }
            }
            catch (Exception exception)
            {
                ExceptionPolicy.HandleException(exception, "Report");
                throw exception;
            }
            return index - 1;
        }

        /// <summary>
        /// Walks columnValue in step with the row's cells array: count indexes value, and column is
        /// the target sheet column. With labels on, the first entry writes COL_BEGIN_HEADER label
        /// cells into columns 0 upward, filled with the level colour. Each later entry writes one
        /// value as a number.
        /// </summary>
        private void FillCellBodyValue(Worksheet mainSheet, int index, string[] value, int priority)
        {
            int count = COL_BEGIN_BODY;
            string val = string.Empty;
            decimal decVal = default(decimal);
            bool textvalNull = false;
            foreach(int column in columnValue)
            {
                // count is 0 only on the first entry, since it starts at COL_BEGIN_BODY, which is
                // 0.
                if (count == 0 && !isNoRow)
                {
                    if (COL_BEGIN_HEADER == 1)
                    {
                        val = value[count];
                        mainSheet.Cells[index, column].SetValue(val);
                        count++;
                        mainSheet.Cells[index, column].FillColor = colorPriority[priority];
                    }
                    else
                    {
                        textvalNull = false;
                        for (int i = 0; i < COL_BEGIN_HEADER; i++)
                        {
                            if (value[count] == null)
                            {
                                textvalNull = true;
                            }
                            val = value[count];
                            decimal vald;
                            DateTime date;
                            // Text that is not a number but parses as a date in the current
                            // culture is rewritten as dd/MM/yyyy. Numbers are left as they are.
                            if (!decimal.TryParse(val, out vald) && DateTime.TryParse(val, out date))
                            {
                                val = date.ToString("dd/MM/yyyy");
                            }
                            mainSheet.Cells[index, column + i].SetValue(val);
                            count++;
                            mainSheet.Cells[index, column + i].FillColor = colorPriority[priority];
                        }
                        // check khi gop nhieu cot o row cuoi cung
                        if (textvalNull && COL_BEGIN_HEADER > 1)
                        {
                            string firstValue = mainSheet.Columns[COL_BEGIN_HEADER - 1].Heading;
                            String headerToMerge = string.Format(RANGE_MERGE, index + 1, index + 1, firstValue);
                            range = mainSheet[headerToMerge];
                            range.Merge();
                        }
                    }
                }
                else
                {
                    val = value[count];
                    // When isNoRow is set, the first entry lands here with count 0 and is written
                    // as text.
                    if (count != 0)
                    {
                        // Convert.ToDecimal turns null into 0 and throws FormatException on
                        // non-numeric text. The format shows thousands separators, no decimals,
                        // and a dash for zero.
                        decVal = Convert.ToDecimal(val);
                        mainSheet.Cells[index, column].SetValue(decVal);
                        mainSheet.Cells[index, column].NumberFormat = "#,##0;-#,##0;-";
                    }
                    else
                    {
                        mainSheet.Cells[index, column].SetValue(val);
                    }
                    count++;
                }
            }
        }
        /// <summary>
        /// Convert number ==> excel char string (Usage: loop to get All Colunm)
        /// </summary>
        /// <param name="columnNumber">Number need to convert</param>
        /// <returns>Excel char</returns>
        public static string GetExcelColumnName(int columnNumber)
        {
            int dividend = columnNumber;
            string columnName = String.Empty;
            while (dividend > 0)
            {
                int modula = (dividend - 1) % 26;
                columnName = Convert.ToChar(65 + modula).ToString() + columnName;
                dividend = (int)((dividend - modula) / 26);
            }

            return columnName;
        }
    }
}
