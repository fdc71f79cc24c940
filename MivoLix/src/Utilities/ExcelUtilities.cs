/*
 * Static helpers for DevExpress worksheets: they apply number formats, alignment and thin borders
 * to ranges, and open a saved file. Each formatting helper wraps its changes in
 * BeginUpdateFormatting/EndUpdateFormatting so the settings are applied together. The string-range
 * helpers skip a null sheet or a range string shorter than five characters. Only some helpers
 * catch and log exceptions; the others let them reach the caller.
 */
using DevExpress.Spreadsheet;
using BriviRen.UserCtrls.DialogHelper;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using System;
using System.Diagnostics;

namespace MivoLix.Utilities
{
    public class ExcelUtilities
    {
        /// <summary>
        /// Applies the "#,##0" format with right alignment. The sheet is passed by ref but never
        /// reassigned. Exceptions, such as an invalid range string, are logged and not rethrown.
        /// </summary>
        public static void FormatNumberForCells(ref Worksheet pSheet, string pRange)
        {
            try
            {
                if (pSheet == null)
                    return;
                pRange = pRange.Trim();
                // Five characters is the shortest two-cell address such as "F2:F2". Anything
                // shorter, such as "F2", is silently ignored.
                if (pRange.Length >= 5)
                {
                    var kRge = pSheet.Range[pRange];
                    var kFormatOption = kRge.BeginUpdateFormatting();
                    kFormatOption.NumberFormat = "#,##0";
                    kFormatOption.Alignment.Horizontal = SpreadsheetHorizontalAlignment.Right;
                    kRge.EndUpdateFormatting(kFormatOption);
                }

            }
            catch (Exception ex)
            {
                Logger.Write(string.Format("An exception in FormatNumberForCells {0}\n{1}", ex.Message, ex.StackTrace), "General");
            }
        }

        /// <summary>
        /// Sets only the horizontal alignment on the given range. The sheet argument is not read,
        /// and there is no null check or exception handling.
        /// </summary>
        public static void FormatTextForCells(ref Worksheet pSheet, Range pRange, SpreadsheetHorizontalAlignment pHorizonAlignment)
        {
            var rge = pRange;
            var kFormatOption = rge.BeginUpdateFormatting();
            kFormatOption.Alignment.Horizontal = pHorizonAlignment;
            rge.EndUpdateFormatting(kFormatOption);
        }

        /// <summary>
        /// Draws thin borders on every edge of every cell in the range, including inner edges. This
        /// overload has no try block.
        /// </summary>
        public static void FormatAllBorderForCells(ref Worksheet pSheet, string pRange, System.Drawing.Color pColor)
        {
            if (pSheet == null)
                return;
            pRange = pRange.Trim();
            if (pRange.Length >= 5)
            {
                var kRge = pSheet.Range[pRange];
                var kFormatOption = kRge.BeginUpdateFormatting();
                kFormatOption.Borders.SetAllBorders(pColor, BorderLineStyle.Thin);
                kRge.EndUpdateFormatting(kFormatOption);
            }
        }

        /// <summary>
        /// Range-based overload: each flag adds a thin border of pColor on that side. With no flags
        /// set, the formatting batch opens and closes without changes.
        /// </summary>
        public static void FormatBorderForCells(ref Worksheet pSheet, Range pRange, System.Drawing.Color pColor, bool top = false, bool left = false, bool right = false, bool bottom = false)
        {
            var kFormatOption = pRange.BeginUpdateFormatting();
            if (top)
            {
                kFormatOption.Borders.TopBorder.Color = pColor;
                kFormatOption.Borders.TopBorder.LineStyle = BorderLineStyle.Thin;
            }

            if (left)
            {
                kFormatOption.Borders.LeftBorder.Color = pColor;
                kFormatOption.Borders.LeftBorder.LineStyle = BorderLineStyle.Thin;
            }

            if (right)
            {
                kFormatOption.Borders.RightBorder.Color = pColor;
                kFormatOption.Borders.RightBorder.LineStyle = BorderLineStyle.Thin;
            }
            if (bottom)
            {
                kFormatOption.Borders.BottomBorder.Color = pColor;
                kFormatOption.Borders.BottomBorder.LineStyle = BorderLineStyle.Thin;
            }
            pRange.EndUpdateFormatting(kFormatOption);
        }
        /// <summary>
        /// String-based overload used for the discrepancy report. It resolves the address against
        /// pSheet, then applies the same flag logic, logging instead of throwing on failure.
        /// </summary>
        public static void FormatBorderForCells(ref Worksheet pSheet, string pRange, System.Drawing.Color pColor, bool top = false, bool left = false,
           bool right = false, bool bottom = false)
        {
            try
            {
                if (pSheet == null)
                    return;
                pRange = pRange.Trim();
                if (pRange.Length >= 5)
                {
                    var kRge = pSheet.Range[pRange];
                    var kFormatOption = kRge.BeginUpdateFormatting();
                    if (top)
                    {
                        kFormatOption.Borders.TopBorder.Color = pColor;
                        kFormatOption.Borders.TopBorder.LineStyle = BorderLineStyle.Thin;
                    }

                    if (left)
                    {
                        kFormatOption.Borders.LeftBorder.Color = pColor;
                        kFormatOption.Borders.LeftBorder.LineStyle = BorderLineStyle.Thin;
                    }

                    if (right)
                    {
                        kFormatOption.Borders.RightBorder.Color = pColor;
                        kFormatOption.Borders.RightBorder.LineStyle = BorderLineStyle.Thin;
                    }
                    if (bottom)
                    {
                        kFormatOption.Borders.BottomBorder.Color = pColor;
                        kFormatOption.Borders.BottomBorder.LineStyle = BorderLineStyle.Thin;
                    }
                    kRge.EndUpdateFormatting(kFormatOption);
                }
            }
            catch (Exception ex)
            {
                Logger.Write(string.Format("An exception in FormatBorderForCells {0}\n{1}", ex.Message, ex.StackTrace), "General");
            }
        }

        /// <summary>
        /// Starts the file through Process.Start. Any failure, such as no program to open it, shows
        /// an error and is logged rather than thrown.
        /// </summary>
        public static void OpenFileWithDefaultApp(string _fileName)
        {
            try
            {
                Process.Start(_fileName);
            }
            catch (Exception ex)
            {
                DialogHelper.ShowErrorMessage("Can not open file!");
                Logger.Write(string.Format("Can not on open file: {0} \n{1} \n{2}", _fileName, ex.Message, ex.StackTrace), "General");
            }
        }
    }
}
