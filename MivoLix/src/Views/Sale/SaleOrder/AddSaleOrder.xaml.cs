/*
 * Attaches suggestion lookups to the SKU search, customer code and customer name text boxes of the
 * add-sale-order view. Providers are created with the control, while the managers that bind them
 * to their boxes are created only once the control has loaded, each guarded by a null check.
 */
using dragonz.actb.core;
using dragonz.actb.provider;
using BriviRen.UserCtrls.AutoComplete;
using BriviRen.Framework;
using BriviRen.WSProxy;
using System.Windows;
using System.Windows.Controls;

namespace MivoLix.Views.Sale.SaleOrder
{
	/// <summary>
	/// Interaction logic for AddSaleOrder.xaml
	/// </summary>
	public partial class AddSaleOrder : UserControl
	{
		AutoCompleteManager _acmSKUSuggestion = null;
		AutoCompleteManager _acmCustomerCodeSuggestion = null;
        AutoCompleteManager _acmCustomerNameSuggestion = null;
		/// <summary>
		/// Each provider is built for one suggestion kind and is handed to its manager in
		/// UserControl_Loaded.
		/// </summary>
		IAutoCompleteDataProvider SKUSuggestion = new SuggestionProvider(AutoCompleteType.ItemID);
		IAutoCompleteDataProvider CustomerCodeSuggestion = new SuggestionProvider(AutoCompleteType.CustomerID);
		IAutoCompleteDataProvider CustomerNameSuggestion = new SuggestionProvider(AutoCompleteType.CustomerName);
		public AddSaleOrder()
		{
			this.InitializeComponent();
		}

		private void UserControl_Loaded(object sender, RoutedEventArgs e)
		{
			// The SKU search box takes keyboard focus whenever the control loads.
			this.txtSearchID.Focus();
			// Loaded can fire again when the control re-enters a visual tree, so the null check
			// keeps one manager per text box instead of stacking new ones.
			if (_acmSKUSuggestion == null)
			{
				this._acmSKUSuggestion = new AutoCompleteManager(this.txtSearchID);
				this._acmSKUSuggestion.DataProvider = this.SKUSuggestion;
				this._acmSKUSuggestion.Asynchronous = true;
				this._acmSKUSuggestion.AutoAppend = true;
			}
			if (_acmCustomerCodeSuggestion == null)
			{
				this._acmCustomerCodeSuggestion = new AutoCompleteManager(this.txtCustomerCode);
				this._acmCustomerCodeSuggestion.DataProvider = this.CustomerCodeSuggestion;
				this._acmCustomerCodeSuggestion.Asynchronous = true;
				this._acmCustomerCodeSuggestion.AutoAppend = true;
			}
            if (_acmCustomerNameSuggestion == null)
            {
                // Same setup as the other two boxes, but bound to customer-name suggestions.
                this._acmCustomerNameSuggestion = new AutoCompleteManager(this.txtCustomerName);
                this._acmCustomerNameSuggestion.DataProvider = this.CustomerNameSuggestion;
                this._acmCustomerNameSuggestion.Asynchronous = true;
                this._acmCustomerNameSuggestion.AutoAppend = true;
            }
        }
	}
}
