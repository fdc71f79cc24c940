/*
 * Code-behind for the sale-order list. When it loads, it attaches customer-code and customer-name
 * suggestion lists, then starts initData on a background thread through the delegate's
 * BeginInvoke. initData uses the Dispatcher to read the "xmlData" resource and to set its Source
 * and refresh the grid on the UI thread. If the XML document is still missing afterwards, it
 * refreshes the provider again with short pauses, and any exception is written to the log instead
 * of surfacing.
 */
#region namespace
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration;
using MivoLix.Models;
using BriviRen.Framework;
using System.IO;
using System.Reflection;
using dragonz.actb.core;
using dragonz.actb.provider;
using BriviRen.UserCtrls.AutoComplete;
using System.Windows.Media.Converters;
using System.Windows.Media.Media3D;
using System.Windows.Media.Animation;
using System.Windows.Shapes;
using System.Windows.Markup;
using System.IO.Packaging;
using System.Data.Common;
using System.Threading;
using System.Windows.Threading;
 
#endregion
 
namespace MivoLix.Views.Sale.SaleOrder
{
    /// <summary>
    /// Interaction logic for ListSaleOrder.xaml
    /// </summary>
    public partial class ListSaleOrder : UserControl
    {
        #region variable
        /// <summary>
        /// create log
        /// </summary>
        private LogWriter m_logWriter;
        /// <summary>
        /// Provider and manager pairs for the customer code and name boxes; the managers are
        /// created lazily in UserControl_Loaded.
        /// </summary>
        IAutoCompleteDataProvider CustomerCodeSuggestion = new SuggestionProvider(AutoCompleteType.CustomerID);
        AutoCompleteManager _acmCustomerCodeSuggestion;
        IAutoCompleteDataProvider CustomerNameSuggestion = new SuggestionProvider(AutoCompleteType.CustomerName);
        AutoCompleteManager _acmCustomerNameSuggestion;
        #endregion
 
        #region delegate method
        /// <summary>
        /// delegate method for initData
        /// </summary>
        private delegate void NoArgDelegate();
        #endregion
 
        #region method
        public ListSaleOrder()
        {
            InitializeComponent();
            // The log writer comes from the Enterprise Library container and is used by initData
            // to record load failures.
            m_logWriter = EnterpriseLibraryContainer.Current.GetInstance<LogWriter>();
        }
 
        void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            if (_acmCustomerCodeSuggestion == null)
            {
                _acmCustomerCodeSuggestion = new dragonz.actb.core.AutoCompleteManager(txtCustomerCode);
                _acmCustomerCodeSuggestion.DataProvider = CustomerCodeSuggestion;
                _acmCustomerCodeSuggestion.Asynchronous = true;
                _acmCustomerCodeSuggestion.AutoAppend = true;
            }
            if (_acmCustomerNameSuggestion == null)
            {
                _acmCustomerNameSuggestion = new dragonz.actb.core.AutoCompleteManager(txtCustomerName);
                _acmCustomerNameSuggestion.DataProvider = CustomerNameSuggestion;
                _acmCustomerNameSuggestion.Asynchronous = true;
                _acmCustomerNameSuggestion.AutoAppend = true;
            }
            // The load runs off the UI thread so the view appears without waiting for the file;
            // initData marshals back through the Dispatcher for UI work.
            NoArgDelegate initData = new NoArgDelegate(this.initData);
            initData.BeginInvoke(null, null);
        }
 
        /// <summary>
        /// load saved saleorders from xml file
        /// </summary>
        private void initData()
        {
            // FindResource must run on the UI thread, so the lookup is dispatched synchronously
            // and its result is cast back to XmlDataProvider.
            XmlDataProvider dataProvider = this.Dispatcher.Invoke(DispatcherPriority.Normal, new Func<object>(() => this.FindResource("xmlData"))) as XmlDataProvider;
            if (dataProvider != null)
            {
                // The path starts from the directory of the executing assembly's CodeBase and adds
                // the fixed relative location of SavedSaleOrder.xml.
                string pathSaveFlie = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().CodeBase) + "\\XmlData/SavedSaleOrder/SavedSaleOrder.xml";
                // Setting Source and refreshing the grid touch UI-owned objects, so both happen
                // inside the dispatched call.
                this.Dispatcher.Invoke(DispatcherPriority.Normal, new NoArgDelegate(() =>
                {
                    dataProvider.Source = new Uri(pathSaveFlie);
                    gird.Items.Refresh();
                }));
                try
                {
                    if (dataProvider.Document == null || dataProvider.Document.GetElementsByTagName("SaleOrder") == null)
                    {
                        // Each of the three passes calls Refresh; the 500 ms pause is taken only
                        // when the document is still missing after that pass.
                        for (int i = 0; i < 3; i++)
                        {
                            dataProvider.Refresh();
                            if (dataProvider.Document == null || dataProvider.Document.GetElementsByTagName("SaleOrder") == null)
                            {
                                System.Threading.Thread.Sleep(500);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The exception text goes to the "General" category with priority 1; the view
                    // is left with whatever the provider has loaded.
                    m_logWriter.Write(String.Format("initData cannot connect to bank service, reason '{0}'", ex.ToString()), "General", 1);
                }
            }
        }
        #endregion
    }
}
