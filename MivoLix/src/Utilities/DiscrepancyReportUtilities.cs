/*
 * Builds discrepancy spreadsheets with DevExpress and saves them where the user picks.
 * DisplayDiscrepancyExcel fetches report rows for one goods receipt from the purchase service. It
 * fills a copy of a template workbook and styles each cell through ExcelUtilities. It then asks
 * for a save path and opens the saved file. ExportDiscrepancyExcel asks for the save path first,
 * then writes only the already-loaded receipt items that have a non-zero gap into a history
 * template. Both methods open the result through ExcelUtilities.OpenFileWithDefaultApp.
 */
using DevExpress.Spreadsheet;
using BriviRen.Framework;
using BriviRen.Services.PurchaseServices;
using BriviRen.UserCtrls.DialogHelper;
using BriviRen.WSProxy.WcfPurchaseService;
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using Microsoft.Win32;
using System;
using System.IO;
using System.Windows;

namespace MivoLix.Utilities
{
    public class DiscrepancyReportUtilities
    {
        /// <summary>
        /// Resolved once from the Enterprise Library container when the class is first used. If
        /// that resolution throws, the type initializer fails and neither static method can run.
        /// </summary>
        static LogWriter logWriter = EnterpriseLibraryContainer.Current.GetInstance<LogWriter>();

