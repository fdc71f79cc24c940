/*
 * Lets a user pick which printer handles receipts, transactions, reports and VAT documents. On
 * construction the model fills the choice list with a preview entry followed by the installed
 * printers, then reads the four current choices from PrinterConfig. Each choice setter raises
 * change notices for itself and for CanSave. Save writes only the non-empty choices back to
 * PrinterConfig and closes the screen. Failures while loading, saving or reading a single printer
 * name are logged rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Drawing.Printing;
using System.Windows;
using System.Windows.Data;

using Caliburn.Micro;

using BriviRen.Framework;
using BriviRen.ServicesInterface;
using BriviRen.ServicesInterface.MDITab;
using BriviRen.UserCtrls.DialogHelper;


using Microsoft.Practices.EnterpriseLibrary.Logging;

namespace MivoLix.Views
{
    public class PrinterSetupModel : Screen
    {
        #region Field & Property

        private List<string> _printerList;

        private string _receiptPrinter;
        public string ReceiptPrinter
        {
            get { return _receiptPrinter; }
            set
            {
                _receiptPrinter = value;
                NotifyOfPropertyChange(() => ReceiptPrinter);
                NotifyOfPropertyChange(() => CanSave);
            }
        }

        private string _transactionPrinter;
        public string TransactionPrinter
        {
            get { return _transactionPrinter; }
            set
            {
                _transactionPrinter = value;
                NotifyOfPropertyChange(() => TransactionPrinter);
                NotifyOfPropertyChange(() => CanSave);
            }
        }

        private string _reportPrinter;
        public string ReportPrinter
        {
            get { return _reportPrinter; }
            set
            {
                _reportPrinter = value;
                NotifyOfPropertyChange(() => ReportPrinter);
                NotifyOfPropertyChange(() => CanSave);
            }
        }

        private string _VATPrinter;
        public string VATPrinter
        {
            get { return _VATPrinter; }
            set
            {
                _VATPrinter = value;
                NotifyOfPropertyChange(() => VATPrinter);
                NotifyOfPropertyChange(() => CanSave);
            }
        }

        public List<string> PrinterList
        {
            get { return _printerList; }
            set
            {
                _printerList = value;
                NotifyOfPropertyChange(() => PrinterList);
            }
        }

        public bool CanSave
        {
            // True when at least one of the four choices is not null. An empty string still
            // counts, so Save can be enabled yet write nothing.
            get { return ReceiptPrinter != null ||VATPrinter != null || TransactionPrinter != null || ReportPrinter != null; }
        }

        #endregion Field & Property

        #region Constructor

        public PrinterSetupModel()
        {
            LoadPrinter();
        }

        #endregion Constructor

        #region Method

        public void Save()
        {
            string langInfo = LanguageDOM.GetLanguageInstance((XmlDataProvider)Application.Current.Resources["Language"]).GetLanguageByTagName("Configuration");
            try
            {
                // A null or empty choice leaves the stored PrinterConfig value as it was, so
                // clearing a box never clears the saved printer.
                if (!string.IsNullOrEmpty(this.ReceiptPrinter))
                {
                    PrinterConfig.ReceiptPrinter = this.ReceiptPrinter;
                }
                if (!string.IsNullOrEmpty(this.TransactionPrinter))
                {
                    PrinterConfig.TransactionPrinter = this.TransactionPrinter;
                }
                if (!string.IsNullOrEmpty(this.ReportPrinter))
                {
                    PrinterConfig.ReportPrinter = this.ReportPrinter;
                }
                if (!string.IsNullOrEmpty(this.VATPrinter))
                {
                    PrinterConfig.VATPrinter = this.VATPrinter;
                }
                // The screen closes only after all four writes succeed. If one throws, the
                // exception is logged, the earlier writes stay applied and the screen stays open.
                this.TryClose();
            }
            catch (Exception ex)
            {
                Logger.Write("Exception on load Save :" + ex.Message + "\n" + ex.StackTrace);
            }
        }

        private void LoadPrinter()
        {
            try
            {
                this.PrinterList = new List<string>();
                // The preview entry is added first so it always heads the list, ahead of the names
                // returned by PrinterSettings.InstalledPrinters.
                this.PrinterList.Add(Utilities.PrintReceiptUtilities.PrinterPreview);
                foreach (string printerName in PrinterSettings.InstalledPrinters)
                {
                    this.PrinterList.Add(printerName);
                }
                // The stored choices are read only after the list is built, and each setter also
                // raises CanSave so the Save button reflects the loaded values.
                this.ReceiptPrinter = PrinterConfig.ReceiptPrinter;
                this.TransactionPrinter = PrinterConfig.TransactionPrinter;
                this.ReportPrinter = PrinterConfig.ReportPrinter;
                this.VATPrinter = PrinterConfig.VATPrinter;
            }
            catch (Exception ex)
            {
                // If an exception is raised before the four choices are read, the list keeps
                // whatever entries were added and every choice stays null, so CanSave is false.
                Logger.Write("Exception on LoadPrinter :" + ex.Message + "\n" + ex.StackTrace);
            }
        }

        public void Close()
        {
            // Nothing is written to PrinterConfig here, so any choices changed in the boxes are
            // discarded.
            this.TryClose();
        }

        /// <summary>
        /// Printer config value
        /// </summary>
        /// <param name="p_strRegistryKey">Registry key for printer config</param>
        /// <returns>Printer name</returns>
        public static string GetPrinterName(string p_strRegistryKey)
        {
            // Returned unchanged if PrinterConfig.GetValue throws. Otherwise whatever GetValue
            // returns is passed through, including null.
            string strPrinter = "";
            try
            {
                strPrinter = PrinterConfig.GetValue(p_strRegistryKey);
            }
            catch (Exception ex)
            {
                Logger.Write("Exception on GetPrinterName :" + ex.Message + "\n" + ex.StackTrace);
            }
            return strPrinter;
        }


        #endregion Method
    }
}
