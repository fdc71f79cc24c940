using System.Linq;
using System.Windows;
using System.Windows.Controls;
using BriviRen.Common;
using BriviRen.Language;
using BriviRen.UserCtrls.ChoosingBox;
using BriviRen.UserCtrls.DialogHelper;

namespace BriviRen.Procurement.Views.PurchasingRequest
{
    /// <summary>
    /// Interaction logic for PurchasingRequestView.xaml
    /// </summary>
    public partial class PurchasingRequestView : UserControl
    {
        public PurchasingRequestView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Looks up the material codes that match the text typed in the material code box and
        /// lets the user pick one; the picked item is added to the request with the quantity
        /// entered beside it.
        /// </summary>
        public void SearchSKU()
        {
            var model = DataContext as PurchasingRequestViewModel;
            if (model == null)
            {
                return;
            }
            var text = txtSKU.Text;
            if (string.IsNullOrEmpty(text))
            {
                DialogHelper.ShowErrorMessage(string.Format(LanguageManager.GetResource("MSG_INP_001"), "Material Code"));
                return;
            }
            var items = CatalogUtils.SearchItemsBySku(text.Trim());
            if (items == null || !items.Any())
            {
                DialogHelper.ShowInformationMessage(LanguageManager.GetResource(LanguageKeys.DataNotFound));
                return;
            }
            var dialog = new ChoosingSKUWindow(items);
            dialog.Owner = Window.GetWindow(this);
            dialog.ShowDialog();
            if (dialog.SelectedItem != null)
            {
                model.SKU = dialog.SelectedItem.sku;
                model.AddItem();
            }
        }

        /// <summary>
        /// Shows the min, max and replenishment formulas of the variances the request was built
        /// from.
        /// </summary>
        public void SearchParam()
        {
            paramPopup.IsOpen = true;
        }

        /// <summary>
        /// Removes the selected line from the request and recomputes the summary figures.
        /// </summary>
        private void deletebtn_Click(object sender, RoutedEventArgs e)
        {
            var model = DataContext as PurchasingRequestViewModel;
            if (model != null && model.SelectedItem != null && model.ListItem != null)
            {
                model.ListItem.Remove(model.SelectedItem);
                model.SelectedItem = null;
                model.UpdateSumaryInfo();
            }
        }
    }
}
