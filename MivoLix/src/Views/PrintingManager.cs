/*
 * Prints receipts, daily reports and pay-in/pay-out slips from a queue that one background worker
 * drains, and holds helpers for formatting spreadsheet cells and drawing report areas. Callers get
 * the shared instance through GetInstance and call EnQueue, which starts a worker thread when none
 * is active. The worker takes jobs one at a time and picks PrintReportReception, PrintReportDaily
 * or PrintReportPayinPayout from each job's template name. The queue object is the lock for the
 * queue and for the worker-active flag. Each print method maps its data into a DevExpress report,
 * then prints to the named printer or shows a preview on the UI thread when no printer is given.
 */
using DevExpress.Spreadsheet;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using BriviRen.DBEntity;
using BriviRen.Framework;
using BriviRen.Report.Template.Bill_Receipt_Thermal;
using BriviRen.Report.Template.Dailyreport;
using BriviRen.Report.Template.PayinPayout;
using BriviRen.Services.InventoryServices;
using BriviRen.Services.LocalService;
using BriviRen.UserCtrls.DialogHelper;
using BriviRen.WSProxy.WcfInventoryService;
using MivoLix.Utilities;
using MivoLix.ViewModels;
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Threading;
using System.Xml;

namespace MivoLix.Views
{
    /// <summary>
    /// Kept as one shared instance so that every caller feeds the same queue and the same worker.
    /// </summary>
    public class PrintingManager
    {
        /// <summary>
        /// Private so instances come only from GetInstance. The thread created here is never
        /// started; it gives EnQueue a non-null Thread whose IsAlive is false, so the first EnQueue
        /// replaces it with a started worker.
        /// </summary>
        private PrintingManager()
        {
            PrintQueue = new Queue<ContextObject>();
            this.Thread = new Thread(ThreadStart);
        }

        /// <summary>
        /// Sets the stop flag so HasNextJob reports no job, waits up to two seconds for the worker
        /// to leave its loop, and aborts it if it is still running. Jobs still in the queue stay
        /// there. Any exception is logged under the General category and rethrown to the caller.
        /// </summary>
        public void ForceStopPrintingThread()
        {
            // Set before the join so that the worker, at its next HasNextJob check, returns
            // instead of taking another job; the worker also skips its one-second pause when it
            // sees this flag.
            m_bolForceStop = true;
            try
            {
                // The join is made whenever the worker is alive, whatever other state flags it
                // reports, such as Background or WaitSleepJoin.
                if (this.Thread != null && this.Thread.IsAlive)
                {
                    this.Thread.Join(2000);
                }
                if (this.Thread.IsAlive)
                {
                    // Reached when the worker did not finish within the two seconds, for example
                    // while it was still inside a printer call.
                    this.Thread.Abort();
                }
            }
            catch (Exception ex)
            {
                Logger.Write(ex, "General");
                throw;
            }
        }

        /// <summary>
        /// Created lazily by GetInstance and then reused by every later access.
        /// </summary>
        private static PrintingManager ManagerObject;

        /// <summary>
        /// Resolved from the Enterprise Library container when the instance is built. It writes the
        /// print error messages; ForceStopPrintingThread and several receipt parse failures use the
        /// static Logger instead.
        /// </summary>
        private readonly LogWriter m_logWriter = EnterpriseLibraryContainer.Current.GetInstance<LogWriter>();

        /// <summary>
        /// Returns the single PrintingManager and builds it on first access; later calls return the
        /// same object.
        /// </summary>
        public static PrintingManager GetInstance
        {
            get
            {
                if (ManagerObject == null)
                {
                    ManagerObject = new PrintingManager();
                }
                return ManagerObject;
            }
        }

        /// <summary>
        /// Pending jobs in arrival order. The queue object is also the lock that guards itself and
        /// m_bolWorkerActive, and EnQueue, HasNextJob and the worker's Dequeue all take it.
        /// </summary>
        private Queue<ContextObject> PrintQueue;

        /// <summary>
        /// The current worker. EnQueue replaces it with a new thread each time it decides a worker
        /// must start, and ForceStopPrintingThread joins whichever thread it holds at that moment.
        /// </summary>
        private Thread Thread;

        /// <summary>
        /// Written by ForceStopPrintingThread. HasNextJob reads it under the queue lock, and the
        /// worker loop reads it again without the lock to decide whether to pause.
        /// </summary>
        private bool m_bolForceStop;

        /// <summary>
        /// True from when EnQueue starts a worker until that worker finds no job to take.
        /// Read and written only under the queue lock.
        /// </summary>
        private bool m_bolWorkerActive;

        /// <summary>
        /// Under the queue lock, reports whether the worker should take another job, and marks the
        /// worker inactive when it should not.
        /// </summary>
        private bool HasNextJob()
        {
            lock (this.PrintQueue)
            {
                // A job is taken only when no stop has been asked and the queue holds at least one
                // item.
                if (!m_bolForceStop && this.PrintQueue.Count > 0)
                {
                    return true;
                }
                // The flag is cleared under the same lock that EnQueue takes. A job enqueued just
                // after this check therefore finds the flag false and starts a new worker, so no
                // job waits on a worker that is about to exit.
                m_bolWorkerActive = false;
                return false;
            }
        }