        public static void DisplayDiscrepancyExcel(long goodsReceiptId)
        {

            // This service call sits outside the try block, so any exception it raises goes to the
            // caller and is not logged here.
            goodsReceiptDiscrepancyReportVO[] _joGoodsReceiptDiscrepancyReports = CALDAVIOUnityContainer.Current.GetInstance<IPurchaseService>().getGoodsReceiptInfoForDiscrepancyReport(goodsReceiptId);
            // The relative path is resolved against the process's current directory, not the
            // executable's folder.
            string _templateFilePath = @"ReportTemplate\Discrepancy Report.xlsx";
            Workbook _workbook = null;
            try
            {
                if (!File.Exists(_templateFilePath))
                {
                    DialogHelper.ShowErrorMessage("Cannot Find template ReceptionReport");
                    logWriter.Write("Cannot Find template ReceptionReport", "General");
                    return;
                }
                _workbook = new Workbook();
                _workbook.LoadDocument(_templateFilePath);
                Worksheet _sheet = _workbook.Worksheets[0];
                // Data starts at sheet row 2, which leaves the template's first row untouched.
                var rowValue = 2;
                if (_joGoodsReceiptDiscrepancyReports != null)
                {
                    foreach (goodsReceiptDiscrepancyReportVO vo in _joGoodsReceiptDiscrepancyReports)
                    {
                        // Each column is bordered one cell at a time. For row 2, the range "A2:A2"
                        // has five characters, which is just enough to pass the minimum-length
                        // check inside FormatBorderForCells.
                        ExcelUtilities.FormatBorderForCells(ref _sheet, "A" + rowValue + ":A" + rowValue, System.Drawing.Color.Black, true, true, true, true);
                        ExcelUtilities.FormatBorderForCells(ref _sheet, "B" + rowValue + ":B" + rowValue, System.Drawing.Color.Black, true, true, true, true);
                        ExcelUtilities.FormatBorderForCells(ref _sheet, "C" + rowValue + ":C" + rowValue, System.Drawing.Color.Black, true, true, true, true);
                        ExcelUtilities.FormatBorderForCells(ref _sheet, "D" + rowValue + ":D" + rowValue, System.Drawing.Color.Black, true, true, true, true);
                        ExcelUtilities.FormatBorderForCells(ref _sheet, "E" + rowValue + ":E" + rowValue, System.Drawing.Color.Black, true, true, true, true);
                        ExcelUtilities.FormatBorderForCells(ref _sheet, "F" + rowValue + ":F" + rowValue, System.Drawing.Color.Black, true, true, true, true);
                        ExcelUtilities.FormatBorderForCells(ref _sheet, "G" + rowValue + ":G" + rowValue, System.Drawing.Color.Black, true, true, true, true);
                        ExcelUtilities.FormatBorderForCells(ref _sheet, "H" + rowValue + ":H" + rowValue, System.Drawing.Color.Black, true, true, true, true);
                        ExcelUtilities.FormatBorderForCells(ref _sheet, "I" + rowValue + ":I" + rowValue, System.Drawing.Color.Black, true, true, true, true);
                        ExcelUtilities.FormatBorderForCells(ref _sheet, "J" + rowValue + ":J" + rowValue, System.Drawing.Color.Black, true, true, true, true);
                        ExcelUtilities.FormatBorderForCells(ref _sheet, "K" + rowValue + ":K" + rowValue, System.Drawing.Color.Black, true, true, true, true);
                        // Columns F to J get the "#,##0" right-aligned number format. Column E is
                        // skipped because it receives an already formatted string, not a number.
                        ExcelUtilities.FormatNumberForCells(ref _sheet, "F" + rowValue + ":F" + rowValue);
                        ExcelUtilities.FormatNumberForCells(ref _sheet, "G" + rowValue + ":G" + rowValue);
                        ExcelUtilities.FormatNumberForCells(ref _sheet, "H" + rowValue + ":H" + rowValue);
                        ExcelUtilities.FormatNumberForCells(ref _sheet, "I" + rowValue + ":I" + rowValue);
                        ExcelUtilities.FormatNumberForCells(ref _sheet, "J" + rowValue + ":J" + rowValue);


                        _sheet.Cells["A" + rowValue].Value = vo.sku;
                        _sheet.Cells["B" + rowValue].Value = vo.upc;
                        _sheet.Cells["C" + rowValue].Value = vo.itemNameVn;
                        _sheet.Cells["D" + rowValue].Value = vo.itemNameEn;
                        if (vo.orderedQty != 0)
                        {
                            // RemoveDecimal cuts the text at ".0" before it is converted and
                            // formatted. For example, if the quantity prints as "1500.00", it
                            // becomes "1500", then 1500m, then the text "1,500".
                            _sheet.Cells["E" + rowValue].Value = string.Format("{0:#,##0}", Convert.ToDecimal(StringUtilities.RemoveDecimal(vo.orderedQty.ToString())));
                        }
                        if (vo.deliveredQty != 0)
                        {
                            _sheet.Cells["F" + rowValue].Value = double.Parse(vo.deliveredQty.ToString());
                        }

                        // Confirmed quantity and value are always written, even when they are
                        // zero.
                        _sheet.Cells["G" + rowValue].Value = double.Parse(vo.confirmedQty.ToString());
                        _sheet.Cells["H" + rowValue].Value = double.Parse(vo.confirmedValue.ToString());
                        // The difference is shown only when both compared quantities are non-zero.
                        // It is written as an absolute value, so -5 and 5 both appear as 5 and the
                        // direction is lost.
                        if (vo.orderedQty != 0 && vo.deliveredQty != 0)
                        {
                            _sheet.Cells["I" + rowValue].Value = Math.Abs(double.Parse(vo.orderedVsDeliveredQtyDiff.ToString()));
                        }
                        if (vo.deliveredQty != 0 && vo.confirmedQty != 0)
                        {
                            _sheet.Cells["J" + rowValue].Value = Math.Abs(double.Parse(vo.deliveredVsConfirmedQtyDiff.ToString()));
                        }

                        _sheet.Cells["K" + rowValue].Value = vo.note;

                        rowValue = rowValue + 1;
                    }

                    _sheet.GetUsedRange().AutoFitColumns();
                    // Row heights are fitted from row 2 through rowValue, which is one past the
                    // last data row.
                    _sheet.Rows.AutoFit(2, rowValue);
                    // Font size and boldness are reset over the whole used range, which can
                    // include rows taken from the template.
                    _sheet.GetUsedRange().Font.Size = 11;
                    _sheet.GetUsedRange().Font.Bold = false;


                    SaveFileDialog saveFileDialog = new Microsoft.Win32.SaveFileDialog();
                    saveFileDialog.Filter = "Excel|*.xlsx;*.xls";
                    try
                    {
                        // The file is written and opened only when the dialog returns true. On
                        // cancel, the code falls through and just disposes the workbook.
                        if (DialogHelper.ShowSaveFileDialog(saveFileDialog) == true)
                        {
                            _workbook.SaveDocument(saveFileDialog.FileName);
                            ExcelUtilities.OpenFileWithDefaultApp(saveFileDialog.FileName);
                        }
                    }
                    catch (Exception ex)
                    {
                        // A failed save or open shows a message, logs the error, and disposes the
                        // workbook before returning.
                        DialogHelper.ShowErrorMessage("Can not save Discrepancy Excel Report");
                        logWriter.Write(string.Format("Exceiption on save file goodsReceiptDiscrepancyReport to excel \n{0} \n{1}", ex.Message, ex.StackTrace));
                        _workbook.Dispose();
                        _workbook = null;
                        return;
                    }
                    _workbook.Dispose();
                    _workbook = null;
                }
            }
            catch (Exception ex)
            {
                // Failures outside the save step, such as loading the template, are only logged;
                // the user sees no message.
                logWriter.Write(String.Format("Exception on  DisplayDiscrepancyExcel goodsreceipt list to excel, exception{0}", ex.ToString()), "General", 1);
            }
        }

