using DevExpress.Spreadsheet;
using BriviRen.Common.Report;
using BriviRen.Transformer.Report.DTO;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BriviRen.Report.Provider
{
    /// <summary>
    /// Holds layout state across calls, so one instance should be used for a sheet's header, its
    /// data rows and its summaries, in that order.
    /// </summary>
    public class DailySaleReportProviderExtension
    {
        /// <summary>
        /// Start column of each BA block, appended by PagingBA only in header mode and walked by
        /// PagingBATarget and PagingRemainTarget; this class only ever appends to it, so a second
        /// header pass on the same instance adds the starts again.
        /// </summary>
        public List<int> startBAColNumber = new List<int>();
        /// <summary>
        /// Start column of each axis item, appended by PagingAxis in header mode and read by
        /// PagingPercentAxis; like startBAColNumber it is only appended to here.
        /// </summary>
        public List<int> startAxisColNumber = new List<int>();
        /// <summary>
        /// Column index where the BA blocks begin; the fixed day columns use indices 1 to
        /// startColumn - 2 (1 to 21), and column startColumn - 1 is left empty between them and the
        /// BA blocks.
        /// </summary>
        private int startColumn = 23;
        /// <summary>
        /// Index of the fixed column that gets no header label; DecorateHeaderRange styles row 5 on
        /// either side of it and PagingEndTotal starts summing just after it.
        /// </summary>
        public int splitColumnNumber = 8;
        /// <summary>
        /// Next free column after the BA part, as returned by PagingBA (via PagingSheet) or by the
        /// counter methods on the total sheet; in both cases index - 1 is a gap column, which
        /// PagingEndTotal skips.
        /// </summary>
        public int index;
        /// <summary>
        /// Running count of BA columns across all counters on the total sheet: reset by
        /// PagingTotalSheet, raised once per BA by PagingTotalSheetCounterHeader, and used by
        /// PagingTotalSheetCounterData as the number of cells to fill per row.
        /// </summary>
        public int totalBA;
        /// <summary>
        /// Column returned by the latest PagingAxis or PagingTotalSheetAxisData call; PagingSheet
        /// returns it, DecorateSheet formats up to it, and PagingTotalSheetAxisData loops up to it.
        /// </summary>
        public int last;
        /// <summary>
        /// Service-column count: reset to 0 at the start of each PagingBA call but set again only
        /// inside the service loops, so it holds the count of the last BA that had services.
        /// PagingTotalSheetCounterData uses it as the per-BA stride on every counter sheet.
        /// </summary>
        public int listcount { get; set; }
        /// <summary>
        /// Writes the header when GenereateHeader is true (row is then ignored: labels go on row 5
        /// and axis names on row 4), otherwise one day's data row at row. Returns last, the column
        /// after the axis items; if an exception is caught before last is assigned, the value left
        /// by the previous call is returned.
        /// </summary>
        public int PagingSheet(DailySaleReportProvider_bk provider, DailyReportDTO reportDTO
            , Worksheet mainSheet, int row, bool GenereateHeader, SheetInformation supportData)
        {
            try
            {
                // The title block and fixed labels go first; the BA blocks then start at
                // startColumn, and the axis blocks start at the column PagingBA returns.
                if (GenereateHeader)
                {
                    FillReportColumnTitle(mainSheet, reportDTO);
                    index = PagingBA(provider, mainSheet, reportDTO.BAInformation,
                        5, startColumn, GenereateHeader, reportDTO.ListServicesName);
                    last = PagingAxis(provider, mainSheet, reportDTO.AxisInformation
                        , 5, index, GenereateHeader);
                }
                else
                {
                    // Cell writes are batched between BeginUpdate and EndUpdate; the finally keeps
                    // EndUpdate paired even when a write throws, and the outer catch then logs the
                    // exception.
                    mainSheet.Cells.BeginUpdate();
                    try
                    {
                    // Column A holds the day label; the % Timing and remaining-days formulas later
                    // count non-empty A cells over the data rows as the number of days.
                    mainSheet.Cells[string.Format("A{0}", row)].SetValue(ReportUtils.FormatNumber(reportDTO.Day) + " - " + ReportUtils.GetMonth(reportDTO.RealMonth));
                    mainSheet.Cells[string.Format("B{0}", row)].SetValue(reportDTO.Amount);
                    mainSheet.Cells[string.Format("C{0}", row)].SetValue(reportDTO.ServiceAmount);
                    // D and E divide the VAT-inclusive amounts in B and C by the divisor in D3,
                    // which FillReportColumnTitle sets to 1.1; for example B = 1,100,000 gives D =
                    // 1,000,000.
                    mainSheet.Cells[string.Format("D{0}", row)].Formula = string.Format("=B{0}/$D$3", row);
                    mainSheet.Cells[string.Format("E{0}", row)].Formula = string.Format("=C{0}/$D$3", row);
                    // F is a running total of D + E. Row 6 is the first data row and has no
                    // earlier F to add; row 7 gets =+D7+E7+F6, and so on.
                    if (row == 6)
                    {
                        mainSheet.Cells[string.Format("F{0}", row)].Formula = string.Format("=+D{0}+E{0}", row);
                    }
                    else
                    {
                        mainSheet.Cells[string.Format("F{0}", row)].Formula = string.Format("=+D{0}+E{0}+F{1}", row, row - 1);
                    }
                    mainSheet.Cells[string.Format("G{0}", row)].Formula = string.Format("=D{0}/$E$3", row);
                    mainSheet.Cells[string.Format("G{0}", row)].NumberFormat = "#,##0";
                    mainSheet.Cells[string.Format("I{0}", row)].Formula = string.Format("=+D{0}", row);

                    mainSheet.Cells[string.Format("J{0}", row)].SetValue(reportDTO.Units);
                    mainSheet.Cells[string.Format("K{0}", row)].SetValue(reportDTO.ServiceUnit);
                    mainSheet.Cells[string.Format("L{0}", row)].SetValue(reportDTO.NumberTransaction);
                    mainSheet.Cells[string.Format("M{0}", row)].SetValue(reportDTO.OldCustomerTransaction);
                    mainSheet.Cells[string.Format("N{0}", row)].SetValue(reportDTO.NewCustomerTransaction);
                    mainSheet.Cells[string.Format("O{0}", row)].SetValue(reportDTO.OneTimeCustomerTransaction);
                    mainSheet.Cells[string.Format("P{0}", row)].SetValue(reportDTO.ForeignerCustomerTransaction);
                    mainSheet.Cells[string.Format("Q{0}", row)].SetValue(reportDTO.whoseSaleCustomerTransaction);
                    
                    mainSheet.Cells[string.Format("T{0}", row)].Formula = string.Format("=IFERROR(+G{0}/I{0},\"\")", row);
                    mainSheet.Cells[string.Format("U{0}", row)].Formula = string.Format("=IFERROR(+H{0}/I{0},\"\")", row);

                    // This day's BA and axis blocks follow on the same row; index and last are
                    // overwritten on every row, so after the final row they hold that row's column
                    // positions.
                    index = PagingBA(provider, mainSheet, reportDTO.BAInformation
                        , row, startColumn, GenereateHeader);
                    last = PagingAxis(provider, mainSheet, reportDTO.AxisInformation
                        , row, index, GenereateHeader);
                    // Registers this sheet only once, with endCol set to the column PagingBA
                    // returned, which is where the axis block starts; GetAxisFormat later adds
                    // offsets to this endCol when the total sheet references this sheet's axis
                    // columns.
                    if (!supportData.SheetNameDetailColection.ContainsKey(mainSheet.Name))
                    {
                        supportData.SheetNameDetailColection.Add(mainSheet.Name, new Location
                        {
                            endCol = index
                        });
                    }
                    }
                    finally
                    {
                        mainSheet.Cells.EndUpdate();
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Write(ex, "Report");
            }
            return last;
        }

        /// <summary>
        /// Writes the title (brand, month, year) in A1, the counter in A2, month and year in A3,
        /// the divisors D3 = 1.1 and E3 = 1000, and the fixed column labels on row 5.
        /// </summary>
        private void FillReportColumnTitle(Worksheet mainSheet, DailyReportDTO reportDTO)
        {
            string titleTemplate = "{0} DAILY SALES {1} - {2}";
            string counterTemplate = "Counter: {0}";
            string label_AHCumulative = "Cumulative";
            // The brand is looked up from the counter code cut from reportDTO.Counter with '-' as
            // separator, and the result is logged before it is used in the title.
            string counter = ReportUtils.GetCounterCode(reportDTO.Counter, '-');
            string brand = ReportUtils.GetCounterBrand(counter.Trim());
            Logger.Write(string.Format("Get counter brand of counter {0} is {1} ", counter, brand), "Report");
            mainSheet.Cells["A1"].SetValue(string.Format(titleTemplate, brand.ToUpper()
                , ReportUtils.GetMonth(reportDTO.Month).ToUpper(), reportDTO.Year));
            mainSheet["A1:D1"].Font.Bold = true;
            mainSheet["A1:D1"].Font.Size = 15;
            mainSheet.Cells["A2"].SetValue(string.Format(counterTemplate, reportDTO.Counter));
            mainSheet.Cells["A3"].SetValue(string.Format("{0} - {1}", ReportUtils.GetMonth(reportDTO.Month).ToUpper()
                , reportDTO.Year));
            mainSheet["A2:D3"].Font.Bold = true;
            mainSheet["A2:D3"].Font.Size = 13;
            // D3 and E3 must stay in these cells, because formulas throughout this class refer to
            // $D$3, $E$3 or D3 by fixed address.
            mainSheet.Cells["D3"].SetValue(1.1);
            mainSheet.Cells["E3"].SetValue(1000);

            //Gen Header
            List<string> nameColumnList = new List<string>();
            // Labels are listed in column order from index 1, so the year is the label for column
            // index 1; the entry at position splitColumnNumber - 1 is never written because the
            // loop skips that column.
            nameColumnList.Add(reportDTO.Year.ToString());
            nameColumnList.Add("Sales Result (with VAT)");
            nameColumnList.Add("Service Result (with VAT)");
            nameColumnList.Add("Net Result Retail");
            nameColumnList.Add("Net Result Service");
            nameColumnList.Add(label_AHCumulative);
            nameColumnList.Add(" ");
            nameColumnList.Add(" ");
            nameColumnList.Add("DAILY");
            nameColumnList.Add("UNITS Retail");
            nameColumnList.Add("UNITS Service");
            nameColumnList.Add("TXNS");
            nameColumnList.Add("Old Customers");
            nameColumnList.Add("New Customers");
            nameColumnList.Add("One Time Customers");
            nameColumnList.Add("Foreigner Customers");
            nameColumnList.Add("Whose Sale Customers");
            nameColumnList.Add("Express");
            nameColumnList.Add("Expert");
            nameColumnList.Add("APT");
            nameColumnList.Add("UPT");

            // Writes 20 of the 21 labels: i runs from 1 to startColumn - 2 (21), skips
            // splitColumnNumber, and puts nameColumnList[i - 1] in column i on row 5.
            for (int i = 1; i < startColumn - 1; i++)
            {
                if (i != splitColumnNumber)
                {
                    var colName = ReportUtils.ConvertIndexToColunmName(i);
                    mainSheet.Cells[colName + 5].SetValue(nameColumnList[i - 1]);
                }
            }
            DecorateHeaderRange(mainSheet);
        }

        /// <summary>
        /// Decorates row 5 as two ranges, from A5 to the column at index splitColumnNumber - 2 and
        /// from splitColumnNumber + 1 to startColumn - 2 (6, then 9 to 21 with the current values),
        /// with Orange, thin borders and centred text.
        /// </summary>
        private void DecorateHeaderRange(Worksheet mainSheet)
        {
            //Decorate for range
            ReportUtils.DecoratorRange(mainSheet, (string.Format("A5:{0}5;{1}5:{2}5",
                ReportUtils.ConvertIndexToColunmName(splitColumnNumber - 2),
                ReportUtils.ConvertIndexToColunmName(splitColumnNumber + 1),
                ReportUtils.ConvertIndexToColunmName(startColumn - 2)).Split(';')), System.Drawing.Color.Orange, BorderLineStyle.Thin);
            ReportUtils.FormatAlignment(mainSheet, (string.Format("A5:{0}5;{1}5:{2}5",
                ReportUtils.ConvertIndexToColunmName(splitColumnNumber - 2),
                ReportUtils.ConvertIndexToColunmName(splitColumnNumber + 1),
                ReportUtils.ConvertIndexToColunmName(startColumn - 2)).Split(';')), SpreadsheetVerticalAlignment.Center, SpreadsheetHorizontalAlignment.Center);
        }

        /// <summary>
        /// Lays out one block per BA from col: five fixed columns (net value, amount, unit, trans,
        /// new customer) followed by one column per service, then a totals block after the last BA.
        /// Header mode writes labels on row; data mode writes values and cross-BA sums. Returns the
        /// start of the totals block plus 7 + listcount; a null list returns col unchanged.
        /// </summary>
        public int PagingBA(DailySaleReportProvider_bk provider, Worksheet sheet, List<DRForBADTO> list, int row, int col, bool HeaderGenerate, List<string> srvList = null)
        {
            // Resetting listcount makes a BA list with no services advance exactly servicenum (5)
            // columns per BA.
            listcount = 0;
            // servicenum is the number of fixed columns per BA, not a count of services.
            int servicenum = 5;
            if (list == null)
            {
                return col;
            }
            try
            {
                var unitlist = new List<int>();
                // Inside this method the loop variable index hides the index field.
                for (int index = 0; index < list.Count; index++)
                {
                    var columnname = ReportUtils.ConvertIndexToColunmName(col);
                    var columnname2 = ReportUtils.ConvertIndexToColunmName(col + 1);
                    var columnname3 = ReportUtils.ConvertIndexToColunmName(col + 2);
                    var columnname4 = ReportUtils.ConvertIndexToColunmName(col + 3);
                    var columnname5 = ReportUtils.ConvertIndexToColunmName(col + 4);
                    var columnname6 = string.Empty;
                    ReportUtils.SetColumnWidth(sheet, new string[] { columnname, columnname2, columnname5 }, 400);
                    if (HeaderGenerate)
                    {
                        // Start columns are recorded only in header mode, and PagingBATarget and
                        // PagingRemainTarget later walk them.
                        startBAColNumber.Add(col);
                        sheet.Cells[columnname + row.ToString()].SetValue(list.ElementAt(index).Name);
                        sheet[string.Format("{0}:{1}", columnname + row.ToString(),
                        columnname2 + row.ToString())].Merge();
                        sheet.Cells[columnname3 + row.ToString()].SetValue("Unit");
                        sheet.Cells[columnname4 + row.ToString()].SetValue("Trans");
                        sheet.Cells[columnname5 + row.ToString()].SetValue("New Customer");
                        ReportUtils.FormatAlignment(sheet, new string[] { columnname3 + row.ToString(), columnname4 + row.ToString(), columnname5 + row.ToString() }, SpreadsheetVerticalAlignment.Center, SpreadsheetHorizontalAlignment.Center);
                        // Every BA uses the same srvList, so each header block is 5 +
                        // srvList.Count columns wide.
                        if (srvList != null && srvList.Count > 0)
                        {
                            for (int i = 0; i < srvList.Count; i++)
                            {
                                listcount = srvList.Count;
                                columnname6 = ReportUtils.ConvertIndexToColunmName(col + servicenum + i);
                                sheet.Cells[columnname6 + row.ToString()].SetValue(srvList.ElementAt(i));
                                sheet.Cells[columnname6 + row.ToString()].Alignment.WrapText = true;
                                ReportUtils.SetColumnWidth(sheet, columnname6, 400);
                            }
                        }
                        // Decorates the BA's label cells from its name to the last service label
                        // with Azure.
                        ReportUtils.DecoratorRange(sheet, new string[] { (string.Format("{0}:{1}", (columnname + row.ToString()), (columnname6 + row.ToString()))) },
                           System.Drawing.Color.Azure, BorderLineStyle.Thin);

                        // The total labels follow the current BA. The next BA starts exactly at
                        // col + 5 + listcount and writes over them, so only the labels written
                        // after the final BA remain, and that is where the data-mode totals go.
                        columnname6 = ReportUtils.ConvertIndexToColunmName(col + servicenum + listcount);
                        columnname = columnname6;
                        sheet.Cells[columnname6 + row.ToString()].SetValue("Total");
                        ReportUtils.FormatAlignment(sheet, new string[] { columnname6 + row.ToString() }, SpreadsheetVerticalAlignment.Center, SpreadsheetHorizontalAlignment.Center);
                        columnname6 = ReportUtils.ConvertIndexToColunmName(col + servicenum + listcount + 1);
                        sheet.Cells[columnname6 + row.ToString()].SetValue("No VAT");
                        ReportUtils.FormatAlignment(sheet, new string[] { columnname6 + row.ToString() }, SpreadsheetVerticalAlignment.Center, SpreadsheetHorizontalAlignment.Center);
                        columnname6 = ReportUtils.ConvertIndexToColunmName(col + servicenum + listcount + 2);
                        sheet.Cells[columnname6 + row.ToString()].SetValue("Total Unit");
                        ReportUtils.FormatAlignment(sheet, new string[] { columnname6 + row.ToString() }, SpreadsheetVerticalAlignment.Center, SpreadsheetHorizontalAlignment.Center);
                        columnname6 = ReportUtils.ConvertIndexToColunmName(col + servicenum + listcount + 3);
                        sheet.Cells[columnname6 + row.ToString()].SetValue("Total Trans");
                        ReportUtils.FormatAlignment(sheet, new string[] { columnname6 + row.ToString() }, SpreadsheetVerticalAlignment.Center, SpreadsheetHorizontalAlignment.Center);
                        columnname6 = ReportUtils.ConvertIndexToColunmName(col + servicenum + listcount + 4);
                        sheet.Cells[columnname6 + row.ToString()].SetValue("Total New Customer");
                        ReportUtils.FormatAlignment(sheet, new string[] { columnname6 + row.ToString() }, SpreadsheetVerticalAlignment.Center, SpreadsheetHorizontalAlignment.Center);
                        if (srvList != null && srvList.Count > 0)
                        {
                            for (int i = 0; i < srvList.Count; i++)
                            {
                                // Service totals follow the five total labels: col + 10 +
                                // listcount + i equals the totals start + 5 + i.
                                columnname6 = ReportUtils.ConvertIndexToColunmName(col + 10 + i + listcount);
                                sheet.Cells[columnname6 + row.ToString()].SetValue("Total " + srvList.ElementAt(i));
                                sheet.Cells[columnname6 + row.ToString()].Alignment.WrapText = true;
                                ReportUtils.SetColumnWidth(sheet, columnname6, 400);
                            }
                        }
                        ReportUtils.DecoratorRange(sheet, new string[] { (string.Format("{0}:{1}", (columnname + row.ToString()), (columnname6 + row.ToString()))) },
                           System.Drawing.Color.Bisque, BorderLineStyle.Thin);
                    }
                    else
                    {
                        // Data mode puts the amount in the second column and its net value (amount
                        // / $D$3) in the first, under the header where the BA name is merged
                        // across both.
                        var BA = list.ElementAt(index);
                        sheet.Cells[columnname2 + row.ToString()].SetValue(BA.Amount);
                        // The amount cell's colour alternates from BA to BA; the toggle is shared
                        // with the other methods, so the first colour depends on earlier calls.
                        if (Even)
                        {
                            Even = false;
                            ReportUtils.DecoratorRange(sheet, new string[] { (string.Format("{0}", (columnname2 + row.ToString()))) },
                                System.Drawing.Color.LightSteelBlue, BorderLineStyle.Thin);
                        }
                        else
                        {
                            Even = true;
                            ReportUtils.DecoratorRange(sheet, new string[] { (string.Format("{0}", (columnname2 + row.ToString()))) },
                                          System.Drawing.Color.DarkSeaGreen, BorderLineStyle.Thin);
                        }

                        sheet.Cells[columnname + row.ToString()].Formula = string.Format("={0}/$D$3", columnname2 + row.ToString());
                        sheet.Cells[columnname3 + row.ToString()].SetValue(BA.Unit);
                        sheet.Cells[columnname4 + row.ToString()].SetValue(BA.Transaction);
                        sheet.Cells[columnname5 + row.ToString()].SetValue(BA.NewCustomer);
                        ReportUtils.DecoratorRange(sheet, (string.Format(
                            "{0}{1};{2}{1};{3}{1};{4}{1}", columnname, row, columnname3,
                            columnname4, columnname5).Split(';')), System.Drawing.Color.WhiteSmoke, BorderLineStyle.Thin);

                        // unitlist keeps each BA's start column so the totals loop can sum the
                        // same offset across all BAs.
                        unitlist.Add(col);
                        if (BA.Services != null && BA.Services.Count > 0)
                        {
                            for (int i = 0; i < BA.Services.Count; i++)
                            {
                                // listcount changes only when a BA has services; a BA without
                                // services keeps the previous value as its stride.
                                listcount = BA.Services.Count;
                                columnname = ReportUtils.ConvertIndexToColunmName(col + servicenum + i);
                                sheet.Cells[columnname + row.ToString()].SetValue(BA.Services.ElementAt(i));
                                ReportUtils.DecoratorRange(sheet, new string[] { (string.Format("{0}{1}", columnname, row)) }, System.Drawing.Color.WhiteSmoke, BorderLineStyle.Thin);
                            }
                        }
                    }
                    // Moves to the next BA block: with two services a block at 23 moves col to 30.
                    col += servicenum + listcount;
                }
                // Totals block, one column per offset 0 to listcount + 4. Offsets 0 and 1 go to
                // swapped columns, so summed amounts sit under Total and summed net values under
                // No VAT. Example with BAs at 23 and 28 and no services: col is 33, column 33 sums
                // columns 24 and 29, column 34 sums 23 and 28, and 35 to 37 sum offsets 2 to 4.
                if (!HeaderGenerate)
                {
                    for (int index = 0; index < listcount + 5; index++)
                    {
                        var columnname = string.Empty;
                        if (index == 0)
                        {
                            columnname = ReportUtils.ConvertIndexToColunmName(col + 1);
                        }
                        else if (index == 1)
                        {
                            columnname = ReportUtils.ConvertIndexToColunmName(col);
                        }
                        else
                        {
                            columnname = ReportUtils.ConvertIndexToColunmName(col + index);
                        }
                        ReportUtils.SetColumnWidth(sheet, columnname, 400);
                        var sumformat = string.Empty;
                        for (int i = 0; i < unitlist.Count; i++)
                        {
                            sumformat += ReportUtils.ConvertIndexToColunmName(unitlist.ElementAt(i) + index) + "{0}+";
                        }
                        // Drops the trailing '+', and string.Format then fills each {0} with row.
                        // With an empty BA list unitlist is empty, Substring gets length -1 and
                        // throws; the catch logs it and col is returned without the final advance.
                        sumformat = sumformat.Substring(0, sumformat.Length - 1);
                        sumformat = string.Format(sumformat, row);
                        sheet.Cells[columnname + row.ToString()].Formula = string.Format("={0}", sumformat);

                        ReportUtils.DecoratorRange(sheet, new string[] { (string.Format("{0}", (columnname + row.ToString()))) },
                                          System.Drawing.Color.WhiteSmoke, BorderLineStyle.Thin);
                    }
                }
                // From the totals start C the result is C + 7 + listcount: data totals fill C to C
                // + 4 + listcount, and C + 6 + listcount is the gap column that PagingEndTotal
                // skips as index - 1.
                col += servicenum + 2 + listcount;
            }
            catch (Exception ex)
            {
                Logger.Write(ex, "Report");
            }
            return col;
        }

        /// <summary>
        /// Lays out three columns per axis item from col: net value, amount and units. Header mode
        /// writes the item name merged over the three columns on row - 1 and labels on row; data
        /// mode writes values, then two total columns after the items. Returns the column after the
        /// last item, which is where the first total column sits; a null list returns col
        /// unchanged.
        /// </summary>
        public int PagingAxis(DailySaleReportProvider_bk provider, Worksheet sheet, List<DRForAxisDTO> list, int row, int col, bool HeaderGenerate)
        {
            if (list == null)
            {
                return col;
            }

            try
            {
                List<string> remainunitlist = new List<string>();
                List<string> remainvaluelist = new List<string>();
                for (int index = 0; index < list.Count; index++)
                {
                    var columnname = ReportUtils.ConvertIndexToColunmName(col);
                    var columnname2 = ReportUtils.ConvertIndexToColunmName(col + 1);
                    var columnname3 = ReportUtils.ConvertIndexToColunmName(col + 2);
                    if (HeaderGenerate)
                    {
                        // The name goes one row above row, so with the header row 5 it lands on
                        // row 4.
                        sheet.Cells[columnname + (row - 1).ToString()].SetValue(list.ElementAt(index).Name);
                        sheet.Cells[columnname + (row - 1).ToString()].AutoFitColumns();
                        sheet.Cells[columnname3 + row.ToString()].SetValue("Units");
                        ReportUtils.SetColumnWidth(sheet, new string[] { columnname, columnname2 }, 400);
                        sheet.Cells[columnname + row.ToString()].SetValue("Value");
                        ReportUtils.DecoratorRange(sheet, (string.Format("{0}:{1}",
                          (columnname + row.ToString()), (columnname3 + row.ToString()))).Split(';'), System.Drawing.Color.WhiteSmoke, BorderLineStyle.Thin);
                        sheet[string.Format("{0}:{1}", (columnname + (row - 1).ToString()), (columnname3 + (row - 1).ToString()))].Merge();
                        List<string> headerRanges = new List<string>();
                        headerRanges.Add(string.Format("{0}:{1}", (columnname + (row - 1).ToString()), (columnname3 + (row - 1).ToString())));
                        headerRanges.Add(string.Format("{0}:{1}", (columnname + row.ToString()), (columnname3 + row.ToString())));
                        // Header colours alternate per axis item through the shared Even toggle.
                        if (Even)
                        {
                            Even = false;
                            ReportUtils.DecoratorRange(sheet, headerRanges.ToArray(), System.Drawing.Color.LightSalmon, BorderLineStyle.Thin);
                        }
                        else
                        {
                            Even = true;
                            ReportUtils.DecoratorRange(sheet, headerRanges.ToArray(), System.Drawing.Color.LightSeaGreen, BorderLineStyle.Thin);
                        }
                        startAxisColNumber.Add(col);
                    }
                    else
                    {
                        // The first column holds the net value of the amount in the second column,
                        // divided by $D$3 as in the BA blocks.
                        sheet.Cells[columnname + row.ToString()].Formula = string.Format("={0}/$D$3", (columnname2 + row.ToString()));
                        ReportUtils.DecoratorRange(sheet, (string.Format("{0}", (columnname + row.ToString()))).Split(';'), System.Drawing.Color.WhiteSmoke, BorderLineStyle.Thin);
                        sheet.Cells[columnname2 + row.ToString()].SetValue(list.ElementAt(index).Amount);
                        sheet.Cells[columnname3 + row.ToString()].SetValue(list.ElementAt(index).Units);
                        ReportUtils.DecoratorRange(sheet, (string.Format("{0}:{1}",
                        (columnname2 + row.ToString()), (columnname3 + row.ToString()))).Split(';'), System.Drawing.Color.LightGray, BorderLineStyle.Thin);
                        // remainunitlist gathers each item's first (net) column and
                        // remainvaluelist its units column; the totals below sum these lists.
                        remainunitlist.Add(columnname);
                        remainvaluelist.Add(columnname3);
                    }
                    col += 3;
                }

                // Column col sums the net columns and col + 1 the units columns; with items at 40
                // and 43, col is 46 and sums the cells in columns 40 and 43, and 47 sums those in
                // 42 and 45.
                if (!HeaderGenerate)
                {
                    var columnname = ReportUtils.ConvertIndexToColunmName(col);
                    ReportUtils.SetColumnWidth(sheet, columnname, 400);
                    var sumformat = string.Empty;
                    for (int i = 0; i < remainunitlist.Count; i++)
                    {
                        sumformat += (remainunitlist.ElementAt(i) + "{0}+");
                    }
                    // As in PagingBA, an empty item list makes Substring throw, and the catch logs
                    // it.
                    sumformat = sumformat.Substring(0, sumformat.Length - 1);
                    sumformat = string.Format(sumformat, row);

                    sheet.Cells[columnname + row.ToString()].Formula = string.Format("={0}", sumformat);
                    ReportUtils.DecoratorRange(sheet, (string.Format("{0}", (columnname + row.ToString()))).Split(';'), System.Drawing.Color.WhiteSmoke, BorderLineStyle.Thin);

                    columnname = ReportUtils.ConvertIndexToColunmName(col + 1);
                    sumformat = string.Empty;
                    for (int i = 0; i < remainvaluelist.Count; i++)
                    {
                        sumformat += (remainvaluelist.ElementAt(i) + "{0}+");
                    }
                    sumformat = sumformat.Substring(0, sumformat.Length - 1);
                    sumformat = string.Format(sumformat, row);

                    sheet.Cells[columnname + row.ToString()].Formula = string.Format("={0}", sumformat);
                    ReportUtils.SetColumnWidth(sheet, columnname, 400);
                    ReportUtils.DecoratorRange(sheet, (string.Format("{0}", (columnname + row.ToString()))).Split(';'), System.Drawing.Color.WhiteSmoke, BorderLineStyle.Thin);
                }
            }
            catch (Exception ex)
            {
                Logger.Write(ex, "Report");
            }
            return col;
        }

        /// <summary>
        /// Writes the Total row at row, then Target, % and % Timing on the next three rows. Sums
        /// run from row 6 to row - 1, so row must be the row after the last data row. With IsTotal
        /// false the target comes from saleTarget; with true it sums the Total-row B cells of the
        /// counter sheets. Returns true even when an exception was logged.
        /// </summary>
        public bool PagingEndTotal(DailySaleReportProvider_bk provider, Worksheet mainSheet, int row, SheetInformation supportData, int endCol
            , bool IsTotal = false, decimal saleTarget = 0)
        {
            try
            {
                mainSheet.Cells[string.Format("A{0}", row)].SetValue("Total");
                mainSheet.Cells[string.Format("B{0}", row)].Formula = string.Format("=SUM(B6:B{0})", row - 1);
                mainSheet.Cells[string.Format("C{0}", row)].Formula = string.Format("=SUM(C6:C{0})", row - 1);
                mainSheet.Cells[string.Format("D{0}", row)].Formula = string.Format("=SUM(D6:D{0})", row - 1);
                mainSheet.Cells[string.Format("E{0}", row)].Formula = string.Format("=SUM(E6:E{0})", row - 1);
                // F is already cumulative, so the Total row repeats the last data row's F instead
                // of summing it.
                mainSheet.Cells[string.Format("F{0}", row)].Formula = string.Format("=F{0}", row - 1);
                // Sums every column from splitColumnNumber + 1 to endCol + 1 except the gap
                // columns startColumn - 1 and index - 1; when endCol is the value PagingAxis
                // returned, endCol + 1 is the second axis total column.
                for (int index = splitColumnNumber + 1; index <= endCol + 1; index++)
                {
                    if (index != startColumn - 1 && index != this.index - 1)
                    {
                        var column = ReportUtils.ConvertIndexToColunmName(index);
                        mainSheet.Cells[string.Format("{0}{1}", column, row)].Formula = string.Format("=SUM({0}6:{0}{1})", column, row - 1);
                        ReportUtils.DecoratorRange(mainSheet, new string[] { (string.Format("{0}{1}", column, row)) }, System.Drawing.Color.WhiteSmoke, BorderLineStyle.Thin);
                    }
                }
                row++;
                mainSheet.Cells[string.Format("A{0}", row)].SetValue("Target");
                ReportUtils.DecoratorRange(mainSheet, (string.Format("A{0}:D{1}", row, row + 2)).Split(';'), System.Drawing.Color.LightGray, BorderLineStyle.Thin);
                if (!IsTotal)
                {
                    // For a counter sheet D holds the target divided by the D3 divisor and B
                    // multiplies it back, so saleTarget 1,100,000 shows D = 1,000,000 and B =
                    // 1,100,000; the decimal goes into the formula text through string.Format.
                    mainSheet.Cells[string.Format("B{0}", row)].Formula = string.Format("=D{0}*$D$3", row);
                    mainSheet.Cells[string.Format("B{0}", row)].NumberFormat = "_(* #,##0_);_(* (#,##0);_(* \" - \"_);_(@_)";
                    mainSheet.Cells[string.Format("D{0}", row)].Formula = string.Format("={0}/$D$3", saleTarget);
                    mainSheet.Cells[string.Format("D{0}", row)].NumberFormat = "_(* #,##0_);_(* (#,##0);_(* \" - \"_);_(@_)";
                }
                else
                {
                    string sumFormat = string.Empty;
                    // On the total sheet B adds one reference per counter: GetAxisFormat with
                    // count -1 points to column B on the row after that sheet's recorded lastRow,
                    // so each key needs a SheetNameDetailColection entry whose lastRow is set.
                    foreach (var key in supportData.SheetNameCollection.Keys)
                    {
                        sumFormat += GetAxisFormat(key, row, supportData, -1, true) + ",";
                    }
                    sumFormat = sumFormat.Substring(0, sumFormat.Length - 1);
                    mainSheet.Cells[string.Format("B{0}", row)].Formula = string.Format("=SUM({0})", sumFormat);
                    mainSheet.Cells[string.Format("B{0}", row)].NumberFormat = "_(* #,##0_);_(* (#,##0);_(* \" - \"_);_(@_)";
                    mainSheet.Cells[string.Format("D{0}", row)].Formula = string.Format("=B{0}/$D$3", row);
                    mainSheet.Cells[string.Format("D{0}", row)].NumberFormat = "_(* #,##0_);_(* (#,##0);_(* \" - \"_);_(@_)";
                }
                row++;
                mainSheet.Cells[string.Format("A{0}", row)].SetValue("%");
                // % compares achieved net (D + E of the Total row) with the net target in D of the
                // Target row; IFERROR leaves it empty when that division fails, for example on a
                // zero target.
                mainSheet.Cells[string.Format("D{0}", row)].Formula = string.Format("=IFERROR((D{0}+E{0})/D{1},\"\")", row - 2, row - 1);
                mainSheet.Cells[string.Format("D{0}", row)].NumberFormat = "0.00%";
                row++;
                mainSheet.Cells[string.Format("A{0}", row)].SetValue("% Timing");
                // Here row - 4 is the last data row, so this divides the number of numeric B cells
                // by the number of non-empty day labels in A over the data rows; 12 out of 30
                // gives 40%.
                mainSheet.Cells[string.Format("D{0}", row)].Formula = string.Format("=COUNT(B6:B{0})/COUNTIF(A6:A{0},\"<>\")", row - 4);
                mainSheet.Cells[string.Format("D{0}", row)].NumberFormat = "0.00%";
            }
            catch (Exception ex)
            {
                Logger.Write(ex, "Report");
            }
            return true;
        }

        /// <summary>
        /// Draws borders and number formats over the data area and colours the transaction columns.
        /// For non-total sheets row is first moved back three; on the total sheet PagingTotalSheet
        /// passes the Total row, so the silver band at row + 1 to row + 3 covers Target, % and %
        /// Timing. The number format runs from A6 to the column held in the last field.
        /// </summary>
        public bool DecorateSheet(DailySaleReportProvider_bk provider, Worksheet mainSheet, int row, int endCol, bool isTotal = false)
        {
            if (!isTotal)
            {
                row -= 3;
            }
            List<string> listDec = new List<string>();
            listDec.Add(string.Format("A6:F{0}", row));
            listDec.Add(string.Format("I6:U{0}", row));
            var colName = ReportUtils.ConvertIndexToColunmName(last);
            ReportUtils.DecoratorRange(mainSheet, listDec.ToArray(), System.Drawing.Color.WhiteSmoke, BorderLineStyle.Thin);
            ReportUtils.FormatRange(mainSheet, new string[] { string.Format("A6:{0}{1}", colName, row) }, "_(* #,##0_);_(* (#,##0);_(* \" - \"_);_(@_)");
            // The coloured J to N ranges stop at row - 1, so the row at row keeps only the
            // WhiteSmoke borders, and the J to N data text turns Azure.
            ReportUtils.DecoratorRange(mainSheet, new string[] { (string.Format("J6:L{0}", row - 1)) }, System.Drawing.Color.Green, BorderLineStyle.Thin);
            ReportUtils.DecoratorRange(mainSheet, new string[] { (string.Format("M6:M{0}", row - 1)) }, System.Drawing.Color.OrangeRed, BorderLineStyle.Thin);
            ReportUtils.DecoratorRange(mainSheet, new string[] { (string.Format("N6:N{0}", row - 1)) }, System.Drawing.Color.LightSeaGreen, BorderLineStyle.Thin);
            mainSheet[string.Format("J6:N{0}", row - 1)].Font.Color = System.Drawing.Color.Azure;

            listDec.Clear();
            listDec.Add(string.Format("A{0}:F{1}", row + 1, row + 3));
            ReportUtils.DecoratorRange(mainSheet, listDec.ToArray(), System.Drawing.Color.Silver, BorderLineStyle.Thin);
            // Centres rows 4 and 5 up to the last column, which includes the axis names on row 4.
            mainSheet[string.Format("A4:{0}5", colName)].Alignment.Horizontal = SpreadsheetHorizontalAlignment.Center;

            return true;
        }

        /// <summary>
        /// Sets width 400 on columns 2 to startColumn - 1 (21 columns) and returns true.
        /// </summary>
        public bool PagingWitdhSheet(DailySaleReportProvider_bk provider, Worksheet mainSheet, int row, int endCol)
        {
            string colName = string.Empty;
            for (int index = 2; index <= startColumn - 1; index++)
            {
                colName = ReportUtils.ConvertIndexToColunmName(index);
                ReportUtils.SetColumnWidth(mainSheet, colName, 400);
            }
            return true;
        }

        /// <summary>
        /// Builds the TOTAL sheet for one month's DTOs from all counters: one header column per BA
        /// per counter, a gap column, the first DTO's axis block, then day rows that reference the
        /// counter sheets. A null iGrouping adds and returns an empty unnamed sheet; on an
        /// exception the sheet is returned as far as it got, or null if the Add itself threw.
        /// </summary>
        public Worksheet PagingTotalSheet(DailySaleReportProvider_bk provider,
            IWorkbook workbook, IGrouping<int, DailyReportDTO> iGrouping, SheetInformation supportData)
        {
            Worksheet sheet = null;
            if (iGrouping == null)
            {
                return workbook.Worksheets.Add();
            }
            string name = "TOTAL " + ReportUtils.GetMonth(iGrouping.Key);
            try
            {
                sheet = workbook.Worksheets.Add(name);
                totalBA = 0;
                // Cleared so only this grouping's counters are registered;
                // PagingTotalSheetCounterHeader adds one entry per counter.
                supportData.SheetNameCollection.Clear();
                var countersGroup = iGrouping.GroupBy(x => x.Counter);
                var simpleDTO = iGrouping.ElementAt(0);
                string brand = ReportUtils.GetCounterBrand(ReportUtils.GetCounterCode(simpleDTO.Counter, '-').Trim());
                //Generate Header
                FillReportColumnTitle(sheet, simpleDTO);
                // A1 is rewritten with the same template, and A2 and A3, which
                // FillReportColumnTitle filled from the first DTO's counter, are cleared; D3 and
                // E3 stay as the divisors.
                string titleTemplate = "{0} DAILY SALES {1} - {2}";
                sheet.Cells["A1"].SetValue(string.Format(titleTemplate, brand.ToUpper(), ReportUtils.GetMonth(simpleDTO.Month).ToUpper(),
                    simpleDTO.Year));
                sheet.Cells["A2"].Clear();
                sheet.Cells["A3"].Clear();
                // Counter headers start at startColumn with Even reset to true, and the colour
                // flips after each counter.
                index = startColumn;
                Even = true;
                for (int i = 0; i < countersGroup.Count(); i++)
                {
                    index = PagingTotalSheetCounterHeader(provider, sheet, countersGroup.ElementAt(i),
                        5, index, supportData);
                    Even = !Even;
                }
                // Leaves one gap column between the counter columns and the axis block; FillData
                // adds the same + 1 so the data columns line up with these headers.
                index++;
                // The axis header comes from the first DTO only, so the counter sheets must share
                // its axis list for the offsets used by SumAxis to match.
                last = PagingAxis(provider, sheet, iGrouping.ElementAt(0).AxisInformation
                    , 5, index, true);

                //Generate data rows from row 6
                int initialRow = 6;
                // Data rows start at 6 and are written in three passes, FlagMTD 0, 1, then 2, each
                // ordered by day and grouped per day; each pass continues at the row the previous
                // one returned.
                var dayGroup = iGrouping.Where(x => x.FlagMTD == 0).OrderBy(x => x.Day).GroupBy(x => x.Day);
                initialRow = FillData(provider, dayGroup, sheet, initialRow, supportData);
                dayGroup = iGrouping.Where(x => x.FlagMTD == 1).OrderBy(x => x.Day).GroupBy(x => x.Day);
                initialRow = FillData(provider, dayGroup, sheet, initialRow, supportData);
                dayGroup = iGrouping.Where(x => x.FlagMTD == 2).OrderBy(x => x.Day).GroupBy(x => x.Day);
                initialRow = FillData(provider, dayGroup, sheet, initialRow, supportData);
                DecorateHeaderRange(sheet);
                // Summaries start on the row after the last data row.
                PagingEndTotal(provider, sheet, initialRow, supportData, last, true);
                DecorateSheet(provider, sheet, initialRow, last, true);
                PagingWitdhSheet(provider, sheet, initialRow, last);
                return sheet;
            }
            catch (Exception ex)
            {
                Logger.Write(ex, "Report");
            }
            return sheet;
        }

        /// <summary>
        /// Writes one total-sheet row per day group from row and returns the next free row. Each
        /// formula reads the same row number on every counter sheet, so a day must sit on the same
        /// row there as here. There is no catch here: an empty SheetNameCollection makes Substring
        /// throw into PagingTotalSheet's catch.
        /// </summary>
        private int FillData(DailySaleReportProvider_bk provider, IEnumerable<IGrouping<int, DailyReportDTO>> dayGroup
            , Worksheet mainSheet, int row, SheetInformation supportData)
        {
            for (int dayIndex = 0; dayIndex < dayGroup.Count(); dayIndex++)
            {
                // index restarts at startColumn on every row so the counter columns line up with
                // the header.
                index = startColumn;
                var item = dayGroup.ElementAt(dayIndex);
                // Only the day's first DTO is used, for the day label.
                DailyReportDTO simpleDTO = item.ElementAt(0);
                mainSheet.Cells[string.Format("A{0}", row)].SetValue(ReportUtils.FormatNumber(simpleDTO.Day) + " - " + ReportUtils.GetMonth(simpleDTO.RealMonth));
                string sumFormat = string.Empty;
                // B sums, across the counter sheets, the cell at column index 2 of this row;
                // IsUseSheetDetail false makes the index absolute. C does the same with index 3.
                foreach (var key in supportData.SheetNameCollection.Keys)
                {
                    sumFormat += GetAxisFormat(key, row, supportData, 2, false) + ",";
                }
                sumFormat = sumFormat.Substring(0, sumFormat.Length - 1);
                mainSheet.Cells[string.Format("B{0}", row)].Formula = string.Format("=SUM({0})", sumFormat);

                sumFormat = string.Empty;
                foreach (var key in supportData.SheetNameCollection.Keys)
                {
                    sumFormat += GetAxisFormat(key, row, supportData, 3, false) + ",";
                }
                sumFormat = sumFormat.Substring(0, sumFormat.Length - 1);
                mainSheet.Cells[string.Format("C{0}", row)].Formula = string.Format("=SUM({0})", sumFormat);

                mainSheet.Cells[string.Format("D{0}", row)].Formula = string.Format("=IFERROR(B{0}/$D$3,\"\")", row);
                mainSheet.Cells[string.Format("D{0}", row)].NumberFormat = "#,##0;-#,##0;-";
                mainSheet.Cells[string.Format("E{0}", row)].Formula = string.Format("=IFERROR(C{0}/$D$3,\"\")", row);
                mainSheet.Cells[string.Format("E{0}", row)].NumberFormat = "#,##0;-#,##0;-";
                if (row == 6)
                {
                    mainSheet.Cells[string.Format("F{0}", row)].Formula = string.Format("=+D{0}+E{0}", row);
                }
                else
                {
                    mainSheet.Cells[string.Format("F{0}", row)].Formula = string.Format("=+D{0}+E{0}+F{1}", row, row - 1);
                }
                mainSheet.Cells[string.Format("G{0}", row)].Formula = string.Format("=D{0}/$E$3", row);
                mainSheet.Cells[string.Format("G{0}", row)].NumberFormat = "#,##0;-#,##0;-";
                mainSheet.Cells[string.Format("I{0}", row)].Formula = string.Format("=+D{0}", row);

                // The fixed columns from splitColumnNumber + 2 to startColumn - 2 (10 to 21) are
                // each summed from the same column and row of every counter sheet.
                for (int c = splitColumnNumber + 2; c <= startColumn - 2; c++)
                {
                    sumFormat = string.Empty;
                    foreach (var key in supportData.SheetNameCollection.Keys)
                    {
                        sumFormat += GetAxisFormat(key, row, supportData, c, false) + ",";
                    }
                    sumFormat = sumFormat.Substring(0, sumFormat.Length - 1);

                    var column = ReportUtils.ConvertIndexToColunmName(c);
                    mainSheet.Cells[string.Format("{0}{1}", column, row)].Formula = string.Format("=SUM({0})", sumFormat);
                }
                //Start Create Sale Count of Counter
                index = PagingTotalSheetCounterData(provider, mainSheet, row, index, supportData) + 1;
                // The + 1 above skips the gap column, matching index++ in PagingTotalSheet; the
                // axis sums then run from index to last plus two total columns.
                last = PagingTotalSheetAxisData(provider, mainSheet, row, index, supportData);
                // Even flips once per row, so the counter cells and SumAxis cells alternate colour
                // row by row.
                Even = !Even;
                row++;
            }
            return row;
        }

        /// <summary>
        /// Writes one counter's header on the total sheet: the counter key merged over its BA
        /// columns on row - 1 and one BA name per column on row, from the counter's first DTO.
        /// Registers the span under month name + "-" + CounterAbb, a key that formulas also use as
        /// the sheet name, so the counter sheet must carry that exact name. Returns the column
        /// after the last BA.
        /// </summary>
        private int PagingTotalSheetCounterHeader(DailySaleReportProvider_bk provider, Worksheet mainSheet,
            IGrouping<string, DailyReportDTO> counters, int row, int col, SheetInformation supportData)
        {
            try
            {
                Location loc = new Location();
                loc.startCol = col;
                DailyReportDTO simpleDTO = counters.ElementAt(0);
                var columnname = ReportUtils.ConvertIndexToColunmName(col);
                // MColName is the last BA column, col + count - 1; three BAs from 23 give 25, and
                // iRange covers both header rows over that span.
                var MColName = ReportUtils.ConvertIndexToColunmName(col + simpleDTO.BAInformation.Count - 1);
                var iRange = string.Format("{0}{1}:{2}{3}",
                    columnname, row - 1, MColName, row);
                for (int i = 0; i < simpleDTO.BAInformation.Count; i++)
                {
                    totalBA++;
                    columnname = ReportUtils.ConvertIndexToColunmName(col);
                    ReportUtils.SetColumnWidth(mainSheet, columnname, 400);
                    var cell = string.Format("{0}{1}", columnname, row);
                    string counterText = counters.Key;

                    // The key and the merge repeat for each BA over the same span, which gives the
                    // same result as writing them once.
                    mainSheet.Cells[string.Format("{0}{1}", columnname, row - 1)].SetValue(counterText);
                    mainSheet[string.Format("{0}{1}:{2}{1}", columnname, row - 1, MColName)].Merge();
                    mainSheet.Cells[cell].SetValue(simpleDTO.BAInformation.ElementAt(i).Name);
                    mainSheet.Cells[cell].AutoFitColumns();
                    col++;
                }
                if (Even)
                {
                    ReportUtils.DecoratorRange(mainSheet, new string[] { iRange }, System.Drawing.Color.Khaki, BorderLineStyle.Thin);
                }
                else
                {
                    ReportUtils.DecoratorRange(mainSheet, new string[] { iRange }, System.Drawing.Color.Moccasin, BorderLineStyle.Thin);
                }
                loc.endCol = (col - 1);
                // If Add throws, for example on a key that is already present, the catch logs it
                // and the returned col still counts the columns written.
                supportData.SheetNameCollection.Add(ReportUtils.GetMonth(simpleDTO.Month) + "-" + simpleDTO.CounterAbb, loc);
            }
            catch (Exception ex)
            {
                Logger.Write(ex, "Report");
            }
            return col;
        }

        /// <summary>
        /// Fills totalBA cells from col with references to the counter sheets' BA net columns.
        /// GetSheetName finds the counter owning each total-sheet column; when it changes, the
        /// source column restarts at startColumn and then steps by 5 + listcount. With listcount 2,
        /// a counter with three BAs reads columns 23, 30 and 37 of its sheet. listcount is whatever
        /// the last PagingBA call left. Returns the column after the last cell.
        /// </summary>
        private int PagingTotalSheetCounterData(DailySaleReportProvider_bk provider, Worksheet mainSheet, int row, int col, SheetInformation supportData)
        {
            try
            {
                string temp = string.Empty;
                int colSheetSrc = 0;
                var columnname = ReportUtils.ConvertIndexToColunmName(col);
                string columnname2 = string.Empty;
                for (int i = 0; i < totalBA; i++)
                {
                    var sheetname = GetSheetName(col, supportData);
                    if (!temp.Equals(sheetname))
                    {
                        temp = sheetname;
                        colSheetSrc = startColumn;
                    }
                    columnname2 = ReportUtils.ConvertIndexToColunmName(col);
                    var columnname3 = ReportUtils.ConvertIndexToColunmName(colSheetSrc);
                    col++;
                    colSheetSrc += 5 + listcount;
                    var cell = string.Format("{0}{1}", columnname2, row);
                    // The sheet name is quoted so names containing spaces or hyphens still form a
                    // valid reference.
                    var formula = string.Format("='{0}'!{1}{2}", temp, columnname3, row);
                    mainSheet[cell].Formula = formula;
                }
                if (Even)
                {
                    ReportUtils.DecoratorRange(mainSheet, new string[] { (string.Format("{0}{1}:{2}{1}", columnname, row, columnname2)) }, System.Drawing.Color.Khaki, BorderLineStyle.Thin);
                }
                else
                {
                    ReportUtils.DecoratorRange(mainSheet, new string[] { (string.Format("{0}{1}:{2}{1}", columnname, row, columnname2)) }, System.Drawing.Color.Moccasin, BorderLineStyle.Thin);
                }
            }
            catch (Exception ex)
            {
                Logger.Write(ex, "Report");
            }
            return col;
        }

        /// <summary>
        /// Writes SumAxis formulas from col up to last - 1 with offsets 0, 1, 2 ..., then two more
        /// at last and last + 1 for the axis total columns; offset k reads column endCol + k of
        /// each counter sheet, where endCol is that sheet's axis start. With col 40 and last 46:
        /// columns 40 to 45 use offsets 0 to 5, then 46 and 47 use 6 and 7. Returns col after the
        /// loop.
        /// </summary>
        private int PagingTotalSheetAxisData(DailySaleReportProvider_bk provider, Worksheet mainSheet, int row, int col, SheetInformation supportData)
        {
            try
            {
                var columnname = string.Empty;
                int count = 0;
                for (int i = col; i < last; i++)
                {
                    columnname = ReportUtils.ConvertIndexToColunmName(col);
                    SumAxis(mainSheet, columnname, row, count, supportData);
                    col++;
                    count++;
                }
                columnname = ReportUtils.ConvertIndexToColunmName(col);
                SumAxis(mainSheet, columnname, row, count, supportData);
                columnname = ReportUtils.ConvertIndexToColunmName(col + 1);
                SumAxis(mainSheet, columnname, row, count + 1, supportData);
            }
            catch (Exception ex)
            {
                Logger.Write(ex, "Report");
            }
            return col;
        }

        /// <summary>
        /// Writes into one cell the SUM of the same axis offset across all counter sheets and
        /// colours it by Even. On an exception, such as an empty SheetNameCollection, the message,
        /// stack trace and inner exception are logged and no formula is set.
        /// </summary>
        private void SumAxis(Worksheet mainSheet, string colName, int row, int count, SheetInformation supportData)
        {
            try
            {
                var cell = string.Format("{0}{1}", colName, row);
                string sumFormatCo = string.Empty;
                foreach (var key in supportData.SheetNameCollection.Keys)
                {
                    sumFormatCo += GetAxisFormat(key, row, supportData, count, true) + ",";
                }
                sumFormatCo = sumFormatCo.Substring(0, sumFormatCo.Length - 1);
                mainSheet[cell].Formula = string.Format("=SUM({0})", sumFormatCo);
                if (Even)
                {
                    ReportUtils.DecoratorRange(mainSheet, new string[] { cell }, System.Drawing.Color.WhiteSmoke, BorderLineStyle.Thin);
                }
                else
                {
                    ReportUtils.DecoratorRange(mainSheet, new string[] { cell }, System.Drawing.Color.Gainsboro, BorderLineStyle.Thin);
                }
            }
            catch (Exception ex)
            {
                Logger.Write(string.Format("Method: SumAxis \n{0}\n{1}\n{2}", ex.Message, ex.StackTrace, ex.InnerException), "Report");
            }
        }

        /// <summary>
        /// Returns the key whose startCol to endCol span, bounds included, contains index, checking
        /// keys in enumeration order; returns an empty string when no span matches.
        /// </summary>
        private string GetSheetName(int index, SheetInformation supportData)
        {
            foreach (var key in supportData.SheetNameCollection.Keys)
            {
                if (index <= supportData.SheetNameCollection[key].endCol
                    && index >= supportData.SheetNameCollection[key].startCol)
                {
                    return key;
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Builds a cross-sheet reference 'key'!ColumnRow. count -1 means column B on the row after
        /// the sheet's lastRow, ignoring row; otherwise the column is endCol + count when
        /// IsUseSheetDetail is true, or count itself when false. The detail entry is looked up in
        /// every case. Example: endCol 35, count 2, row 7 gives the quoted key, the column name for
        /// 37, and 7.
        /// </summary>
        private string GetAxisFormat(string key, int row, SheetInformation supportData, int count = -1
            , bool IsUseSheetDetail = true)
        {
            string column = string.Empty;
            Location loc = supportData.SheetNameDetailColection[key];
            if (count == -1)
            {
                column = "B";
                row = loc.lastRow + 1;
            }
            else
            {
                if (IsUseSheetDetail)
                {
                    column = ReportUtils.ConvertIndexToColunmName(loc.endCol + count);
                }
                else
                {
                    column = ReportUtils.ConvertIndexToColunmName(count);
                }
            }
            return string.Format("'{0}'!{1}{2}", key, column, row);
        }

        /// <summary>
        /// Shared colour toggle: read by the decorating methods and flipped by PagingBA data cells,
        /// PagingAxis headers, PagingTotalSheet and FillData, so alternating colours depend on the
        /// order of calls; PagingTotalSheet resets it to true.
        /// </summary>
        public bool Even = true;

        /// <summary>
        /// Writes Target, % and % Timing rows under each BA block recorded in startBAColNumber, on
        /// the three rows after row, reading values from row itself. Returns the last row written,
        /// row + 3; a null list returns row unchanged.
        /// </summary>
        public int PagingBATarget(Worksheet sheet, List<DRForBADTO> list, int row)
        {
            if (list == null)
            {
                return row;
            }
            int servicenum = 0;
            // servicenum becomes the stride between the first two BA blocks (5 + service count),
            // but only when more than two BAs are recorded; otherwise it stays 0 and the service
            // sum below is skipped.
            if (startBAColNumber.Count > 2)
            {
                servicenum = startBAColNumber.ElementAt(1) - startBAColNumber.ElementAt(0);
            }
            row++;
            for (int colnumber = 0; colnumber < startBAColNumber.Count; colnumber++)
            {
                var col = startBAColNumber.ElementAt(colnumber);
                if (colnumber == 0)
                {
                    // The three row labels go in the column just before the first BA block.
                    var columnname = ReportUtils.ConvertIndexToColunmName(col - 1);
                    sheet.Cells[string.Format("{0}{1}", columnname, row)].SetValue("Target");
                    sheet.Cells[string.Format("{0}{1}", columnname, row + 1)].SetValue("%");
                    sheet.Cells[string.Format("{0}{1}", columnname, row + 2)].SetValue("% Timing");
                    ReportUtils.DecoratorRange(sheet, new string[] { string.Format("{0}{1}:{0}{2}", columnname, row, row + 2) }, System.Drawing.Color.LightGray, BorderLineStyle.Thin);
                }
                var columnname2 = ReportUtils.ConvertIndexToColunmName(col);
                var columnname3 = ReportUtils.ConvertIndexToColunmName(col + 1);
                var columnname4 = ReportUtils.ConvertIndexToColunmName(col + 2);
                var columnname5 = ReportUtils.ConvertIndexToColunmName(col + 3);
                // Per BA on the Target row: first column = second × D3, second = SaleTarget / D3
                // when list has an entry at that position, third = units per transaction and
                // fourth = net value per transaction, both from the row above.
                sheet.Cells[string.Format("{0}{1}", columnname2, row)].Formula = string.Format("{0}{1}*D3", columnname3, row);
                if (list.ElementAtOrDefault(colnumber) != null)
                {
                    sheet.Cells[string.Format("{0}{1}", columnname3, row)].Formula = string.Format("{0}/D3", list.ElementAt(colnumber).SaleTarget);
                }
                sheet.Cells[string.Format("{0}{1}", columnname4, row)].Formula = string.Format("{0}{2}/{1}{2}", columnname4, columnname5, row - 1);
                sheet.Cells[string.Format("{0}{1}", columnname5, row)].Formula = string.Format("{0}{2}/{1}{2}", columnname2, columnname5, row - 1);
                // The % row divides the amount on the row above the Target row by the target in
                // the same column, so 900 over 1,000 gives 90%; % Timing copies D of its own row.
                sheet.Cells[string.Format("{0}{1}", columnname3, row + 1)].Formula = string.Format("{0}{1}/{0}{2}", columnname3, row - 1, row);
                sheet.Cells[string.Format("{0}{1}", columnname3, row + 1)].NumberFormat = "0.00%";
                sheet.Cells[string.Format("{0}{1}", columnname3, row + 2)].Formula = string.Format("=D{0}", row + 2);
                ReportUtils.FormatRange(sheet, string.Format("{0}{1};{2}{1};{3}{1};{4}{1}", columnname2, row, columnname3, columnname4, columnname5).Split(';'), "_(* #,##0_);_(* (#,##0);_(* \" - \"_);_(@_)");
                ReportUtils.FormatRange(sheet, string.Format("{0}{1};{0}{2}", columnname3, row + 1, row + 2).Split(';'), "0%");
                // With services (stride above 4) the third column of the % row sums the service
                // columns col + 5 to col + servicenum - 1 from the row above; a stride of 7 sums
                // col + 5 and col + 6.
                if (servicenum > 4)
                {
                    var servicesumformat = string.Empty;
                    for (int i = col + 5; i < col + servicenum; i++)
                    {
                        var scolumn = ReportUtils.ConvertIndexToColunmName(i);
                        servicesumformat += string.Format("+{0}{1}", scolumn, row - 1);
                    }
                    if (!string.IsNullOrEmpty(servicesumformat))
                    {
                        servicesumformat = "=" + servicesumformat.Substring(1);
                        sheet.Cells[string.Format("{0}{1}", columnname4, row + 1)].Formula = servicesumformat;
                    }
                }

                ReportUtils.DecoratorRange(sheet, new string[] { string.Format("{0}{1}:{2}{3}",
                    columnname2, row, columnname5, row + 2) }, System.Drawing.Color.LightGray, BorderLineStyle.Thin);
            }
            return row + 2;
        }

        /// <summary>
        /// Adds the remaining-target block on rows row + 2 to row + 4: labels in column 1 and
        /// figures in column 4, then, when BA starts are recorded, labels just before the first BA
        /// and figures under each BA start.
        /// </summary>
        public void PagingRemainTarget(Worksheet worksheet, int row)
        {
            PagingRemainHeaderTarget(worksheet, 1, row);

            PagingRemainCounter(worksheet, 4, row);
            ReportUtils.DecoratorRange(worksheet, new string[] { string.Format("A{0}:D{1}", row + 2, row + 4) },
                    System.Drawing.Color.WhiteSmoke, BorderLineStyle.Thin);

            if (!startBAColNumber.Any()) return;
            PagingRemainHeaderTarget(worksheet, (startBAColNumber.ElementAtOrDefault(0) - 1), row);

            for (int colnumber = 0; colnumber < startBAColNumber.Count; colnumber++)
            {
                PagingRemainCounter(worksheet, startBAColNumber.ElementAtOrDefault(colnumber), row);
            }
        }

        /// <summary>
        /// Writes remaining amount, remaining days and required amount per day in startColNumber,
        /// with two ratios in the next column, all placed relative to row. With row 40: row 42 is
        /// the cell at row 38 minus row 37, row 43 counts labelled days in A6:A36 minus numeric
        /// B6:B36, and row 44 divides 42 by 43, empty on a division error.
        /// </summary>
        public void PagingRemainCounter(Worksheet sheet, int startColNumber, int row)
        {
            var maxrow = row - 4;
            var targetrow = row + 2;
            var counterrow = row - 2;
            var axisrow = row - 3;
            var columnname = ReportUtils.ConvertIndexToColunmName(startColNumber);
            //Calculate Remain Trans
            sheet.Cells[string.Format("{0}{1}", columnname, targetrow)].Formula = string.Format("={0}{1}-{0}{2}", columnname, counterrow, axisrow);
            //Calculate Counter Total
            sheet.Cells[string.Format("{0}{1}", columnname, targetrow + 1)].Formula = string.Format("=COUNTIF(A6:A{0},\"<>\")-COUNT(B6:B{0})", maxrow);
            sheet.Cells[string.Format("{0}{1}", columnname, targetrow + 2)].Formula = string.Format("=IFERROR({0}{1}/{0}{2},\"\")"
                , columnname, (targetrow), (targetrow + 1));
            string[] range = new string[] { (string.Format("{0}{1}:{0}{2}", columnname, (targetrow), (targetrow + 2))) };
            ReportUtils.FormatRange(sheet, range, "_(* #,##0_);_(* (#,##0);_(* \" - \"_);_(@_)");
            string sumColumn = ReportUtils.ConvertIndexToColunmName(startColNumber + 1);
            // The next column shows the remaining amount as a share of the counterrow value and
            // the remaining days as a share of all labelled days, both formatted as 0%.
            sheet.Cells[string.Format("{0}{1}", sumColumn, targetrow)].Formula = string.Format("=IFERROR({0}{1}/{0}{2},\"\")", columnname, (targetrow), counterrow);
            sheet.Cells[string.Format("{0}{1}", sumColumn, targetrow + 1)].Formula = string.Format("={0}{1}/COUNTIF(A6:A{2},\"<>\")", columnname, (targetrow + 1), maxrow);
            range = new string[] { (string.Format("{0}{1}:{0}{2}", sumColumn, (targetrow), (targetrow + 1))) };
            ReportUtils.FormatRange(sheet, range, "0%");
            range = new string[] { (string.Format("{0}{1}:{0}{2}", sumColumn, (targetrow), (targetrow + 1))) };
            ReportUtils.FormatRange(sheet, range, "0%");
            range = new string[] { (string.Format("{0}{1}:{2}{3}", columnname, targetrow, sumColumn, targetrow + 2)) };
            ReportUtils.DecoratorRange(sheet, range, System.Drawing.Color.WhiteSmoke, BorderLineStyle.Thin);
        }

        /// <summary>
        /// Row labels for the three remaining-target rows, in the order amount, days, daily
        /// average, written by PagingRemainHeaderTarget.
        /// </summary>
        private string RemainAmount = "So con lai";
        private string RemainTime = "Thoi gian con lai";
        private string AverageSale = "Doanh so TB moi ngay";

        /// <summary>
        /// Writes the three labels in col on rows row + 2 to row + 4 and decorates them.
        /// </summary>
        public void PagingRemainHeaderTarget(Worksheet sheet, int col, int row)
        {
            var targetrow = row + 2;
            var columnname = ReportUtils.ConvertIndexToColunmName(col);
            sheet.Cells[string.Format("{0}{1}", columnname, targetrow)].SetValue(RemainAmount);
            sheet.Cells[string.Format("{0}{1}", columnname, (targetrow + 1))].SetValue(RemainTime);
            sheet.Cells[string.Format("{0}{1}", columnname, (targetrow + 2))].SetValue(AverageSale);
            string[] range = new string[] { (string.Format("{0}{1}:{0}{2}", columnname,
                         (targetrow), (targetrow + 2))) };
            ReportUtils.DecoratorRange(sheet, range, System.Drawing.Color.WhiteSmoke, BorderLineStyle.Thin);
        }

        /// <summary>
        /// Writes each axis item's share of the overall axis total: for every recorded axis start,
        /// its second column on row gets its first column on row - 1 divided by the column three
        /// past the last start, where PagingAxis puts the sum of the net columns. Does nothing
        /// unless more than two starts are recorded; then formats the span from the first start to
        /// four past the last, rows row to row + 2, as 0%.
        /// </summary>
        public void PagingPercentAxis(Worksheet sheet, int row)
        {
            if (startAxisColNumber == null || startAxisColNumber.Count <= 2)
            {
                return;
            }
            var allGrandTotal = ReportUtils.ConvertIndexToColunmName(startAxisColNumber.LastOrDefault() + 3);
            for (int colnumber = 0; colnumber < startAxisColNumber.Count; colnumber++)
            {
                var col = startAxisColNumber.ElementAtOrDefault(colnumber);
                var columnname2 = ReportUtils.ConvertIndexToColunmName(col);
                var columnname3 = ReportUtils.ConvertIndexToColunmName(col + 1);
                sheet.Cells[string.Format("{0}{1}", columnname3, row)].Formula = string.Format("={0}{1}/{2}{1}", columnname2, row - 1, allGrandTotal);
            }
            var totalColumn = ReportUtils.ConvertIndexToColunmName(startAxisColNumber.ElementAtOrDefault(0));
            var grandTotalColumn = ReportUtils.ConvertIndexToColunmName(startAxisColNumber.Last() + 4);
            string[] range = { (string.Format("{0}{1}:{2}{3}",
                    totalColumn, row, grandTotalColumn, row + 2)) };
            ReportUtils.DecoratorRange(sheet, range, System.Drawing.Color.WhiteSmoke, BorderLineStyle.Thin);
            ReportUtils.FormatRange(sheet, range, "0%");
        }
    }
}
