/*
 * Code-behind for a return-order confirmation control. When the control loads, it attaches an
 * asynchronous, auto-appending customer-code suggestion list to txtCustomerCode.
 */
#region namespace
using dragonz.actb.core;
using dragonz.actb.provider;
using BriviRen.UserCtrls.AutoComplete;
using System.Windows.Controls;
using System.Windows;
using BriviRen.Framework;
using BriviRen.UserCtrls.DialogHelper;
using BriviRen.Common.PoS;
using Microsoft.Win32;
using System.Xml.Serialization;
using System.Xml.Schema;
using MivoLix.Views.Sale.Objects;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using MivoLix.Views.Common;
using Caliburn.Micro;
 
#endregion
 
namespace MivoLix.Views.Sale.SaleOrder
{
    /// <summary>
    /// Interaction logic for ConfirmReturnOrder.xaml
    /// </summary>
    public partial class ConfirmReturnOrder : UserControl
    {
        #region variable
        /// <summary>
        /// Supplies customer-ID suggestions for the manager created in UserControl_Loaded.
        /// </summary>
        IAutoCompleteDataProvider CustomerCodeSuggestionRet = new SuggestionProvider(AutoCompleteType.CustomerID);
        AutoCompleteManager _acmCustomerCodeSuggestionRet;
        IAutoCompleteDataProvider CustomerNameSuggestionRet = new SuggestionProvider(AutoCompleteType.CustomerName);
        AutoCompleteManager _acmCustomerNameSuggestionRet;
        #endregion
 
        #region method
        public ConfirmReturnOrder()
        {
            InitializeComponent();
        }
 
        void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Loaded can fire again when the control re-enters the visual tree, so the null check
            // keeps one manager per text box instead of stacking a second one on txtCustomerCode.
            if (_acmCustomerCodeSuggestionRet == null)
            {
                _acmCustomerCodeSuggestionRet = new dragonz.actb.core.AutoCompleteManager(txtCustomerCode);
                _acmCustomerCodeSuggestionRet.DataProvider = CustomerCodeSuggestionRet;
                _acmCustomerCodeSuggestionRet.Asynchronous = true;
                _acmCustomerCodeSuggestionRet.AutoAppend = true;
            }
        }
        #endregion
 
    }
}
