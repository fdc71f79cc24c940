/*
 * Shows a window of exchange rates read from the bank URL in the terminal configuration, with the
 * download kept off the UI thread. The constructor shows a loading indicator and starts initData
 * on a background thread. initData goes through the dispatcher to reach resources and the grid,
 * points the MyRSS XmlDataProvider at the URL, and retries until the document has an ExrateList
 * element. It then queues updateUI, which reads m_nError to either show the table or log the
 * failure and show a warning.
 */
using BriviRen.Common;
using BriviRen.Framework;
using BriviRen.UserCtrls.DialogHelper;
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using System;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;
using System.Windows.Threading;

namespace MivoLix.Views
{
    /// <summary>
    /// Interaction logic for ExchangeRate_Dlg.xaml
    /// </summary>
    public partial class ExchangeRate_Dlg : Window
    {
        /// <summary>
        /// Outcome flag: 0 means rates were loaded and 1 means the load failed. initData writes it
        /// on the background thread and updateUI reads it afterwards on the UI thread.
        /// </summary>
        private int m_nError = 0;
        /// <summary>
        /// Read once, when the window is constructed, so changing the configuration later does not
        /// affect an open dialog.
        /// </summary>
        private string m_strURI = Config.GetInstance.Terminal.BankURL;
        private LogWriter m_logWriter = EnterpriseLibraryContainer.Current.GetInstance<LogWriter>();
        public ExchangeRate_Dlg()
        {
            this.InitializeComponent();
            OperatingSystem os = Environment.OSVersion;                      // Windows 2003 จะแสดงขอบซ้าย-ขวา เพิ่มขึ้น
            if (os != null && os.Platform == PlatformID.Win32NT && os.Version.Major == 5)    // Version ของ Windows 2003 Server ตัวที่ 5
            {
                this.Height = 542;
                ExchangeRateTable.MinRowHeight = 23;
            }
            Loading.Visibility = Visibility.Visible;
            // BeginInvoke without a callback runs initData on a pool thread. Its only result
            // reaches the UI through the updateUI call that initData queues.
            NoArgDelegate fetcher = new NoArgDelegate(this.initData);
            fetcher.BeginInvoke(null, null);
        }

        delegate void NoArgDelegate();

        /// <summary>
        /// Touches controls, so it must run on the UI thread. initData queues it there once loading
        /// has finished.
        /// </summary>
        public void updateUI()
        {
         
            Loading.Visibility = Visibility.Hidden;
            if (m_nError == 0)
            {
                m_lblDay.Visibility = Visibility.Visible;
                ExchangeRateTable.Visibility = Visibility.Visible;
            }
            if (m_nError == 1)
            {
                m_logWriter.Write(string.Format("Cannot connect to bank service, uri '{0}'", m_strURI), "General", 1);
                // The warning text is looked up by tag in the shared Language resource, so it
                // follows the current UI language.
                XmlDataProvider m_Xml = (XmlDataProvider)Application.Current.Resources["Language"];
                string strWarning = LanguageDOM.GetLanguageInstance(m_Xml).GetLanguageByTagName("WarningConnectBankService");
                string caption = LanguageDOM.GetLanguageInstance(m_Xml).GetLanguageByTagName("Message_ErrorCaption");
                DialogHelper.ShowInformationMessage(strWarning);
            }
        }

        private void initData()
        {
           
            // FindResource must be called on the UI thread, so it runs through Invoke and its
            // result comes back here as an object.
            XmlDataProvider data = this.Dispatcher.Invoke(DispatcherPriority.Normal, new Func<object>(() => this.FindResource("MyRSS"))) as XmlDataProvider;

            if (data != null)
            {
                string useURI = m_strURI;
                ExchangeRateTable.Dispatcher.Invoke(DispatcherPriority.Normal, new NoArgDelegate(() => ExchangeRateTable.Items.Refresh()));
                data.Source = new Uri(useURI);

     
                try
                {

                    // If the first read already contains ExrateList, no retry is made. Otherwise
                    // up to three Refresh calls follow, each failed one followed by a 500 ms
                    // pause, so a dead service costs about 1.5 s plus fetch time.
                    if (data.Document == null || data.Document.GetElementsByTagName("ExrateList").Count == 0)
                    {
                            
                        for (int i = 0; i < 3; ++i)
                        {
                
                            data.Refresh();
                            if (data.Document == null || data.Document.GetElementsByTagName("ExrateList").Count == 0)
                            {
                                m_nError = 1;
                            }
                            else
                            {
                                m_nError = 0;
                                break;
                            }
                            System.Threading.Thread.Sleep(500);
                        }

                    }
                    else
                        m_nError = 0;

                    
                }
                catch (Exception error)
                {
                    // Any exception from the provider is treated as a failed load and logged with
                    // its full text.
                    m_nError = 1;
                    m_logWriter.Write(string.Format("initData cannot connect to bank service, uri '{0}', reason '{1}'", 
                        m_strURI, error.ToString()), "General", 1);
                }
                // Only reached when MyRSS resolves to an XmlDataProvider. If it does not, updateUI
                // never runs and the loading indicator stays visible.
                ExchangeRateTable.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new NoArgDelegate(this.updateUI));
              
            }
         
        }
    }
}
