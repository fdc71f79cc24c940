/*
 * Code-behind for the sale-order edit control. When it loads, it puts keyboard focus in
 * txtSearchID and attaches three asynchronous, auto-appending suggestion lists: item IDs on
 * txtSearchID, customer IDs on txtCustomerCode and customer names on txtCustomerName. Each manager
 * is created at most once per control instance, even if Loaded fires again.
 */
#region namespace
using System.Windows;
using System.Windows.Controls;
using dragonz.actb.core;
using dragonz.actb.provider;
using BriviRen.UserCtrls.AutoComplete;
using Microsoft.Win32;
using BriviRen.Framework;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using System.Windows.Markup;
using BriviRen.UserCtrls.DialogHelper;
using BriviRen.Common.PoS;
using System.Windows.Controls.Primitives;
using MivoLix.Models;
using BriviRen.Common.Utils;
 
#endregion
 
namespace MivoLix.Views.Sale.SaleOrder
{
    /// <summary>
    /// Interaction logic for EditSaleOrder.xaml
    /// </summary>
    public partial class EditSaleOrder : UserControl
    {
        #region declare variable
        /// <summary>
        /// Each provider below is paired with the manager field after it, and each pair serves
        /// exactly one text box.
        /// </summary>
        IAutoCompleteDataProvider CustomerCodeSuggestion = new SuggestionProvider(AutoCompleteType.CustomerID);
        AutoCompleteManager _acmCustomerCodeSuggestion;
        IAutoCompleteDataProvider CustomerNameSuggestion = new SuggestionProvider(AutoCompleteType.CustomerName);
        AutoCompleteManager _acmCustomerNameSuggestion;
        IAutoCompleteDataProvider SKUSuggestion = new SuggestionProvider(AutoCompleteType.ItemID);
        AutoCompleteManager _acmSKUSuggestion;
        #endregion
 
        #region method
        public EditSaleOrder()
        {
            InitializeComponent();
        }
 
        void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Focus goes to the item search box first, so the user can start typing an item ID as
            // soon as the view appears.
            txtSearchID.Focus();
            // The null checks stop repeated Loaded events from attaching a second manager to the
            // same text box.
            if (_acmSKUSuggestion == null)
            {
                _acmSKUSuggestion = new dragonz.actb.core.AutoCompleteManager(txtSearchID);
                _acmSKUSuggestion.DataProvider = SKUSuggestion;
                _acmSKUSuggestion.Asynchronous = true;
                _acmSKUSuggestion.AutoAppend = true;
            }
 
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
        }
        #endregion
    }
}
