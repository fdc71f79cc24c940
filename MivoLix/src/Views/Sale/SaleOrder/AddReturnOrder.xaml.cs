/*
 * Sets up customer code suggestions for a return-order entry control. The data providers are
 * created with the control. The suggestion manager is attached on the Loaded event, once the XAML
 * text box exists, and typing then fetches matches asynchronously and auto-appends the best one.
 */
using dragonz.actb.core;
using dragonz.actb.provider;
using BriviRen.Language;
using BriviRen.UserCtrls.AutoComplete;
using System.Windows;
using System.Windows.Controls;

namespace MivoLix.Views.Sale.SaleOrder
{
    /// <summary>
    /// Interaction logic for AddReturnOrder.xaml
    /// </summary>
    public partial class AddReturnOrder : UserControl
    {
        private AutoCompleteManager _acmCustomerCodeSuggestionRet;
        private AutoCompleteManager _acmCustomerNameSuggestionRet;

        //建立顧客代號/名稱自動提醒
        IAutoCompleteDataProvider CustomerCodeSuggestionRet = new SuggestionProvider(AutoCompleteType.CustomerID);
        IAutoCompleteDataProvider CustomerNameSuggestionRet = new SuggestionProvider(AutoCompleteType.CustomerName);

        public AddReturnOrder()
        {
            InitializeComponent();
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Loaded can fire again when the control re-enters the visual tree, so this check
            // stops a second manager being attached to the same box.
            if (_acmCustomerCodeSuggestionRet == null)
            {
                _acmCustomerCodeSuggestionRet = new AutoCompleteManager(this.txtCustomerCode);
                _acmCustomerCodeSuggestionRet.DataProvider = this.CustomerCodeSuggestionRet;
                _acmCustomerCodeSuggestionRet.Asynchronous = true;
                _acmCustomerCodeSuggestionRet.AutoAppend = true;
            }
        }
    }
}