        /// <summary>
        /// Writes one row per receipt item whose GapQty is non-zero, with counterCodeName repeated
        /// in column K. A null array does nothing.
        /// </summary>
        public static void ExportDiscrepancyExcel(goodsReceiptItemVO[] goodsReceiptItems, string counterCodeName)
        {

            if (goodsReceiptItems != null)
            {
                SaveFileDialog saveFileDialog = new Microsoft.Win32.SaveFileDialog();
                saveFileDialog.Filter = "Excel|*.xlsx;*.xls";

                // The save path is chosen before the template loads. There is no File.Exists check
                // or try block here, so load and save exceptions reach the caller.
                if (DialogHelper.ShowSaveFileDialog(saveFileDialog) == true)
                {

                    string templateFilePath = @"FormatFiles\TemplateExportGoodsReceiptHistory.xlsx";

                    Workbook workbook = new Workbook();
                    workbook.LoadDocument(templateFilePath);

                    Worksheet sheet = workbook.Worksheets[0];

                    // Cell indexes are zero-based, so row 1 is the second sheet row, under the
                    // template's first row.
                    int row = 1;

                    //Fill data into row records
                    foreach (goodsReceiptItemVO goodsVO in goodsReceiptItems)
                    {
                        if (goodsVO.GapQty != 0)
                        {
                            // Price stays 0 when the item or its current price is missing, so the
                            // value column then shows zero.
                            decimal price = 0;

                            sheet[row, 0].SetValue(goodsVO.sku);
                            if (goodsVO.itemVO != null)
                            {
                                sheet[row, 1].SetValue(goodsVO.itemVO.upc);
                                sheet[row, 2].SetValue(goodsVO.itemVO.itemNameEn);
                                if (goodsVO.itemVO.currentPrice != null)
                                {
                                    sheet[row, 3].SetValue(goodsVO.itemVO.currentPrice.price);
                                    // The three-part format shows positives and negatives with
                                    // thousands separators and shows zero as "-".
                                    sheet[row, 3].NumberFormat = "#,##0;-#,##0;-";
                                    price = goodsVO.itemVO.currentPrice.price;
                                }
                            }
                            sheet[row, 4].SetValue(goodsVO.doNumbers);
                            sheet[row, 5].SetValue(goodsVO.doCreatedDates);
                            sheet[row, 6].SetValue(goodsVO.doQuantity);
                            sheet[row, 7].SetValue(goodsVO.quantity);
                            sheet[row, 8].SetValue(goodsVO.GapQty);
                            // Value is received quantity times current price. For example, 3 ×
                            // 25000 gives 75000, shown as "75,000".
                            sheet[row, 9].SetValue(goodsVO.quantity * price);
                            sheet[row, 9].NumberFormat = "#,##0;-#,##0;-";
                            sheet[row, 10].SetValue(counterCodeName);
                            sheet[row, 11].SetValue(goodsVO.note);
                            sheet[row, 12].SetValue(goodsVO.asnNumbers);
                            row++;
                        }
                    }

                    // After the loop, row equals the number of written rows plus one, which in
                    // one-based A1 notation is the last written row. For example, two written
                    // items give "A1:M3".
                    Range range = sheet[string.Format("A1:M{0}", row)];
                    range.AutoFitColumns();
                    range.Borders.SetAllBorders(System.Drawing.Color.Black, BorderLineStyle.Thin);
                    range.Font.Size = 11;
                    workbook.SaveDocument(saveFileDialog.FileName);

                    ExcelUtilities.OpenFileWithDefaultApp(saveFileDialog.FileName);
                }
            }
        }
    }
}
