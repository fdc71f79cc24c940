/*
 * Builds one customer-analysis worksheet per call by copying the first worksheet of the workbook
 * into a new sheet, then writing the header, one column per day and a closing Total column. Each
 * day column follows a fixed vertical layout: a sheet row is BEGIN_ROW plus a set offset, and
 * cells hold either DTO counts or SUM/IF formulas that point at other cells in the same column.
 * The list of source origins inserts n rows at sheet row 73, so every row below it carries a +n
 * offset. ProvideReport always forces the CUSTOMER_ANALYSIS command, and CheckConditionError
 * accepts a request only when it has MTD months and a year.
 */
using DevExpress.Spreadsheet;
using BriviRen.Common.Report;
using BriviRen.Common.Report.Template;
using BriviRen.Transformer.Report;
using BriviRen.Transformer.Report.DTO;
using BriviRen.Transformer.Report.DTO.Customer_Analysis;
using BriviRen.Transformer.Report.SCO;
using BriviRen.WSProxy.WcfReportService;
using System;
using System.Collections.Generic;
using System.Linq;
using ReportUtils = BriviRen.Common.Report.ReportUtils;

namespace BriviRen.Report.Provider
{
    public class CustomerAnalysisProvider : AbsProvider<CustAnazRptDTO>
    {
        /// <summary>
        /// Sheet row of the header. Fixed rows are offsets from it: the first numeric row is
        /// BEGIN_ROW+3 = 8, and the monthly sales row is BEGIN_ROW+60 = 65.
        /// </summary>
        private static int BEGIN_ROW = 5;
        /// <summary>
        /// Sheet row of the service-time ratio when BEGIN_ROW is 5. The Total loop also derives
        /// rows 67 and 69 from it, so this value must move whenever BEGIN_ROW moves.
        /// </summary>
        private static int AVEERAGE_PER_CUS = 72;
        private System.Drawing.Color YELLOW_SECTION = System.Drawing.Color.Yellow;
        private System.Drawing.Color ORANGE_SECTION = System.Drawing.Color.FromArgb(230, 185, 184);


        public CustomerAnalysisProvider() : base()
        {
            _LAST_COLUNM_LABLE = "AH";
        }

        /// <summary>
        /// Ignores the command argument and always passes CUSTOMER_ANALYSIS to the base.
        /// </summary>
        public override IWorkbook ProvideReport(ReportDTO report, List<AbsConditionTemplate> list, requestCommand command, string counterSender, out string code, out string error, bool isTest = false, IWorkbook workbook = null, List<AbsFilterTemplate> listFilter = null)
        {
            return base.ProvideReport(report, list, requestCommand.CUSTOMER_ANALYSIS, counterSender, out code, out error, isTest, workbook, listFilter);
        }

        /// <summary>
        /// Returns the error key "MTD" when mtd is null, Month is null or empty, or year is 0, and
        /// returns null otherwise; code is left untouched.
        /// </summary>
        public override string CheckConditionError(AbsSCO sco, ref string code)
        {
            if (sco.mtd == null || sco.mtd.Month == null || sco.mtd.Month.Count() == 0 || sco.mtd.year == 0)
            {
                return "MTD";
            }
            return null;
        }

