/*
 * Holds the clipboard handler of the item list view and an item wrapper over the catalog service's
 * proxy item. When a DataGrid row is copied, the handler keeps only the cell in the current
 * column. ItemVO adds a sequence-based display label, change notification for three properties it
 * hides, and per-column validation of the minimum and maximum quantities. Validation runs only
 * while `_getError` is true, and any failure sets `_hasError`.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.ComponentModel;
using MivoLix.Views.Common;


namespace MivoLix.Views
{
    /// <summary>
    /// Interaction logic for DisplayItemsListView.xaml
    /// </summary>
    public partial class DisplayItemsListView : UserControl
    {
        private void ItemGrid_CopyingRowClipboardContent(object sender, DataGridRowClipboardEventArgs e)
        {
            // Without a current column there is no cell to keep, so the whole row is copied
            // unchanged.
            DataGrid DG = sender as DataGrid;
            if (DG != null && DG.CurrentCell.Column != null)
            {
                int currentCell = DG.CurrentCell.Column.DisplayIndex;

                // The current column's display index picks the entry, and it is read before the
                // clear below so it is not lost. Each copied row ends up with that single cell.
                DataGridClipboardCellContent DGCell = e.ClipboardRowContent[currentCell];
                e.ClipboardRowContent.Clear();
                e.ClipboardRowContent.Add(DGCell);

            }
        }
    }

    public class ItemVO : BriviRen.WSProxy.WcfCatalogService.itemVO, IDataErrorInfo
    {
        /// <summary>
        /// Prefixes the SKU in the labels, so Sequence 3 with SKU "A1" gives "3.A1", and
        /// DisplayText gives "3.A1 - " plus the description.
        /// </summary>
        public long Sequence;

        public bool _getError;
        public bool _hasError;
        private decimal _manufacturingLeadTime;
        private bool _canBeSold, _canBePurchased;

        public string DisplayText { get { return this.SeqSku + " - " + this.description; } }

        public string SeqSku { get { return this.Sequence.ToString() + "." + this.sku; } }

        /// <summary>
        /// Hides the proxy property with a local field so that each assignment raises a change
        /// notification.
        /// </summary>
        public new decimal manufacturingLeadTime {
            get { return _manufacturingLeadTime; }
            set { 
                _manufacturingLeadTime = value;
                this.RaisePropertyChanged("manufacturingLeadTime");
            }
        }

        public new bool canBeSold
        {
            get { return _canBeSold; }
            set
            {
                _canBeSold = value;
                this.RaisePropertyChanged("canBeSold");
            }
        }

        public new bool canBePurchased
        {
            get { return _canBePurchased; }
            set
            {
                _canBePurchased = value;
                this.RaisePropertyChanged("canBePurchased");
            }
        }

        public ItemVO()
        {
            itemIdSpecified = true;
            // The Specified flags mark these optional values as present for the proxy.
            defaultMaxQtySpecified = defaultMinQtySpecified = true;
            _getError = _hasError = false;
        }

        /// <summary>
        /// Copies the proxy fields listed below. Sequence, lead time and the sell and purchase
        /// flags keep their defaults.
        /// </summary>
        public ItemVO(BriviRen.WSProxy.WcfCatalogService.itemVO _item)
        {
            _getError = _hasError = false;
            this.countryOrg = _item.countryOrg;
            this.defaultMaxQtySpecified = _item.defaultMaxQtySpecified;
            this.defaultMaxQty = _item.defaultMaxQty;
            this.defaultMinQty = _item.defaultMinQty;
            this.defaultMinQtySpecified = _item.defaultMinQtySpecified;
            this.description = _item.description;
            this.itemId = _item.itemId;
            this.itemType = _item.itemType;
            this.itemTypeSpecified = _item.itemTypeSpecified;
            this.imagePath1 = _item.imagePath1;
            this.imagePath2 = _item.imagePath2;
            this.imagePath3 = _item.imagePath3;
            this.sku = _item.sku;
        }

        public string Error
        {
            get {
                return null;
            }
        }

        public BriviRen.WSProxy.WcfCatalogService.itemVO GetParent()
        {
            // Builds a new proxy item with only itemIdSpecified set. No values are taken from this
            // instance.
            BriviRen.WSProxy.WcfCatalogService.itemVO _item = new BriviRen.WSProxy.WcfCatalogService.itemVO() { itemIdSpecified = true };
            return _item;
        }

        public string this[string columnName]
        {
            get
            {
                string msg = null;
                // With `_getError` false every column reports no error. Min and max are checked
                // against each other, so min 5 and max 3 flags both columns, and zero passes the
                // negative check.
                if (_getError)
                {
                    switch (columnName)
                    {
                        case "defaultMinQty":
                            if (this.defaultMinQty < 0)
                            {
                                msg = LanguageResource.MustLargerThanZero;
                            }
                            else if (this.defaultMinQty > this.defaultMaxQty)
                                msg = LanguageResource.MinMustBeSmallerThanMax;
                            break;
                        case "defaultMaxQty":
                            if (this.defaultMaxQty < 0)
                            {
                                msg = LanguageResource.MustLargerThanZero;
                            }
                            else if (this.defaultMaxQty < this.defaultMinQty)
                                msg = LanguageResource.MinMustBeSmallerThanMax;
                            break;
                    }
                }

                // Prompts WPF to re-query command CanExecute on every validation lookup, so
                // command-bound controls refresh with the current error state.
                CommandManager.InvalidateRequerySuggested();

                // `_hasError` is only ever set true here and is never reset in this indexer.
                if (msg != null)
                    _hasError = true;

                return msg;
            }
        }
    }
}
