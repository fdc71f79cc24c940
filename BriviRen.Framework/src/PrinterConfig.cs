/*
 * Stores the names of four printers (receipt, transaction, report and VAT) as keys in the config
 * file through ConfigFileUtils. Each getter reads its key afresh on every call. It returns an
 * empty string when the read gives null, or when the read throws, in which case it logs the
 * exception. Each setter keeps the value in a static field and writes it to its key at once.
 * SetValue writes the four fields back, and the parameterless GetValue reloads every key by
 * reading it and passing the result through the setters.
 */
using System;
using System.Management;
using Microsoft.Practices.EnterpriseLibrary.Logging;

namespace BriviRen.Framework
{
    public class PrinterConfig
    {
        /// <summary>
        /// Written by the setters but ignored by the getters, which read the config file instead.
        /// SetValue is the only reader of these fields.
        /// </summary>
        private static string _receiptPriter;
        private static string _transactionPrinter;
        private static string _reportPrinter;
        private static string _vatPrinter;

        public static string ReceiptPrinter
        {
            get
            {
                try
                {
                    // If the read gives null, the getter falls through and returns an empty
                    // string, just as it does after an exception.
                    object printerName = ConfigFileUtils.ReadKey("receiptPrinter", null);
                    if (printerName != null)
                        return printerName.ToString();
                }
                catch (Exception ex)
                {
                    Logger.Write("Exception on load ReceiptPrinter from Registry  :" + ex.Message + "\n" + ex.StackTrace);
                }
                return string.Empty;
            }
            set
            {
                _receiptPriter = value;
                // Writes through immediately, so the new name reaches the config file even if
                // SetValue is never called.
                ConfigFileUtils.WriteKey("receiptPrinter", _receiptPriter);
            }
        }

        public static string TransactionPrinter
        {
            get
            {
                try
                {
                    object printerName = ConfigFileUtils.ReadKey("transactionPrinter", null);
                    if (printerName != null)
                        return printerName.ToString();
                }
                catch (Exception ex)
                {
                    Logger.Write("Exception on load TransactionPrinter from Registry  :" + ex.Message + "\n" + ex.StackTrace);
                }
                return string.Empty;
            }
            set
            {
                _transactionPrinter = value;
                ConfigFileUtils.WriteKey("transactionPrinter", _transactionPrinter);
            }
        }

        public static string ReportPrinter
        {
            get
            {
 
                try
                {
                    object printerName = ConfigFileUtils.ReadKey("reportPrinter", null);
                    if (printerName != null)
                        return printerName.ToString();
                }
                catch (Exception ex)
                {
                    Logger.Write("Exception on load ReportPrinter from Registry  :" + ex.Message + "\n" + ex.StackTrace);
                }
                return string.Empty;
            }
            set
            {
                _reportPrinter = value;
                ConfigFileUtils.WriteKey("reportPrinter", _reportPrinter);
            }
        }

        public static string VATPrinter
        {
            get
            {
                try
                {
                    object printerName = ConfigFileUtils.ReadKey("vatPrinter", null);
                    if (printerName != null)
                        return printerName.ToString();
                }
                catch (Exception ex)
                {
                    Logger.Write("Exception on load VATPrinter from Registry  :" + ex.Message + "\n" + ex.StackTrace);
                }
                return string.Empty;
            }
            set
            {
                _vatPrinter = value;
                ConfigFileUtils.WriteKey("vatPrinter", _vatPrinter);
            }
        }

        /// <summary>
        /// Writes the cached fields, not the file contents, back to the keys. A field never set
        /// since start-up is still null and is passed to WriteKey as null.
        /// </summary>
        public static void SetValue()
        {
            ConfigFileUtils.WriteKey("receiptPrinter", _receiptPriter);
            ConfigFileUtils.WriteKey("transactionPrinter", _transactionPrinter);
            ConfigFileUtils.WriteKey("reportPrinter", _reportPrinter);
            ConfigFileUtils.WriteKey("vatPrinter", _vatPrinter);

        }

        /// <summary>
        /// Returns the raw value for any key, or an empty string if the read throws. Unlike the
        /// printer getters, it does not replace a null result.
        /// </summary>
        public static string GetValue(string Key)
        {
            try
            {
                return ConfigFileUtils.ReadKey(Key, null);
            }
            catch (Exception ex)
            {

                Logger.Write("Exception on load GetValue(string Key)   :" + ex.Message + "\n" + ex.StackTrace);
            }
            return string.Empty;
        }
        /// <summary>
        /// Reads each key and writes it back through the setters, which refreshes the cached
        /// fields. Each cached printer field except VAT is first cleared to an empty string.
        /// </summary>
        public static void GetValue()
        {
            try
            {
                string empty = string.Empty;
                _reportPrinter = empty;
                _transactionPrinter = empty;
                _receiptPriter = empty;

                // Each line reads a key with an empty-string default and hands it to the setter,
                // which stores it in the cached field and writes the same value back to that key.
                // If one read throws, the later keys are left unread. Their fields then stay
                // cleared as above, or unchanged in the case of VAT.
                PrinterConfig.ReceiptPrinter = ConfigFileUtils.ReadKey("receiptPrinter", "");
                PrinterConfig.TransactionPrinter = ConfigFileUtils.ReadKey("transactionPrinter", "");
                PrinterConfig.ReportPrinter = ConfigFileUtils.ReadKey("reportPrinter", "");
                PrinterConfig.VATPrinter = ConfigFileUtils.ReadKey("vatPrinter", ""); 
            }
            catch (Exception ex)
            {
                Logger.Write("Exception on load GetValue()   :" + ex.Message + "\n" + ex.StackTrace);
            }
        }
    }

}