        public override bool PagingSheet(IWorkbook workbook, CustAnazRptDTO reportDTO, string sheetName)
        {
            Worksheet masterSheet = workbook.Worksheets[0];
            Worksheet sheet = null;
            sheet = workbook.Worksheets.Add(sheetName);
            BriviRen.Common.Report.ReportUtils.CopyFrom(sheet, masterSheet, GetEndColLabel(), -1);
            // Cell writes are batched until EndUpdate at the end. An exception thrown in between
            // leaves the batch open.
            sheet.Cells.BeginUpdate();
            // Sheet names containing "Total" get a blank row BEGIN_ROW labelled "Information" and
            // a label in row 65. Other sheets show the month and year of reportDTO.date instead.
            if (sheetName.Contains("Total"))
            {
                range = sheet[string.Format("A{0}", BEGIN_ROW)];
                range.Delete(DeleteMode.EntireRow);
                sheet.Rows.Insert(BEGIN_ROW);
                sheet[string.Format("A{0}", BEGIN_ROW)].Value = "Information";
                sheet[string.Format("A{0}", BEGIN_ROW + 60)].Value = "Tong doanh so thang";
            }
            else
            {
                sheet[string.Format("A{0}", BEGIN_ROW)].Value = string.Format("THÁNG {0}/{1}", reportDTO.date.Month, reportDTO.date.Year);
            }
            sheet["A3"].SetValue(string.Format("Cửa Hàng: {0}", reportDTO.Counter));
            List<CustAnazRptDayDTO> lstDay = reportDTO.ReportList;
            // Sheet row 73 heads the origin block. Source names go into rows 74 to 73+n, which are
            // the same rows each day column sums in its row 73.
            int beginSourceOrigin = BEGIN_ROW + 68;
            if (reportDTO.sourceOriginList != null && reportDTO.sourceOriginList.Count > 0)
            {
                // Inserting n rows here pushes the seven-row block and the allergy rows down by n,
                // which matches the +sourceOriginList.Count offsets used below.
                sheet.Rows.Insert(beginSourceOrigin, reportDTO.sourceOriginList.Count);
                range = sheet.Range[string.Format("A{0}:A{1}", beginSourceOrigin, beginSourceOrigin + reportDTO.sourceOriginList.Count - 1)];
                range.Borders.SetAllBorders(System.Drawing.Color.Black, BorderLineStyle.Thin);
                // Moves the first name one row below 73, so the names line up with the per-day
                // origin values.
                beginSourceOrigin++;
                foreach (string source in reportDTO.sourceOriginList)
                {
                    sheet.Cells["A" + beginSourceOrigin++].Value = source;
                }
            }
            if (lstDay != null && lstDay.Count > 0)
            {

                int row = 0;
                // Column 2 is the first day column. GetCustomerFormula builds its references in
                // column B, and each day swaps that letter for its own column.
                int column = 2;
                var strLst = new List<string>();
                string colName;
                Column colunm;
                int totalA, totalB, totalC, totalD, totalE, totalF;
                // sourceA gives sheet rows 25, 32 and so on up to 60, the old-normal rows of the
                // six groups from buyPOnlyVO to buyPSDoSVO. sourceInline gives 26–61 (old
                // one-time), sourceB gives 28–63 (new normal) and sourceB2 gives 29–64 (new
                // one-time). None of the lists includes the doSVO rows 18–22.
                List<string> sourceA = GetCustomerFormula(BEGIN_ROW + 6);
                List<string> sourceInline = GetCustomerFormula(BEGIN_ROW + 7);
                List<string> sourceB = GetCustomerFormula(BEGIN_ROW + 9);
                List<string> sourceB2 = GetCustomerFormula(BEGIN_ROW + 10);
                foreach (CustAnazRptDayDTO item in lstDay)
                {
                    // The row counter restarts for each day, so every day column has the same
                    // layout.
                    row = BEGIN_ROW;
                    colName = ReportUtils.ConvertIndexToColunmName(column);
                    colunm = sheet.Columns[colName];
                    // The Column indexer is zero-based, so colunm[row++] writes sheet row row+1
                    // and then leaves row equal to that sheet row number. The formula string is
                    // built after the increment, so row+1 means the cell below. For example, row
                    // starts at 5, the day goes to sheet row 6 and row becomes 6.
                    colunm[row++].Value = item.day;
                    colunm[row++].Value = item.dayMonth;
                    if (sheetName.Contains("Total"))
                    {
                        // On Total sheets, the day's rows 5–7 are merged into one header cell.
                        range = sheet[string.Format("{0}{1}:{0}{2}", colName, BEGIN_ROW, row)];
                        range.Merge();
                    }
                    // Sheet row 8 sums row 9, the doSVO group total in row 16, and row 74+n, which
                    // heads the seven-row block. The Count is read without a null check, so
                    // sourceOriginList must be non-null here.
                    colunm[row++].Formula = string.Format("SUM({0}{1}, {0}{2}, {0}{3})", colName, BEGIN_ROW + 4, BEGIN_ROW + 11, BEGIN_ROW + 69 + reportDTO.sourceOriginList.Count);
                    // Sheet row 9 sums rows 10 and 13. Row 10 sums 11:12 and row 13 sums 14:15.
                    colunm[row++].Formula = string.Format("SUM({0}{1}, {0}{2})", colName, row + 1, row + 4);
                    colunm[row++].Formula = string.Format("SUM({0}{1}:{0}{2})", colName, row + 1, row + 2);
                    // amountRow is 10. It is the divisor of the ratio in row 69, just as custRow
                    // (13) is the divisor for row 67.
                    int amountRow = row;
                    string strSource = string.Join(",", sourceA);
                    // For day column C this gives SUM(C25,C32,C39,C46,C53,C60). Every "B" is
                    // replaced, which is safe only because the references contain nothing but B
                    // and digits.
                    strSource = strSource.Replace("B", colName);
                    colunm[row++].Formula = string.Format("SUM({0})", strSource);
                    strSource = string.Join(",", sourceInline);
                    strSource = strSource.Replace("B", colName);
                    colunm[row++].Formula = string.Format("SUM({0})", strSource);
                    colunm[row++].Formula = string.Format("SUM({0}{1}:{0}{2})", colName, row + 1, row + 2);
                    int custRow = row;
                    strSource = string.Join(",", sourceB);
                    strSource = strSource.Replace("B", colName);
                    colunm[row++].Formula = string.Format("SUM({0})", strSource);
                    strSource = string.Join(",", sourceB2);
                    strSource = strSource.Replace("B", colName);
                    colunm[row++].Formula = string.Format("SUM({0})", strSource);
                    // Each purchase group takes seven rows. The group total sums the old subtotal
                    // one row below and the new subtotal four rows below, and each subtotal sums
                    // the normal and one-time counts under it. For doSVO, row 16 = 17 + 20, row 17
                    // = 18:19 and row 20 = 21:22.
                    colunm[row++].Formula = string.Format("SUM({0}{1}, {0}{2})", colName, row + 1, row + 4);
                    // totalA to totalF record the group totals in rows 16, 30, 37, 44, 51 and 58,
                    // which row 70 adds up. The group total in row 23 is not recorded.
                    totalA = row;
                    colunm[row++].Formula = string.Format("SUM({0}{1}:{0}{2})", colName, row + 1, row + 2);
                    colunm[row++].Value = item.doSVO.oldCustomerNormal;
                    colunm[row++].Value = item.doSVO.oldCustomerOneTime;
                    colunm[row++].Formula = string.Format("SUM({0}{1}:{0}{2})", colName, row + 1, row + 2);
                    colunm[row++].Value = item.doSVO.newCustomerNormal;
                    colunm[row++].Value = item.doSVO.newCustomerOneTime;
                    colunm[row++].Formula = string.Format("SUM({0}{1}, {0}{2})", colName, row + 1, row + 4);
                    colunm[row++].Formula = string.Format("SUM({0}{1}:{0}{2})", colName, row + 1, row + 2);
                    colunm[row++].Value = item.buyPOnlyVO.oldCustomerNormal;
                    colunm[row++].Value = item.buyPOnlyVO.oldCustomerOneTime;
                    colunm[row++].Formula = string.Format("SUM({0}{1}:{0}{2})", colName, row + 1, row + 2);
                    colunm[row++].Value = item.buyPOnlyVO.newCustomerNormal;
                    colunm[row++].Value = item.buyPOnlyVO.newCustomerOneTime;
                    colunm[row++].Formula = string.Format("SUM({0}{1}, {0}{2})", colName, row + 1, row + 4);
                    totalB = row;
                    colunm[row++].Formula = string.Format("SUM({0}{1}:{0}{2})", colName, row + 1, row + 2);
                    colunm[row++].Value = item.buySOnlyVO.oldCustomerNormal;
                    colunm[row++].Value = item.buySOnlyVO.oldCustomerOneTime;
                    colunm[row++].Formula = string.Format("SUM({0}{1}:{0}{2})", colName, row + 1, row + 2);
                    colunm[row++].Value = item.buySOnlyVO.newCustomerNormal;
                    colunm[row++].Value = item.buySOnlyVO.newCustomerOneTime;
                    colunm[row++].Formula = string.Format("SUM({0}{1}, {0}{2})", colName, row + 1, row + 4);
                    totalC = row;
                    colunm[row++].Formula = string.Format("SUM({0}{1}:{0}{2})", colName, row + 1, row + 2);
                    colunm[row++].Value = item.buyPSVO.oldCustomerNormal;
                    colunm[row++].Value = item.buyPSVO.oldCustomerOneTime;
                    colunm[row++].Formula = string.Format("SUM({0}{1}:{0}{2})", colName, row + 1, row + 2);
                    colunm[row++].Value = item.buyPSVO.newCustomerNormal;
                    colunm[row++].Value = item.buyPSVO.newCustomerOneTime;
                    colunm[row++].Formula = string.Format("SUM({0}{1}, {0}{2})", colName, row + 1, row + 4);
                    totalD = row;
                    colunm[row++].Formula = string.Format("SUM({0}{1}:{0}{2})", colName, row + 1, row + 2);
                    colunm[row++].Value = item.buyPDoSVO.oldCustomerNormal;
                    colunm[row++].Value = item.buyPDoSVO.oldCustomerOneTime;
                    colunm[row++].Formula = string.Format("SUM({0}{1}:{0}{2})", colName, row + 1, row + 2);
                    colunm[row++].Value = item.buyPDoSVO.newCustomerNormal;
                    colunm[row++].Value = item.buyPDoSVO.newCustomerOneTime;
                    colunm[row++].Formula = string.Format("SUM({0}{1}, {0}{2})", colName, row + 1, row + 4);
                    totalE = row;
                    colunm[row++].Formula = string.Format("SUM({0}{1}:{0}{2})", colName, row + 1, row + 2);
                    colunm[row++].Value = item.buySDoSVO.oldCustomerNormal;
                    colunm[row++].Value = item.buySDoSVO.oldCustomerOneTime;
                    colunm[row++].Formula = string.Format("SUM({0}{1}:{0}{2})", colName, row + 1, row + 2);
                    colunm[row++].Value = item.buySDoSVO.newCustomerNormal;
                    colunm[row++].Value = item.buySDoSVO.newCustomerOneTime;
                    colunm[row++].Formula = string.Format("SUM({0}{1}, {0}{2})", colName, row + 1, row + 4);
                    totalF = row;
                    colunm[row++].Formula = string.Format("SUM({0}{1}:{0}{2})", colName, row + 1, row + 2);
                    colunm[row++].Value = item.buyPSDoSVO.oldCustomerNormal;
                    colunm[row++].Value = item.buyPSDoSVO.oldCustomerOneTime;
                    colunm[row++].Formula = string.Format("SUM({0}{1}:{0}{2})", colName, row + 1, row + 2);
                    colunm[row++].Value = item.buyPSDoSVO.newCustomerNormal;
                    colunm[row++].Value = item.buyPSDoSVO.newCustomerOneTime;

                    // Row 65 holds the total amount and row 66 the amount from new customers.
                    colunm[row++].SetValue(item.totalAmount);
                    colunm[row++].SetValue(item.totalAmountByNewCust);
                    // Row 67 is row 66 divided by row 13, or 0 when row 13 is zero, which keeps
                    // #DIV/0! out of the sheet.
                    colunm[row++].Formula = string.Format("IF({0}{1} = 0, 0, {0}{2}/{0}{1})", colName, custRow, row - 1);
                    // Row 68 is row 65 minus row 66, the amount that does not come from new
                    // customers.
                    colunm[row++].Formula = string.Format("{0}{1} - {0}{2}", colName, row - 3, row - 2);
                    // Row 69 is row 68 divided by row 10, or 0 when row 10 is zero.
                    colunm[row++].Formula = string.Format("IF({0}{1} = 0, 0, {0}{2} / {0}{1})", colName, amountRow, row - 1);
                    colunm[row++].Formula = string.Format("SUM({0}{1}, {0}{2}, {0}{3}, {0}{4}, {0}{5},{0}{6})", colName, totalA, totalB, totalC, totalD, totalE, totalF);
                    colunm[row++].Value = item.serviceTime;
                    // Row 72 is service time (row 71) divided by the group sum in row 70, or 0
                    // when that sum is zero.
                    colunm[row++].Formula = string.Format("IF({0}{2}=0, 0, {0}{1}/{0}{2})", colName, row - 1, row - 2);
                    // Row 73 sums rows 74 to 73+n. With an empty origin list the range runs
                    // backwards, from 74 to 73.
                    colunm[row++].Formula = string.Format("SUM({0}{1}:{0}{2})", colName, row + 1, row + 1 + reportDTO.sourceOriginList.Count - 1);
                    beginSourceOrigin = row;
                    // Origin values are written one per row in list order. If originVO differs in
                    // length from sourceOriginList, every later row shifts by the difference. When
                    // originVO is null or empty, the n rows stay blank and are skipped.
                    if (item.originVO != null && item.originVO.Count > 0)
                    {
                        foreach (long originVolue in item.originVO)
                        {
                            colunm[row].Value = originVolue;
                            row++;
                        }
                    }
                    else
                    {
                        row += reportDTO.sourceOriginList.Count;
                    }

                    // Row 74+n sums rows 75+n to 81+n. This code does not write those seven rows,
                    // and row += 7 steps past them.
                    colunm[row++].Formula = string.Format("SUM({0}{1}:{0}{2})", colName, row + 1, row + 7);
                    row += 7;
                    // There are three allergy pairs, each a subtotal row followed by old and new
                    // counts. The column ends at sheet row 90+n.
                    colunm[row++].Formula = string.Format("SUM({0}{1}:{0}{2})", colName, row + 1, row + 2);
                    colunm[row++].Value = item.noAllergyVO.oldCustomer;
                    colunm[row++].Value = item.noAllergyVO.newCustomer;
                    colunm[row++].Formula = string.Format("SUM({0}{1}:{0}{2})", colName, row + 1, row + 2);
                    colunm[row++].Value = item.normalAllergyVO.oldCustomer;
                    colunm[row++].Value = item.normalAllergyVO.newCustomer;
                    colunm[row++].Formula = string.Format("SUM({0}{1}:{0}{2})", colName, row + 1, row + 2);
                    colunm[row++].Value = item.critAllergyVO.oldCustomer;
                    colunm[row++].Value = item.critAllergyVO.newCustomer;
                    column++;
                }

                // column now sits one past the last day and becomes the Total column.
                colName = ReportUtils.ConvertIndexToColunmName(column);
                sheet[string.Format("{0}{1}:{0}{2}", colName, BEGIN_ROW, BEGIN_ROW + 2)].Merge();
                sheet[colName + BEGIN_ROW.ToString()].Value = "Total";
                range = sheet[string.Format("B{0}:{1}{0}", BEGIN_ROW, colName)];
                range.Alignment.Horizontal = SpreadsheetHorizontalAlignment.Center;
                range.Alignment.Vertical = SpreadsheetVerticalAlignment.Center;
                string previousColName = ReportUtils.ConvertIndexToColunmName(column - 1);
                // Walks every row from BEGIN_ROW + 3 through the last written row, which is
                // inclusive because row is the A1 number of the final cell. Each row is summed
                // across the day columns, except the ratio rows, which are recomputed from that
                // column's own totals.
                for (int rowIndex = BEGIN_ROW + 3; rowIndex < row + 1; rowIndex++)
                {
                    var strcell = string.Format("{0}{1}", colName, rowIndex);
                    string formuValue;
                    // A monthly ratio is not the sum of daily ratios. So row 67 divides row 66 by
                    // row 13 of the Total column, row 69 divides row 68 by row 10, and row 72
                    // divides row 71 by row 70.
                    if (rowIndex == AVEERAGE_PER_CUS - 5)
                    {
                        formuValue = string.Format("IF({0}{1} = 0, 0, {0}{2}/{0}{1})", colName, BEGIN_ROW + 8, rowIndex - 1);
                    }
                    else if (rowIndex == AVEERAGE_PER_CUS - 3)
                    {
                        formuValue = string.Format("IF({0}{1} = 0, 0, {0}{2} / {0}{1})", colName, BEGIN_ROW + 5, rowIndex - 1);
                    }
                    else if (rowIndex != AVEERAGE_PER_CUS)
                    {
                        // With 30 days in B to AE, the Total column is AF, and row 20 becomes
                        // SUM(B20:AE20).
                        formuValue = string.Format("SUM(B{0}:{1}{0})", rowIndex, previousColName);
                    }
                    else
                    {
                        formuValue = string.Format("IF({0}{2}=0, 0, {0}{1}/{0}{2})", colName, rowIndex - 1, rowIndex - 2);
                    }
                    sheet[strcell].Formula = formuValue;
                }
                // Rows 6 and 7, the day and date labels, are centred across the day columns and
                // the Total column.
                range = sheet[string.Format("B{0}:{1}{2}", 6, colName, 7)];
                range.Alignment.Horizontal = SpreadsheetHorizontalAlignment.Center;


                range = sheet[string.Format("B{0}:{1}{2}", BEGIN_ROW, colName, row)];
                range.Borders.SetAllBorders(System.Drawing.Color.Black, BorderLineStyle.Thin);
                // Shows thousands separators, a minus sign for negatives and "-" for zero. The
                // ratio rows also display rounded to whole numbers.
                range.NumberFormat = "#,##0;-#,##0;-";
                //Yellow
                strLst = new List<string>()
                {
                    string.Format("B{0}:{1}{0}",BEGIN_ROW,colName), string.Format("B{0}:{1}{0}",BEGIN_ROW + 3,colName)
                };
                // Yellow marks the header row 5 and the grand sum in row 8.
                ReportUtils.DecoratorFontRange(sheet, strLst.ToArray<string>(), YELLOW_SECTION);
                strLst = new List<string>()
                {
                    string.Format("B{0}:{1}{2}",BEGIN_ROW + 6,colName,BEGIN_ROW+7), string.Format("B{0}:{1}{2}",BEGIN_ROW + 9,colName,BEGIN_ROW+10)
                };
                // Shades rows 11–12 and 14–15, the cross-group old and new sums.
                ReportUtils.DecoratorFontRange(sheet, strLst.ToArray<string>(), System.Drawing.Color.FromArgb(253, 233, 217));
                strLst = new List<string>()
                {
                    string.Format("B{0}:{1}{2}",BEGIN_ROW+60,colName,BEGIN_ROW+60+7)
                };
                // Covers rows 65–72, the amount and ratio rows.
                ReportUtils.DecoratorFontRange(sheet, strLst.ToArray<string>(), ORANGE_SECTION);
                // Marks each group's total, its old subtotal and its new subtotal, from rows 16–17
                // and 20 through to row 62.
                strLst = new List<string>()
                {
                    string.Format("B{0}:{1}{2}",BEGIN_ROW+11,colName,BEGIN_ROW+12),
                    string.Format("B{0}:{1}{2}",BEGIN_ROW+15,colName,BEGIN_ROW+15),string.Format("B{0}:{1}{2}",BEGIN_ROW+18,colName,BEGIN_ROW+19),
                    string.Format("B{0}:{1}{2}",BEGIN_ROW+22,colName,BEGIN_ROW+22),string.Format("B{0}:{1}{2}",BEGIN_ROW+25,colName,BEGIN_ROW+26),
                    string.Format("B{0}:{1}{2}",BEGIN_ROW+29,colName,BEGIN_ROW+29),string.Format("B{0}:{1}{2}",BEGIN_ROW+32,colName,BEGIN_ROW+33),
                    string.Format("B{0}:{1}{2}",BEGIN_ROW+36,colName,BEGIN_ROW+36),string.Format("B{0}:{1}{2}",BEGIN_ROW+39,colName,BEGIN_ROW+40),
                    string.Format("B{0}:{1}{2}",BEGIN_ROW+43,colName,BEGIN_ROW+43),string.Format("B{0}:{1}{2}",BEGIN_ROW+46,colName,BEGIN_ROW+47),
                    string.Format("B{0}:{1}{2}",BEGIN_ROW+50,colName,BEGIN_ROW+50),string.Format("B{0}:{1}{2}",BEGIN_ROW+53,colName,BEGIN_ROW+54),
                    string.Format("B{0}:{1}{2}",BEGIN_ROW+57,colName,BEGIN_ROW+57)
                };
                ReportUtils.DecoratorFontRange(sheet, strLst.ToArray<string>(), System.Drawing.Color.FromArgb(147, 205, 221));
                strLst = new List<string>()
                {
                    string.Format("A{0}:{1}{2}",BEGIN_ROW+68,colName,BEGIN_ROW+68+reportDTO.sourceOriginList.Count)
                };
                // Starts in column A so the source names are shaded too, across rows 73 to 73+n.
                ReportUtils.DecoratorFontRange(sheet, strLst.ToArray<string>(), System.Drawing.Color.FromArgb(250, 192, 144));
                strLst = new List<string>()
                {
                    string.Format("B{0}:{1}{2}",BEGIN_ROW+69 + reportDTO.sourceOriginList.Count,colName,BEGIN_ROW+69+ reportDTO.sourceOriginList.Count+7)
                };
                // Shades the seven-row block headed at 74+n.
                ReportUtils.DecoratorFontRange(sheet, strLst.ToArray<string>(), System.Drawing.Color.FromArgb(197, 190, 151));
                strLst = new List<string>()
                {
                    string.Format("B{0}:{1}{2}",BEGIN_ROW+77 + reportDTO.sourceOriginList.Count,colName,BEGIN_ROW+77+ reportDTO.sourceOriginList.Count+8)
                };
                // Shades the allergy rows 82+n to 90+n.
                ReportUtils.DecoratorFontRange(sheet, strLst.ToArray<string>(), System.Drawing.Color.FromArgb(148, 139, 84));
            }
            sheet.Cells.EndUpdate();
            // Returns true on every path, whether or not any day data was written.
            return true;
        }

        /// <summary>
        /// Returns six column-B references, starting at rowIndex+14 and stepping by 7, one per
        /// seven-row purchase group. For example, an input of 11 gives B25, B32, B39, B46, B53 and
        /// B60.
        /// </summary>
        private List<string> GetCustomerFormula(int rowIndex)
        {
            var lst = new List<string>();
            int row = rowIndex + 14;
            lst.Add("B" + row);
            row += 7;
            lst.Add("B" + row);
            row += 7;
            lst.Add("B" + row);
            row += 7;
            lst.Add("B" + row);
            row += 7;
            lst.Add("B" + row);
            row += 7;
            lst.Add("B" + row);
            return lst;
        }

    }
}
