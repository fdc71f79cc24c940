/*
 * Code-behind that, on first load, attaches an autocomplete manager to the customer code box, fed
 * by the customer ID suggestion provider, with asynchronous lookup and auto-append switched on.
 */
using System.Windows;
using System.Windows.Controls;
using dragonz.actb.core;
using dragonz.actb.provider;
using BriviRen.Report;
using BriviRen.UserCtrls.AutoComplete;

namespace MivoLix.Views.Sale.SaleOrder
{
    /// <summary>
    /// Interaction logic for ViewReturnOrder.xaml
    /// </summary>
    public partial class ViewReturnOrder : UserControl
    {
        private AutoCompleteManager _acmCustomerCodeSuggestionRet;
        private AutoCompleteManager _acmCustomerNameSuggestionRet;
        IAutoCompleteDataProvider CustomerCodeSuggestionRet = new BriviRen.UserCtrls.AutoComplete.SuggestionProvider(AutoCompleteType.CustomerID);
        IAutoCompleteDataProvider CustomerNameSuggestionRet = new BriviRen.UserCtrls.AutoComplete.SuggestionProvider(AutoCompleteType.CustomerName);
        public ViewReturnOrder()
        {
            InitializeComponent();
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Loaded can fire again when the control re-enters the visual tree; the null check
            // keeps the text box to a single manager.
            if (_acmCustomerCodeSuggestionRet == null)
            {
                _acmCustomerCodeSuggestionRet = new AutoCompleteManager(txtCustomerCode);
                _acmCustomerCodeSuggestionRet.DataProvider = CustomerCodeSuggestionRet;
                _acmCustomerCodeSuggestionRet.Asynchronous = true;
                _acmCustomerCodeSuggestionRet.AutoAppend = true;
            }
        }
    }
}