        /// <summary>
        /// Adds a job and starts a background worker when one is needed. A null job is ignored and
        /// the method returns false; otherwise it returns true, whatever later happens to the print
        /// itself.
        /// </summary>
        public bool EnQueue(ContextObject p_ContextObject)
        {
            if (p_ContextObject != null)
            {
                lock (this.PrintQueue)
                {
                    this.PrintQueue.Enqueue(p_ContextObject);
                    // A new worker starts when no worker is marked active, or when the marked
                    // worker's thread is no longer alive, for example after an abort. While the
                    // worker is alive and active, including during its one-second pause, the new
                    // job is left for that worker to take.
                    if (!m_bolWorkerActive || !this.Thread.IsAlive)
                    {
                        m_bolWorkerActive = true;
                        this.Thread = new Thread(ThreadStart);
                        // As a background thread, the worker does not keep the process running
                        // when the application exits.
                        this.Thread.IsBackground = true;
                        this.Thread.Start();
                    }
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Worker loop that takes one job per pass and routes it by TemplateName. ReceptionReport
        /// goes to the DataSet overload of PrintReportReception. DailyReport goes to
        /// PrintReportDaily with the XML form of the data and a path under PrintTemplates.
        /// PayinPayout.rpt goes to PrintReportPayinPayout with the job's copy count. A job with any
        /// other template name is dequeued and produces no output.
        /// </summary>
        private void ThreadStart()
        {
            // Declared outside the loop so that the catch can name the printer of the job that
            // failed.
            string strPrinterName = "";
            while (HasNextJob())
            {
                try
                {
                    ContextObject contextobject;
                    lock (this.PrintQueue)
                    {
                        // HasNextJob and this Dequeue take the lock separately. This works because
                        // only the one running worker dequeues, so a count that was seen as
                        // non-zero cannot drop to zero in between.
                        contextobject = this.PrintQueue.Dequeue();
                    }
                    if (contextobject != null)
                    {
                        strPrinterName = contextobject.PrinterName;
                        // GetXml serialises the whole DataSet. Only the DailyReport branch
                        // consumes this XML; the other branches take the DataSet itself.
                        string xmlString = contextobject.DataSource.GetXml();
                        // Template names are matched exactly, including case.
                        if (contextobject.TemplateName == "ReceptionReport")
                        {
                            PrintReportReception(contextobject.DataSource, strPrinterName);
                        }
                        else if (contextobject.TemplateName == "DailyReport")
                        {
                            PrintReportDaily(@"PrintTemplates\"+ contextobject.TemplateName, xmlString, strPrinterName);
                        }
                        else if (contextobject.TemplateName == "PayinPayout.rpt")
                        {
                            PrintReportPayinPayout(contextobject.DataSource, strPrinterName, contextobject.NumOfCopy);
                        }
                    }
                }
                catch (Exception e1)
                {
                    // A failed job shows an error dialog with its message and stack trace and is
                    // logged at priority 3. The loop then goes on to the next job.
                    DialogHelper.ShowErrorMessage(e1.Message + e1.StackTrace);
                    m_logWriter.Write(string.Format("[Print] An exception was throw when executing print on printer name = [{0}], exception [{1}]", strPrinterName, e1.ToString()), "General", 3);
                }

                // After a stop request the pause is skipped so that HasNextJob ends the loop at
                // once. Otherwise the worker waits one second after every job, including once
                // after the last job before it finds the queue empty.
                if (m_bolForceStop) continue;
                System.Threading.Thread.Sleep(1000);
            }
        }


        /// <summary>
        /// Applies font size, font name, borders and one alignment to a worksheet range inside one
        /// BeginUpdateFormatting/EndUpdateFormatting pair. A null sheet returns silently. A range
        /// shorter than five characters after trimming is rejected with an error dialog: "A1:C3"
        /// passes, while a single cell such as "C10" does not. A pFont of zero or less keeps the
        /// current size, and an empty pFontName keeps the current name.
        /// </summary>
        private void FormatTextForCells(ref Worksheet pSheet, string pRange, int pFont, string pFontName = "", string alignText = "", bool HasBorder = false)
        {
            if (pSheet == null)
            {
                return;
            }

            // The trim runs before the length check, so surrounding spaces do not count towards
            // the five characters.
            pRange = pRange.Trim();
            if (pRange.Length >= 5)
            {
                Range cells = pSheet.Range[pRange];
                DevExpress.Spreadsheet.Formatting fmt = cells.BeginUpdateFormatting();
                if (pFont > 0)
                {
                    fmt.Font.Size = pFont;
                }

                if (pFontName.Length > 0)
                {
                    fmt.Font.Name = pFontName;
                }

                if (HasBorder == true)
                {
                    fmt.Borders.SetAllBorders(System.Drawing.Color.Black, DevExpress.Spreadsheet.BorderLineStyle.Thin);
                }

                // alignText takes one trimmed token. H_center, H_left and H_right set the
                // horizontal alignment; V_center, V_top and V_bottom set the vertical one. Any
                // other text changes nothing, and one call sets at most one of the two directions.
                if (alignText != "")
                {
                    if (alignText.Trim() == "H_center")
                    {
                        fmt.Alignment.Horizontal = DevExpress.Spreadsheet.SpreadsheetHorizontalAlignment.Center;
                    }
                    if (alignText.Trim() == "H_left")
                    {
                        fmt.Alignment.Horizontal = DevExpress.Spreadsheet.SpreadsheetHorizontalAlignment.Left;
                    }
                    if (alignText.Trim() == "H_right")
                    {
                        fmt.Alignment.Horizontal = DevExpress.Spreadsheet.SpreadsheetHorizontalAlignment.Right;
                    }
                    if (alignText.Trim() == "V_center")
                    {
                        fmt.Alignment.Vertical = DevExpress.Spreadsheet.SpreadsheetVerticalAlignment.Center;
                    }
                    if (alignText.Trim() == "V_top")
                    {
                        fmt.Alignment.Vertical = DevExpress.Spreadsheet.SpreadsheetVerticalAlignment.Top;
                    }
                    if (alignText.Trim() == "V_bottom")
                    {
                        fmt.Alignment.Vertical = DevExpress.Spreadsheet.SpreadsheetVerticalAlignment.Bottom;
                    }
                }

                // The batched font, border and alignment changes are applied to the range here.
                cells.EndUpdateFormatting(fmt);
            }
            else
            {
                DialogHelper.ShowErrorMessage("Format Range Invalid");
            }
        }

        /// <summary>
        /// Uses the same range rule as the first overload, but always sets the font colour to
        /// pColor. Thin black borders go on all sides unless HasBorder is false. This overload has
        /// no alignment option.
        /// </summary>
        private void FormatTextForCells(ref Worksheet pSheet, string pRange, System.Drawing.Color pColor, int pFont = -1, string pFontName = "", bool HasBorder = true)
        {
            if (pSheet == null)
            {
                return;
            }

            pRange = pRange.Trim();
            if (pRange.Length >= 5)
            {
                Range cells = pSheet.Range[pRange];
                DevExpress.Spreadsheet.Formatting fmt = cells.BeginUpdateFormatting();
                if (pFont > 0)
                {
                    fmt.Font.Size = pFont;
                }
                if (pFontName.Length > 0)
                {
                    fmt.Font.Name = pFontName;
                }

                fmt.Font.Color = pColor;
                if (HasBorder == true)
                {
                    fmt.Borders.SetAllBorders(System.Drawing.Color.Black, DevExpress.Spreadsheet.BorderLineStyle.Thin);
                }

                cells.EndUpdateFormatting(fmt);
            }
            else
            {
                DialogHelper.ShowErrorMessage("Format Range Invalid");
            }
        }

        /// <summary>
        /// Sets a number format string on a range. Unlike FormatTextForCells, a range shorter than
        /// five characters is skipped without any dialog.
        /// </summary>
        private void FormatNumberValue(ref Worksheet pSheet, string pRange, string strFormat)
        {
            if (pSheet == null)
            {
                return;
            }

            pRange = pRange.Trim();
            if (pRange.Length >= 5)
            {
                Range cells = pSheet.Range[pRange];
                DevExpress.Spreadsheet.Formatting fmt = cells.BeginUpdateFormatting();
                // The format is set on the range itself rather than through fmt; the begin and end
                // calls only bracket the change.
                cells.NumberFormat = strFormat;
                cells.EndUpdateFormatting(fmt);
            }
        }

        /// <summary>
        /// Draws thin borders in pColor on each side whose flag is true and leaves the other sides
        /// as they were. It uses the same five-character range rule and skips short ranges
        /// silently.
        /// </summary>
        private void FormatBorderForCells(ref Worksheet pSheet, string pRange, System.Drawing.Color pColor, bool top = false, bool left = false, bool right = false, bool bottom = false)
        {
            if (pSheet == null)
            {
                return;
            }

            pRange = pRange.Trim();
            if (pRange.Length >= 5)
            {
                Range cells = pSheet.Range[pRange];
                DevExpress.Spreadsheet.Formatting fmt = cells.BeginUpdateFormatting();
                if (top == true)
                {
                    fmt.Borders.TopBorder.Color = pColor;
                    fmt.Borders.TopBorder.LineStyle = BorderLineStyle.Thin;
                }

                if (left == true)
                {
                    fmt.Borders.LeftBorder.Color = pColor;
                    fmt.Borders.LeftBorder.LineStyle = BorderLineStyle.Thin;
                }

                if (right == true)
                {
                    fmt.Borders.RightBorder.Color = pColor;
                    fmt.Borders.RightBorder.LineStyle = BorderLineStyle.Thin;
                }

                if (bottom == true)
                {
                    fmt.Borders.BottomBorder.Color = pColor;
                    fmt.Borders.BottomBorder.LineStyle = BorderLineStyle.Thin;
                }

                cells.EndUpdateFormatting(fmt);
            }
        }

        /// <summary>
        /// Sets horizontal alignment from the flags, applied in the order center, left, right. When
        /// several flags are true the last one wins, so center and right together give right
        /// alignment. Short ranges are skipped silently.
        /// </summary>
        private void FormatAlignForCells(ref Worksheet pSheet, string pRange, bool center = false, bool left = false, bool right = false, bool bottom = false)
        {
            if (pSheet == null)
            {
                return;
            }

            pRange = pRange.Trim();
            if (pRange.Length >= 5)
            {
                Range cells = pSheet.Range[pRange];
                DevExpress.Spreadsheet.Formatting fmt = cells.BeginUpdateFormatting();
                if (center == true)
                {
                    fmt.Alignment.Horizontal = DevExpress.Spreadsheet.SpreadsheetHorizontalAlignment.Center;
                }
                if (left == true)
                {
                    fmt.Alignment.Horizontal = DevExpress.Spreadsheet.SpreadsheetHorizontalAlignment.Left;
                }
                if (right == true)
                {
                    fmt.Alignment.Horizontal = DevExpress.Spreadsheet.SpreadsheetHorizontalAlignment.Right;
                }
                cells.EndUpdateFormatting(fmt);
            }
        }

        /// <summary>
        /// Builds and prints the thermal receipt from an XML string whose root holds Receipt,
        /// ReceiptDetail and Payment elements. Receipt fields fill the header dictionary and the
        /// footer values, each ReceiptDetail becomes one line item, and each Payment fills the
        /// payment dictionary and the cash total. Store details come from the local counter info,
        /// and then the BillReceiptThermal report is mapped, generated and printed or previewed.
        /// Every exception is logged and none reaches the caller.
        /// </summary>
        public void PrintReportReception(string pXmlstring, string pPrinterName = "", uint NumOfcopy = 1)
        {
            try
            {
                string strTicket = DateTime.Now.Ticks.ToString();
                //Load Xml string to XmlDocument
                XmlDocument doc = new XmlDocument();
                // Malformed XML throws here and is caught by the outer catch, so nothing prints. A
                // root element with no children also prints nothing.
                doc.LoadXml(pXmlstring);
                XmlNode rootNode = doc.DocumentElement;
                if (rootNode.HasChildNodes == true)
                {
                    XmlNodeList childNodes = rootNode.ChildNodes;
                    string _sLoyaltyFlag = "";
                    int _iCount = 10;
                    string _subTotal = "";
                    int _disCount = 0;
                    int _totalCash = 0;
                    string strNumOfItem = "";
                    string strNote = "";
                    string strTotal = "";
                    string strEarningPoints = "";
                    string strUsedPoints = "";

                    Dictionary<string, string> dicPayment = new Dictionary<string, string>();
                    Dictionary<string, string> dicReceipt = new Dictionary<string, string>();

                    List<string> lstBA = new List<string>();

                    BillReceiptThermalList itemDetailList = new BillReceiptThermalList();

                    // Each child passes through three separate try blocks, and each block checks
                    // the element name. A failure while parsing one section is logged, and the
                    // other sections of the receipt still print.
                    foreach (XmlNode child in childNodes)
                    {
                        try
                        {
                            // Add receiptInfo to dictionary.
                            if (child.Name == "Receipt")
                            {
                                var receiptInfo = child.ChildNodes;
                                if (receiptInfo.Count > 0)
                                {
                                    foreach (XmlNode node in receiptInfo)
                                    {
                                        // Unknown element names are ignored, and a repeated
                                        // element overwrites the earlier value.
                                        switch (node.Name)
                                        {
                                            case "LoyaltyFlag":
                                                _sLoyaltyFlag = node.InnerText;
                                                break;
                                            case "EarningPoints":
                                                strEarningPoints = node.InnerText;
                                                break;
                                            case "UsedPoints":
                                                strUsedPoints = node.InnerText;
                                                break;
                                            case "ReceiptNumber":
                                                dicReceipt["ReceiptNumber"] = node.InnerText;
                                                break;
                                            case "SalesmanCode":
                                                dicReceipt["SalesmanCode"] = node.InnerText;
                                                break;
                                            case "CustomerName":
                                                dicReceipt["CustomerName"] = node.InnerText;
                                                break;
                                            case "CustomerCode":
                                                dicReceipt["CustomerCode"] = node.InnerText;
                                                break;
                                            case "CreatedDate":
                                                string a = node.InnerText;
                                                try
                                                {
                                                    DateTime dt = DateTime.Parse(a);
                                                    // The quoted slashes stay literal whatever the
                                                    // culture, giving day/month/year with a 12-hour
                                                    // clock and an AM/PM designator. If parsing fails,
                                                    // an error dialog appears and the header has no
                                                    // CreatedDate entry.
                                                    dicReceipt["CreatedDate"] = dt.ToString("dd'/'MM'/'yyyy hh:mm:ss tt");
                                                }
                                                catch (Exception e1)
                                                {
                                                    DialogHelper.ShowErrorMessage("Parsing datetime Error!");
                                                    m_logWriter.Write(string.Format("Exception Parsing datetime Error! {0} to double \n {1} \n {2}", node.InnerText, e1.Message, e1.StackTrace), "General");
                                                }

                                                break;
                                            case "NumOfItem":
                                                dicReceipt["NumOfItem"] = node.InnerText;
                                                strNumOfItem = node.InnerText;
                                                break;
                                            case "CashierCode":
                                                dicReceipt["CashierCode"] = node.InnerText;
                                                break;
                                            case "Note":
                                                strNote = node.InnerText;
                                                break;
                                            case "Total":
                                                // The text goes through
                                                // StringUtilities.RemoveDecimal, then
                                                // Convert.ToDecimal, then #,##0 grouping, so 1234567
                                                // shows as 1,234,567 under a comma-grouping culture.
                                                // A value that Convert.ToDecimal cannot read throws
                                                // into the section's catch, which also stops reading
                                                // the remaining Receipt fields.
                                                strTotal = StringUtilities.RemoveDecimal(node.InnerText.ToString());
                                                strTotal = string.Format("{0:#,##0}", Convert.ToDecimal(strTotal));
                                                if (string.IsNullOrEmpty(strTotal))
                                                {
                                                    strTotal = "0";
                                                }
                                                break;
                                            case "CustomerPhone":
                                                dicReceipt["CustomerPhone"] = node.InnerText;
                                                break;
                                            case "CustomerCodeName":
                                                dicReceipt["CustomerCodeName"] = node.InnerText;
                                                break;
                                            case "Discount":
                                                try
                                                {
                                                    // The discount is truncated to a whole number, so
                                                    // "1500.75" becomes 1500. A parse failure shows a
                                                    // dialog and leaves the discount at 0.
                                                    _disCount = (int)Double.Parse(node.InnerText);
                                                }
                                                catch (Exception e1)
                                                {
                                                    DialogHelper.ShowErrorMessage("Parsing _disCount Error!");
                                                    m_logWriter.Write(string.Format("Exception Parsing _disCount Error! {0} to double \n {1} \n {2}", node.InnerText, e1.Message, e1.StackTrace));
                                                }
                                               
                                                break;
                                            case "SubTotal":
                                                // Stored both in the header dictionary and as the
                                                // footer subtotal.
                                                string strSubTotal = string.Format("{0:#,##0}", Convert.ToDecimal(StringUtilities.RemoveDecimal(node.InnerText.ToString())));
                                                dicReceipt["SubTotal"] = strSubTotal;
                                                _subTotal = strSubTotal;
                                                break;
                                        }
                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            Logger.Write(string.Format("An exception when  parse receipt info general {0}\n{1}", ex.Message, ex.StackTrace), "General");
                        }

                        try
                        {
                            // Add receiptDetail into dictionary.
                            if (child.Name == "ReceiptDetail")
                            {

                                // The item fields are declared inside this block, so each
                                // ReceiptDetail starts from empty values and any element it lacks
                                // stays empty.
                                var receiptDetail = child.ChildNodes;
                                // create list object to store data.

                                string seq = "";
                                string qty = "";
                                string itemSKU = "";
                                string itemName = "";
                                string unitPrice = "";
                                string unitTotal = "";

                                foreach (XmlNode node in receiptDetail)
                                {
                                    switch (node.Name)
                                    {
                                        case "Sequence":
                                            seq = node.InnerText;
                                            break;
                                        case "Quantity":
                                            string strQty = node.InnerText.ToString();
                                            qty = string.Format("{0:#,##0}", Convert.ToDecimal(StringUtilities.RemoveDecimal(strQty)));
                                            break;
                                        case "SKU":
                                            itemSKU = node.InnerText;
                                            break;
                                        case "ItemName":
                                            itemName = node.InnerText;
                                            break;
                                        case "OriginalPrice":
                                            string strOriginalPrice = node.InnerText.ToString();
                                            unitPrice = string.Format("{0:#,##0}", Convert.ToDecimal(StringUtilities.RemoveDecimal(strOriginalPrice)));
                                            break;
                                        case "Amount":
                                            string strUnitTotal = node.InnerText.ToString();
                                            unitTotal = string.Format("{0:#,##0}", Convert.ToDecimal(StringUtilities.RemoveDecimal(strUnitTotal)));
                                            break;
                                        case "Discount":
                                            string discount = node.InnerText.ToString();
                                            string strdiscount = string.Format("{0:#,##0}", Convert.ToDecimal(StringUtilities.RemoveDecimal(discount)));
                                            break;
                                        case "BACodeName":
                                            // Codes are split on semicolons with empty pieces
                                            // dropped, then collected across all items without
                                            // duplicates, in order of first appearance:
                                            // "BA01;BA02;" followed by "BA02;BA03" gives BA01,
                                            // BA02, BA03.
                                            var names = node.InnerText.Split(new[] { ";" }, StringSplitOptions.RemoveEmptyEntries);
                                            for (int i = 0; i < names.Length; i++)
                                            {
                                                string item_ba = names[i];
                                                if (!lstBA.Contains(item_ba))
                                                {
                                                    lstBA.Add(item_ba);
                                                }
                                            }
                                            break;
                                    }
                                }

                                #region"Caculator Discount"
                                int _discount = 0;
                                try
                                {
                                    // The price and quantity were already formatted with group
                                    // separators, and Double.Parse reads them back with the
                                    // current culture. The line discount is price times quantity
                                    // minus amount, each truncated to int: price 50,000, quantity
                                    // 2 and amount 90,000 give 10,000. If any of the three values
                                    // fails to parse, a dialog appears and the discount stays 0.
                                    double _priceD = Double.Parse(unitPrice);
                                    double _qty = Double.Parse(qty);
                                    double _totalD = Double.Parse(unitTotal);

                                    _discount = (int)_priceD * (int)_qty - (int)_totalD;
                                }
                                catch (Exception e1)
                                {
                                    DialogHelper.ShowErrorMessage("Error Parse string discount to int");
                                    Logger.Write(string.Format("Exception Parsing _price Error! {0} to double \n {1} ", e1.Message, e1.StackTrace), "General");
                                }
                                #endregion
                                string strDiscountAmount = string.Format("{0:#,##0}", Convert.ToDecimal(StringUtilities.RemoveDecimal(_discount.ToString())));
                                // Line items hold display strings only, so the report receives
                                // every value already formatted.
                                BillReceiptThermalItem item =
                                       new BillReceiptThermalItem(seq, itemSKU, qty, strDiscountAmount, itemName, unitPrice, unitTotal);
                                itemDetailList.Add(item);
                                // Increase count to print in  PrintTemplates.
                                _iCount++;
                            }
                        }
                        catch (Exception ex)
                        {
                            Logger.Write(string.Format("An exception when  parse receipt info detail {0}\n{1}", ex.Message, ex.StackTrace), "General");
                        }

                        //***********************************************************************
                        // Add receiptTotal into dictionary.
                        try
                        {
                            if (child.Name == "Payment")
                            {
                                var total = child.ChildNodes;
                                string _totalName = "";
                                string _totalValue = "";
                                // Within one Payment element the last PaymentName and the last
                                // Amount win. A Payment with no name is skipped.
                                for (int i = 0; i < child.ChildNodes.Count; i++)
                                {
                                    if (child.ChildNodes[i].Name == "PaymentName")
                                    {
                                        _totalName = child.ChildNodes[i].InnerText;
                                    }
                                    else if (child.ChildNodes[i].Name == "Amount")
                                    {
                                        _totalValue = child.ChildNodes[i].InnerText;
                                    }
                                }

                                if (_totalName != "")
                                {
                                    // Cash and credit amounts are both added to the cash total,
                                    // and the credit amount is shown under the card label. The
                                    // dictionary line is overwritten while the total accumulates:
                                    // two cash payments of 100,000 and 50,000 show 50,000 on the
                                    // cash line but 150,000 in the total. A TryParse failure adds
                                    // 0. The other known names keep their own labels, and an
                                    // unknown name is shown under its own text.
                                    if (_totalName.Equals("Tiền mặt / Cash:"))
                                    {
                                        string str = StringUtilities.RemoveDecimal(_totalValue);
                                        dicPayment["Tiền mặt / Cash:"] = String.Format("{0:#,##0}", Convert.ToDecimal(str));
                                        double x = 0;
                                        Double.TryParse(_totalValue, out x);
                                        _totalCash += (int)x;
                                    }
                                    else if (_totalName.Equals("Thẻ tín dụng / Credit:"))
                                    {
                                        dicPayment["Thẻ NH / Card:"] = String.Format("{0:#,##0}", Convert.ToDecimal(StringUtilities.RemoveDecimal(_totalValue)));
                                        double x = 0;
                                        Double.TryParse(_totalValue, out x);
                                        _totalCash += (int)x;
                                    }
                                    else if (_totalName.Equals("Thẻ Tiền / Gift Card:"))
                                    {
                                        dicPayment["Thẻ Tiền / Gift Card:"] = String.Format("{0:#,##0}", Convert.ToDecimal(StringUtilities.RemoveDecimal(_totalValue)));
                                    }
                                    else if (_totalName.Equals("Thẻ DV / Service Card:"))
                                    {
                                        dicPayment["Thẻ DV / Service Card:"] = String.Format("{0:#,##0}", Convert.ToDecimal(StringUtilities.RemoveDecimal(_totalValue)));
                                    }
                                    else if (_totalName.Equals("PQT / Voucher:"))
                                    {
                                        dicPayment["PQT / Voucher:"] = String.Format("{0:#,##0}", Convert.ToDecimal(StringUtilities.RemoveDecimal(_totalValue)));
                                    }
                                    else
                                    {
                                        dicPayment[_totalName] = String.Format("{0:#,##0}", Convert.ToDecimal(StringUtilities.RemoveDecimal(_totalValue)));
                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            Logger.Write(string.Format("An exception when  parse receipt info total {0}\n{1}", ex.Message, ex.StackTrace), "General");
                        }
                    }
                    string strBAList = "";

                    // Joins the collected codes with a comma and two spaces and adds nothing after
                    // the last one, so BA01 and BA02 give "BA01,  BA02".
                    for (int i = 0; i < lstBA.Count; i++)
                    {

                        if (i < lstBA.Count - 1)
                        {
                            strBAList += lstBA[i] + ",  ";
                        }
                        else
                        {
                            strBAList += lstBA[i];
                        }
                    }

                    string tmpRemainingPoints = "";
                    try
                    {
                        double dblEarningPoints = 0;
                        double dblUsedPoints = 0;
                        // Remaining points are computed only when both earning and used points
                        // parse. In that case used points are shown as their absolute value, and
                        // remaining points are the sum of earning points and the signed used
                        // value: earning 120 and used -20 show used 20 and remaining 100. If
                        // either value fails to parse, the texts stay as read and remaining stays
                        // empty.
                        if (!string.IsNullOrEmpty(strEarningPoints))
                        {
                            bool EarningStatus = Double.TryParse(strEarningPoints, out dblEarningPoints);
                            bool UsedStatus = false;
                            UsedStatus = Double.TryParse(strUsedPoints, out dblUsedPoints);
                            if (EarningStatus && UsedStatus)
                            {
                                strUsedPoints = Math.Abs(dblUsedPoints).ToString();
                                tmpRemainingPoints = (dblEarningPoints + dblUsedPoints).ToString();
                            }
                                
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.Write(string.Format("An exception when  parse receipt info total {0}\n{1}", ex.Message, ex.StackTrace), "General");
                    }

                    try
                    {
                        // If this lookup throws, none of these keys is set and the SalesmanCode
                        // from the Receipt element stays. When the lookup succeeds, SalesmanCode
                        // is replaced by the joined BA list.
                        db_server_tbl counterInfo = CALDAVIOUnityContainer.Current.GetInstance<IMasterLocalService>().getCounterInfo();
                        string storeAdd = counterInfo.store_address;
                        string storePhone = counterInfo.store_tel;
                        string CounterName = counterInfo.store_name;
                        dicReceipt["StoreName"] = CounterName;
                        dicReceipt["StoreAddress"] = storeAdd;
                        dicReceipt["StorePhone"] = storePhone;
                        dicReceipt["SalesmanCode"] = strBAList;
                        dicReceipt["EarningPoints"] = strEarningPoints;
                        dicReceipt["UsedPoints"] = strUsedPoints;
                        dicReceipt["RemainingPoints"] = tmpRemainingPoints;
                    }
                    catch (Exception ex)
                    {
                        m_logWriter.Write(string.Format("[Print] An exception was throw when executing get Counter Info : [{0}], exception [{1}]", ex.Message, ex.StackTrace));
                    }
                    //***********
                    // Add data into template.
                    bool sLoyaltyFlag = false;
                    try
                    {
                        if (!string.IsNullOrEmpty(_sLoyaltyFlag))
                        {
                            // bool.TryParse accepts only true or false, in any casing; any other
                            // text, such as 1, leaves the flag false.
                            bool.TryParse(_sLoyaltyFlag, out sLoyaltyFlag);
                        }
                    }
                    catch (Exception ex)
                    {
                        m_logWriter.Write(string.Format("[Print] An exception was throw when executing get Counter Info : [{0}], exception [{1}]", ex.Message, ex.StackTrace));
                    }


                    BillReceiptThermal rpt = new BillReceiptThermal();
                    // Header, details and footer must all be mapped before CreateDocument, which
                    // builds the pages from them.
                    rpt.MappingDataHeader(dicReceipt, sLoyaltyFlag);
                    rpt.MappingTableDetail(itemDetailList, itemDetailList.Count);
                    string strMasterNote = "";
                    try
                    {
                        // A missing or failing master note leaves the footer note empty; the
                        // failure is only logged.
                        if (Config.GetInstance.Store.MasterNote != null)
                        {
                            strMasterNote = Config.GetInstance.Store.MasterNote;
                        }
                    }
                    catch (Exception ex)
                    {
                        m_logWriter.Write(string.Format("[Print] An exception was throw when executing add MasterNote : [{0}], exception [{1}]", ex.Message, ex.StackTrace));
                    }
                    // MAPPING REPORT FOOTER.
                    string _discountStr = string.Format("{0:#,##0}", Convert.ToDecimal(_disCount.ToString().Replace(".00", "")));
                    string _totalCashStr = string.Format("{0:#,##0}", Convert.ToDecimal(_totalCash.ToString().Replace(".00", "")));
                    // Discount and cash total are formatted as grouped whole numbers, so 150000
                    // becomes 150,000 under a comma-grouping culture.
                    rpt.MappingFootterData(dicPayment, strNote, _subTotal, strTotal,
                        _discountStr, _totalCashStr, strNumOfItem, strMasterNote);



                    //***********
                    rpt.CreateDocument();

                    using (ReportPrintTool printTool = new ReportPrintTool(rpt))
                    {
                        PrintingSystemBase printingSystem1 = rpt.PrintingSystem;

                        try
                        {
                            // Turns off the DevExpress warning about margins that fall outside the
                            // printable area, so printing does not stop for a prompt.
                            printingSystem1.ShowMarginsWarning = false;

                        }
                        catch (Exception ex)
                        {
                            m_logWriter.Write(string.Format("[Print] An exception was throw when executing add watermark : [{0}], exception [{1}]", ex.Message, ex.StackTrace));
                        }

                        // An empty or whitespace printer name, or the
                        // PrintReceiptUtilities.PrinterPreview value, opens the preview dialog on
                        // the UI thread through Caliburn.Micro, because this method can run on the
                        // print worker. Any other name prints once to that printer.
                        if (string.IsNullOrWhiteSpace(pPrinterName) || string.IsNullOrEmpty(pPrinterName) || pPrinterName == PrintReceiptUtilities.PrinterPreview)
                        {
                            Caliburn.Micro.Execute.OnUIThread(() => printTool.ShowPreviewDialog());
                        }
                        else
                            printTool.Print(pPrinterName);
                    }

                    dicReceipt.Clear();
                    dicReceipt = null;
                    dicPayment.Clear();
                    dicPayment = null;
                }

            }
            catch (Exception ex)
            {
                m_logWriter.Write(string.Format("[Print] An exception was throw when executing print PrintReportReception : [{0}], exception [{1}]", ex.Message, ex.StackTrace));
            }
        }

        /// <summary>
        /// Builds the same thermal receipt from a DataSet with Receipt, ReceiptDetail, Payment,
        /// RedeemVoucher and UsedVoucher tables, reading typed columns instead of text. It also
        /// collects used vouchers and CRM redeem data for the receipt. Amounts stay decimal and are
        /// formatted with N0, so line discounts are not truncated. Store details depend on the
        /// terminal's client type. Exceptions are logged and never thrown.
        /// </summary>
        public void PrintReportReception(DataSet data, string pPrinterName = "", uint NumOfcopy = 1)
        {
            try
            {
                string strTicket = DateTime.Now.Ticks.ToString();

                string StoreCode = "";
                string storeAdd = "";
                string storePhone = "";
                string CounterName = "";
                bool LoyaltyFlag = false;
                string Note = "";
                decimal Discount = 0;
                decimal SubTotal = 0;
                string Subtotal_disCount = "";
                string strNumOfItem = "";
                decimal totalCashTemp = 0;
                
                string StrTotalAmount = "";
                decimal EarningPoints = 0;
                decimal UsedPoints = 0;

                //CRM
                Dictionary<String, String> dicPayment = new Dictionary<String, String>();
                Dictionary<String, String> dicReceipt = new Dictionary<String, String>();
                List<string> lstBA = new List<string>();

                BillReceiptThermalList itemDetailList = new BillReceiptThermalList();

                // Tables are looked up by name. A missing Receipt, ReceiptDetail or Payment table
                // leaves that part of the receipt empty.
                DataTable header = data.Tables["Receipt"];
                DataTable receiptDetail = data.Tables["ReceiptDetail"];
                DataTable payment = data.Tables["Payment"];
                DataTable redeem = data.Tables["RedeemVoucher"];
                DataTable usedVoucher = data.Tables["UsedVoucher"];

                CRMRedeemDTO crmRedeem = new CRMRedeemDTO();
                List<RedeemVoucherDTO> UsedVoucherList = new List<RedeemVoucherDTO>();
                if (header != null)
                {
                    var receiptInfo = header.AsEnumerable().Select(receipt => receipt);

                    // Each Receipt row overwrites the header values, so with several rows the last
                    // one is printed. Nullable reads combined with ?? turn DBNull into zero or
                    // false.
                    foreach (var receipt in receiptInfo)
                    {
                        // Order lookup and redeem voucher (info)
                        crmRedeem.CustomerName = receipt.Field<String>("CustomerCode") + "-" + receipt.Field<String>("CustomerName");

                        LoyaltyFlag = receipt.Field<Boolean?>("LoyaltyFlag") ?? false;
                        EarningPoints = receipt.Field<decimal?>("EarningPoints") ?? 0;
                        UsedPoints = receipt.Field<decimal?>("UsedPoints") ?? 0;

                        StoreCode = receipt.Field<String>("StoreCode");
                        dicReceipt["ReceiptNumber"] = receipt.Field<String>("ReceiptNumber");
                        dicReceipt["SalesmanCode"] = receipt.Field<String>("SalesmanCode");
                        dicReceipt["CustomerName"] = receipt.Field<String>("CustomerName");
                        dicReceipt["CustomerCode"] = receipt.Field<String>("CustomerCode");
                        // A null CreatedDate becomes DateTime's default value instead of raising
                        // an error.
                        DateTime CreatedDate = receipt.Field<DateTime?>("CreatedDate").GetValueOrDefault();
                        dicReceipt["CreatedDate"] = CreatedDate.ToString("dd'/'MM'/'yyyy hh:mm:ss tt");

                        // NumOfItem is read as a non-nullable Int32, so a DBNull here throws and
                        // the outer catch abandons the whole receipt.
                        strNumOfItem = (receipt.Field<Int32>("NumOfItem")).ToString();
                        dicReceipt["NumOfItem"] = strNumOfItem;

                        dicReceipt["CashierCode"] = receipt.Field<String>("CashierCode");

                        Note = receipt.Field<String>("Note");
                        decimal totalA = receipt.Field<decimal?>("Total") ?? 0;
                        StrTotalAmount = totalA.ToString("N0");

                        dicReceipt["CustomerPhone"] = receipt.Field<String>("CustomerPhone");
                        dicReceipt["CustomerCodeName"] = receipt.Field<String>("CustomerCodeName");

                        Discount = receipt.Field<decimal?>("Discount") ?? 0;
                        SubTotal = receipt.Field<decimal?>("SubTotal") ?? 0;
                        dicReceipt["SubTotal"] = SubTotal.ToString("N0");
                        Subtotal_disCount = SubTotal.ToString("N0");

                        crmRedeem.RedeemDate = CreatedDate;
                        // RedeemValue stays nullable for the CRM redeem section.
                        crmRedeem.RedeemPoints = receipt.Field<decimal?>("RedeemValue");
                    }
                }

                foreach (var voucher in usedVoucher.AsEnumerable().Select(voucher => voucher))
                {
                    RedeemVoucherDTO redeemVoucher = new RedeemVoucherDTO(voucher.Field<String>("VoucherCode"));
                    // The voucher amount is stored as text in this table and is converted to
                    // decimal before grouping, so "200000" shows as 200,000.
                    redeemVoucher.Amount = String.Format("{0:#,##0}", Convert.ToDecimal(voucher.Field<String>("Amount")));

                    UsedVoucherList.Add(redeemVoucher);
                }

                string seq = "";
                string qty = "";
                string itemSKU = "";
                string itemName = "";
                string unitName = "";
                decimal unitPrice = 0;
                string unitTotal = "";
                string upc = string.Empty;
                decimal amount = 0;
                decimal quantity = 0;
                decimal _discount = 0;

                if (receiptDetail != null)
                {
                    var receiptInfo = receiptDetail.AsEnumerable().Select(detailRow => detailRow);

                    foreach (var receipt in receiptInfo)
                    {
                        // Every detail column is read with a null-safe default, so a missing
                        // sequence prints 0 and missing amounts print 0.
                        seq = (receipt.Field<int?>("Sequence") ?? 0).ToString();
                        quantity = receipt.Field<decimal?>("Quantity") ?? 0;
                        qty = quantity.ToString("N0");
                        itemSKU = receipt.Field<String>("SKU");
                        upc = receipt.Field<String>("UPC");
                        itemName = receipt.Field<String>("ItemName");
                        unitPrice = receipt.Field<decimal?>("OriginalPrice") ?? 0;
                        // unitName carries the formatted original price and is passed in the price
                        // position of the item.
                        unitName = unitPrice.ToString("N0");
                        amount = receipt.Field<decimal?>("Amount") ?? 0;
                        unitTotal = amount.ToString("N0");
                        _discount = receipt.Field<decimal?>("Discount") ?? 0;
                        _discount.ToString("N0");
                        string tmpBACodeName = receipt.Field<String>("BACodeName");
                        if (!string.IsNullOrEmpty(tmpBACodeName))
                        {
                            // Uses the same semicolon split and first-appearance de-duplication as
                            // the XML overload.
                            var names = tmpBACodeName.Split(new[] { ";" }, StringSplitOptions.RemoveEmptyEntries);
                            for (int i = 0; i < names.Length; i++)
                            {
                                string item_ba = names[i];
                                if (!lstBA.Contains(item_ba))
                                {
                                    lstBA.Add(item_ba);
                                }
                            }
                        }

                        decimal discountAmount = 0;
                        // Computed in decimal without truncation: price 50,000, quantity 2 and
                        // amount 90,000 give 10,000. A line whose amount exceeds price times
                        // quantity shows a negative discount.
                        discountAmount = (unitPrice * quantity) - amount;
                        string strDiscountAmount = discountAmount.ToString("N0");
                        var tmpItem = new BillReceiptThermalItem(seq, itemSKU, qty, strDiscountAmount, itemName, unitName, unitTotal);
                        // The UPC is attached as a property after the item is constructed.
                        tmpItem.Upc = upc;

                        itemDetailList.Add(tmpItem);
                    }
                }

                // CRM redeem
                foreach (var voucher in redeem.AsEnumerable().Select(voucher => voucher))
                {
                    // Each RedeemVoucher row adds one voucher, with its validity texts, to the CRM
                    // redeem data.
                    RedeemVoucherDTO redeemVoucher = new RedeemVoucherDTO(voucher.Field<String>("VoucherCode"));
                    redeemVoucher.ValidTo = voucher.Field<String>("ValidTo");
                    redeemVoucher.ValidFrom = voucher.Field<String>("ValidFrom");
                    crmRedeem.VoucherList.Add(redeemVoucher);
                }

                String PaymentName = "";
                String Amount = "";

                if (payment != null)
                {
                    var paymentInfo = payment.AsEnumerable().Select(paymentRow => paymentRow);
                    foreach (var receiptPayment in paymentInfo)
                    {
                        PaymentName = receiptPayment.Field<String>("PaymentName");
                        decimal _amount = (receiptPayment.Field<decimal?>("Amount") ?? 0);
                        Amount = _amount.ToString("N0");

                        if (!string.IsNullOrEmpty(PaymentName))
                        {
                            // Uses the same label mapping as the XML overload. Cash and credit
                            // amounts accumulate in decimal into the cash total, while a repeated
                            // name overwrites its shown line.
                            if (PaymentName.Equals("Tiền mặt / Cash:"))
                            {
                                dicPayment["Tiền mặt / Cash:"] = Amount;
                                totalCashTemp += _amount;
                            }
                            else if (PaymentName.Equals("Thẻ tín dụng / Credit:"))
                            {
                                dicPayment["Thẻ NH / Card:"] = Amount;
                                totalCashTemp += _amount; ;
                            }
                            else if (PaymentName.Equals("Thẻ Tiền / Gift Card:"))
                            {
                                dicPayment["Thẻ Tiền / Gift Card:"] = Amount;
                            }
                            else if (PaymentName.Equals("Thẻ DV / Service Card:"))
                            {
                                dicPayment["Thẻ DV / Service Card:"] = Amount;
                            }
                            else if (PaymentName.Equals("PQT / Voucher:"))
                            {
                                dicPayment["PQT / Voucher:"] = Amount;
                            }
                            else
                            {
                                dicPayment[PaymentName] = Amount;
                            }
                        }
                    }
                }

                // This overload joins the codes with a comma and a single space.
                string strBAList = string.Join(", ", lstBA);
                decimal tmpRemainingPoints = 0;

                // Remaining points subtract the absolute used points from earning points, so
                // earning 120 gives 100 whether used is -20 or 20.
                UsedPoints = Math.Abs(UsedPoints);
                tmpRemainingPoints = EarningPoints - UsedPoints;

                try
                {
                    // Counter terminals read the store name, address and phone from the local
                    // counter info. Other terminals ask the inventory service for the receipt's
                    // StoreCode, not deleted and of inventory type 1, and show the first result as
                    // Code - Name. On that path the address and phone stay empty.
                    if (Config.GetInstance.Terminal.ClientType == ClientType.Counter)
                    {
                        db_server_tbl counterInfo = CALDAVIOUnityContainer.Current.GetInstance<IMasterLocalService>().getCounterInfo();
                        storeAdd = counterInfo.store_address;
                        storePhone = counterInfo.store_tel;
                        CounterName = counterInfo.store_name;
                    }
                    else
                    {
                        try
                        {
                            ISSMInventoryService iService = CALDAVIOUnityContainer.Current.GetInstance<ISSMInventoryService>();
                            if (iService != null)
                            {
                                inventorySCO variable = new inventorySCO();
                                variable.deleteFlag = false;
                                variable.deleteFlagSpecified = true;
                                variable.inventoryType = new searchNumberVO() { eq = 1, eqSpecified = true };
                                // StoreCode comes from the last Receipt row. If it is null, Trim
                                // throws into the inner catch, which logs the error and leaves the
                                // store name empty.
                                variable.inventoryCodes = new string[] { StoreCode.Trim() };
                                var listInventory = iService.searchInventory(variable);
                                if (listInventory != null)
                                {
                                    // An empty result array makes this index throw, and the inner
                                    // catch turns that into a log entry.
                                    CounterName = listInventory[0].Code + " - " + listInventory[0].Name;
                                }
                            }
                        }
                        catch (Exception)
                        {
                            LogUtil.WriteLog("An exception in request storeCode,storename in HO mode", LogCategory.General, TraceEventType.Error);
                        }
                    }
                    dicReceipt["StoreName"] = CounterName;
                    dicReceipt["StoreAddress"] = storeAdd;
                    dicReceipt["StorePhone"] = storePhone;
                    // SalesmanCode is replaced by the joined BA list whenever execution reaches
                    // this point.
                    dicReceipt["SalesmanCode"] = strBAList;
                    dicReceipt["EarningPoints"] = EarningPoints.ToString();
                    dicReceipt["UsedPoints"] = UsedPoints.ToString();
                    dicReceipt["RemainingPoints"] = tmpRemainingPoints.ToString();
                }
                catch (Exception ex)
                {
                    m_logWriter.Write(string.Format("[Print] An exception was throw when executing get Counter Info : [{0}], exception [{1}]", ex.Message, ex.StackTrace));
                }

                // Report
                BillReceiptThermal rpt = new BillReceiptThermal();
                rpt.MappingDataHeader(dicReceipt, LoyaltyFlag);
                rpt.MappingTableDetail(itemDetailList, itemDetailList.Count);

                string strMasterNote = "";
                try
                {
                    if (Config.GetInstance.Store.MasterNote != null)
                    {
                        strMasterNote = Config.GetInstance.Store.MasterNote;
                    }
                }
                catch (Exception ex)
                {
                    m_logWriter.Write(string.Format("[Print] An exception was throw when executing add MasterNote : [{0}], exception [{1}]", ex.Message, ex.StackTrace));
                }
                // MAPPING REPORT FOOTER.;

                string Discount_txt = Discount.ToString("N0");
                string totalCash_txt = totalCashTemp.ToString("N0");
                // This footer call also receives the used vouchers, and the CRM redeem section is
                // then mapped from the same list.
                rpt.MappingFootterData(dicPayment, Note, Subtotal_disCount, StrTotalAmount,
                    Discount_txt, totalCash_txt, strNumOfItem, strMasterNote, UsedVoucherList);

                //CRM redeem
                rpt.MappingCRMRedeem(crmRedeem, UsedVoucherList);

                //***********
                rpt.CreateDocument();


                using (ReportPrintTool printTool = new ReportPrintTool(rpt))
                {
                    PrintingSystemBase printingSystem1 = rpt.PrintingSystem;
                    try
                    {
                        printingSystem1.ShowMarginsWarning = false;
                    }
                    catch (Exception ex)
                    {
                        m_logWriter.Write(string.Format("[Print] An exception was throw when executing add watermark : [{0}], exception [{1}]", ex.Message, ex.StackTrace));
                    }



                    // Same preview rule as the XML overload, with the dialog marshalled to the UI
                    // thread.
                    if (string.IsNullOrWhiteSpace(pPrinterName) || string.IsNullOrEmpty(pPrinterName) || pPrinterName == PrintReceiptUtilities.PrinterPreview)
                        Caliburn.Micro.Execute.OnUIThread(() => printTool.ShowPreviewDialog());
                    else
                        printTool.Print(pPrinterName);
                }
                
                dicReceipt.Clear();
                dicReceipt = null;
                dicPayment.Clear();
                dicPayment = null;

            }
            catch (Exception ex)
            {
                m_logWriter.Write(string.Format("[Print] An exception was throw when executing print PrintReportReception : [{0}], exception [{1}]", ex.Message, ex.StackTrace));
            }
        }

        /// <summary>
        /// When attached to a printing system's StartPrint event, sets every print job that event
        /// raises to two copies.
        /// </summary>
        private void PrintingSystem_StartPrint(object sender, PrintDocumentEventArgs e)
        {
            e.PrintDocument.PrinterSettings.Copies = 2;
        }
        /// <summary>
        /// Builds and prints the daily report from an XML string. The element named Daily supplies
        /// totals keyed by child name, and every other child with exactly two children becomes one
        /// detail row of name and amount. Store details come from the local counter info, the print
        /// time goes in the header, and the report is printed or previewed by the same printer-name
        /// rule as the receipts. Errors raise a dialog instead of being logged.
        /// </summary>
        public void PrintReportDaily(string pTemplate, string pXmlstring, string pPrinterName = "")
        {
            try
            {

                XmlDocument doc = new XmlDocument();
                doc.LoadXml(pXmlstring);
                XmlNode rootNode = doc.DocumentElement;
                DailyReportData listItem = new DailyReportData();

                DailyReport rp = new DailyReport();
                if (rootNode.HasChildNodes == true)
                {
                    XmlNodeList childNodes = rootNode.ChildNodes;
                    Dictionary<String, String> dicPayment = new Dictionary<String, String>();
                    int _iCount = 5;
                    foreach (XmlNode child in childNodes)
                    {
                        // Add receiptInfo to dictionary.
                        if (child.Name == "Daily")
                        {
                            var itemsInfo = child.ChildNodes;
                            foreach (XmlNode node in itemsInfo)
                            {
                                // Keys are element names, so a repeated name keeps its last value.
                                dicPayment[node.Name] = node.InnerText;
                            }
                        }
                        else
                        {
                            var itemsInfo = child.ChildNodes;
                            // A child with other than two child nodes adds no row.
                            if (itemsInfo.Count == 2)
                            {
                                string PaymentName = itemsInfo[0].InnerText;
                                // Payment names get bilingual labels. Any name containing Credit
                                // keeps its remainder on both sides, so "Credit 1" becomes "Thẻ NH
                                // 1 / Card 1" and plain "Credit" becomes "Thẻ NH / Card". The
                                // three redeem names get a prefix, and every other name stays as
                                // given.
                                if (PaymentName.Contains("Credit"))
                                {
                                    string x = PaymentName.Replace("Credit", string.Empty);
                                    PaymentName = "Thẻ NH" + x + " / Card" + x;
                                }
                                else if (PaymentName == "Redeem Gift Card")
                                {
                                    PaymentName = "SD Thẻ Tiền / " + PaymentName;
                                }
                                else if (PaymentName == "Redeem Voucher")
                                {
                                    PaymentName = "SD PQT / " + PaymentName;
                                }
                                else if (PaymentName == "Redeem Service Card")
                                {
                                    PaymentName = "SD Thẻ DV / " + PaymentName;
                                }
                                
                                // Removing .00 before the conversion turns "1500000.00" into
                                // "1500000", shown as 1,500,000 with comma grouping. Any other
                                // decimal part is kept and then rounded by the #,##0 format.
                                string Amount = String.Format("{0:#,##0}", Convert.ToDecimal(itemsInfo[1].InnerText.Replace(".00", "")));
                                DailyReportDataItem item = new DailyReportDataItem(PaymentName, Amount);
                                listItem.Add(item);
                            }
                            _iCount++;

                        }
                    }

                    string total = "0";
                    string itemCount = "0";
                    // Only DueTotal and SoldQuantity are used, for the total and the item count,
                    // and each defaults to "0" when absent. GrandTotalIn and GrandTotalOut are
                    // skipped, and any other key is ignored.
                    foreach (var item in dicPayment)
                    {
                        if (item.Key.ToString() == "GrandTotalIn")
                        {
                            continue;
                        }
                        else if (item.Key.ToString() == "GrandTotalOut")
                        {
                            continue;
                        }
                        else if (item.Key.ToString() == "DueTotal")
                        {
                            total = String.Format("{0:#,##0}", Convert.ToDecimal(item.Value.Replace(".00", "")));
                        }
                        else if (item.Key.ToString() == "SoldQuantity")
                        {
                            itemCount = String.Format("{0:#,##0}", Convert.ToDecimal(item.Value.Replace(".00", "")));
                        }

                        _iCount++;
                    }
                    // The header time is the moment of printing, not a time read from the data.
                    string timeTxt = DateTime.Now.ToString("dd'/'MM'/'yyyy  hh:mm:ss tt");

                    try
                    {
                        // Mapping and CreateDocument run only if the counter lookup succeeds. When
                        // the lookup throws, the error is logged and the method goes on with an
                        // unmapped report.
                        db_server_tbl counterInfo = CALDAVIOUnityContainer.Current.GetInstance<IMasterLocalService>().getCounterInfo();
                        string storeAdd = counterInfo.store_address;
                        string storePhone = counterInfo.store_tel;
                        string CounterName = counterInfo.store_name;
                        rp.MappingHeaderAndFooter(timeTxt, total, itemCount,
                            storeAdd, CounterName, storePhone);
                        rp.MappingDetail(listItem);
                        rp.CreateDocument();
                    }
                    catch (Exception ex)
                    {
                        m_logWriter.Write(string.Format("[Print] An exception was throw when executing get Counter Info : [{0}], exception [{1}]", ex.Message, ex.StackTrace));
                    }

                    dicPayment.Clear();
                    dicPayment = null;

                }
                // Runs even when the root had no children or the mapping failed, so an unmapped
                // report is still printed or previewed.
                using (ReportPrintTool printTool = new ReportPrintTool(rp))
                {
                    PrintingSystemBase printingSystem1 = rp.PrintingSystem;
                    try
                    {
                        printingSystem1.ShowMarginsWarning = false;

                    }
                    catch (Exception ex)
                    {
                        m_logWriter.Write(string.Format("[Print] An exception was throw when executing add watermark : [{0}], exception [{1}]", ex.Message, ex.StackTrace));
                    }

                    if (string.IsNullOrWhiteSpace(pPrinterName) || string.IsNullOrEmpty(pPrinterName) || pPrinterName == PrintReceiptUtilities.PrinterPreview)
                    {
                        Caliburn.Micro.Execute.OnUIThread(() => printTool.ShowPreviewDialog());
                    }
                    else
                        printTool.Print(pPrinterName);
                }
            }
            catch (Exception ex)
            {
                // Unlike the other print methods, errors here raise a dialog with the message and
                // stack trace and are not logged.
                DialogHelper.ShowErrorMessage(ex.Message + "\n" + ex.StackTrace);
            }


        }

        /// <summary>
        /// Prints a pay-in or pay-out slip (PayinPayout.rpt) from the Payin row of a
        /// PayinPayoutSchema, with the store of the counter in the header, once for each copy
        /// asked. Without a printer name the slip is previewed instead. Errors are logged.
        /// </summary>
        public void PrintReportPayinPayout(DataSet data, string pPrinterName = "", uint NumOfcopy = 1)
        {
            try
            {
                Dictionary<string, string> dicFields = new Dictionary<string, string>();
                DataTable payin = data.Tables["Payin"];
                if (payin != null && payin.Rows.Count > 0)
                {
                    // Only the first Payin row is used, and each of its columns becomes one field
                    // keyed by the column name.
                    DataRow row = payin.Rows[0];
                    foreach (DataColumn column in payin.Columns)
                    {
                        object value = row[column];
                        // Decimals are grouped without decimal places, so 1250000 becomes
                        // 1,250,000 under comma grouping. DateTimes use the receipt's
                        // day/month/year 12-hour pattern. Every other value goes through
                        // Convert.ToString, which gives empty text for DBNull.
                        if (value is decimal)
                        {
                            dicFields[column.ColumnName] = ((decimal)value).ToString("#,##0");
                        }
                        else if (value is DateTime)
                        {
                            dicFields[column.ColumnName] = ((DateTime)value).ToString("dd'/'MM'/'yyyy hh:mm:ss tt");
                        }
                        else
                        {
                            dicFields[column.ColumnName] = Convert.ToString(value);
                        }
                    }
                }

                PayinPayoutReport rp = new PayinPayoutReport();
                try
                {
                    db_server_tbl counterInfo = CALDAVIOUnityContainer.Current.GetInstance<IMasterLocalService>().getCounterInfo();
                    // If this lookup fails, the error is logged and the slip prints without the
                    // store header.
                    rp.MappingHeader(counterInfo.store_name, counterInfo.store_address, counterInfo.store_tel);
                }
                catch (Exception ex)
                {
                    m_logWriter.Write(string.Format("[Print] An exception was throw when executing get Counter Info : [{0}], exception [{1}]", ex.Message, ex.StackTrace));
                }
                // Fields are mapped even when the Payin table is missing or empty, in which case
                // the dictionary is empty.
                rp.MappingData(dicFields);
                rp.CreateDocument();

                using (ReportPrintTool printTool = new ReportPrintTool(rp))
                {
                    // Preview ignores NumOfcopy. Otherwise Print is called once per copy, so 0
                    // prints nothing and 3 prints three times.
                    if (string.IsNullOrWhiteSpace(pPrinterName) || pPrinterName == PrintReceiptUtilities.PrinterPreview)
                    {
                        Caliburn.Micro.Execute.OnUIThread(() => printTool.ShowPreviewDialog());
                    }
                    else
                    {
                        for (uint i = 0; i < NumOfcopy; i++)
                        {
                            printTool.Print(pPrinterName);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                m_logWriter.Write(string.Format("[Print] An exception was throw when executing print PrintReportPayinPayout : [{0}], exception [{1}]", ex.Message, ex.StackTrace));
            }
        }

        /// <summary>
        /// Renders text into a 500 by 500 bitmap, makes its background transparent, and writes it
        /// to bitmap.bmp in the working directory. It then loads that file and places it as a
        /// picture anchored at cell C10 of the sheet. Each call overwrites the same file.
        /// </summary>
        private void SetWaterMarkForWorkSheet(ref Worksheet sheet, String text)
        {
            //create a watermark picture with this paintings
            Bitmap image = new Bitmap(500, 500);
            Graphics g = Graphics.FromImage(image);
            Color color = System.Drawing.Color.FromArgb(60, 14, 14, 14);
            string text_ = "This is a Water mark";
            g.DrawString(text_, new Font("Arial", 35), new SolidBrush(System.Drawing.Color.FromArgb(0, 214, 214, 214)), new PointF(10, 100));
            g.Dispose();
            // transferred it in 'bitmap'
            ImageAttributes imageAttributes = new ImageAttributes();
            // The colour key uses the top-left pixel, taken from the untouched background, as both
            // its low and high bound.
            imageAttributes.SetColorKey(image.GetPixel(0, 0), image.GetPixel(0, 0));


            Graphics graphicsHandle = Graphics.FromImage(new Bitmap(500, 500));

            //get a rectangle - that is a outline size


            Rectangle re = new Rectangle(0, 0, image.Width, image.Height);
            //draw the bitMapImage onto graphicsHandleingling to set a watermake for the graphicsHandleingling
            graphicsHandle.DrawImage(
           image,
            re,                   //graphicsHandleingRectangle
            0,                              //sourcexpoint
            0,                              //sourceypoint
            image.Width,          //source width
            image.Height,         //sourceheight
            GraphicsUnit.Pixel,
            imageAttributes);    /// imageattributes deal with various aspect of color imformation
            //to make the color of watermark fade


            image.MakeTransparent();
            // The relative file name resolves against the process's current directory, and the
            // file is read back a few lines below.
            image.Save("bitmap.bmp");
            graphicsHandle.Dispose();
            image.Dispose();

            Image imgf = System.Drawing.Image.FromFile("bitmap.bmp");

            sheet.Shapes.AddPicture(imgf, sheet.Cells["C10"]);
        }

        #region Utilities report functions
        /// <summary>
        /// Handler for a CreateAreaEventArgs report header area. It draws an image loaded from a
        /// fixed file into a 400 by 400 box and places a centred navy title in a 500-unit box to
        /// its right.
        /// </summary>
        private void y_CreateReportHeaderArea(object sender, CreateAreaEventArgs e)
        {
            Image bottleImage = Image.FromFile(@"C:\Users\Public\Pictures\Sample Pictures\Penguins.jpg");
            e.Graph.DrawImage(bottleImage,
                new RectangleF(0, 0, 400, 400));

            // Add a title to the report.
            TextBrick reportTitle = e.Graph.DrawString("My Report Title Here",
                Color.Navy,
                new RectangleF(400, 0, 500, 400),
                BorderSide.None);
            reportTitle.Font = new Font("Arial", 16);
            reportTitle.StringFormat = new BrickStringFormat(StringAlignment.Center);
        }
        /// <summary>
        /// Handler for a marginal header area. It draws a page-info brick of the date-time kind,
        /// replaces its text with a fixed caption in 49-point Arial, sizes it automatically and
        /// moves it to 200, 200.
        /// </summary>
        private void Link_CreateMarginalHeaderArea(object sender, CreateAreaEventArgs e)
        {
            PageInfoBrick brick = e.Graph.DrawPageInfo(PageInfo.DateTime, "", Color.DarkBlue,
                new RectangleF(10, 10, 100, 50), BorderSide.None);
            brick.Alignment = BrickAlignment.Center;
            brick.Text = "Water Mark";
            brick.Font = new Font("Arial", 49);
            brick.AutoWidth = true;
            brick.Location = new PointF(200, 200);
        }
        #endregion
    }

}
