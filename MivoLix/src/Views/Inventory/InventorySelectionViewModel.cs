/*
 * A selection screen with a localized title that holds a checkable list of inventories. The list
 * starts empty and can be replaced through InventoriesList, whose setter raises change
 * notification. Toggling an item flips its flag and notifies through the dispatcher captured at
 * construction. Close writes nothing back, so the chosen items are read from the list's own
 * Selected flags.
 */
using BriviRen.Framework;
using BriviRen.WSProxy.WcfInventoryService;
using Caliburn.Micro;
using System.Windows.Threading;

namespace MivoLix.Views.Inventory
{
    public class InventorySelectionViewModel: Screen
    {
        Dispatcher UIDispatcher;
        SelectableObjectList<inventoryVO> _InventoriesList;

        public InventorySelectionViewModel()
        {
            UIDispatcher = Dispatcher.CurrentDispatcher;

            // The as-cast yields null if the resource is missing or is not an XmlDataProvider.
            var l_xmlProvider = System.Windows.Application.Current.Resources["Language"] as System.Windows.Data.XmlDataProvider;
            var l_language = LanguageDOM.GetLanguageInstance(l_xmlProvider);

            DisplayName = l_language.GetLanguageByTagName("InventorySelection");

            InventoriesList = new BriviRen.Framework.SelectableObjectList<inventoryVO>();
        }

        /// <summary>
        /// The item is changed in place, so anyone holding InventoriesList sees the new Selected
        /// value.
        /// </summary>
        public void CheckUncheckItem(SelectableObject<inventoryVO> item )
        {
            item.Selected = !item.Selected;
            item.NotifySelectedChanged(UIDispatcher);
        }

        public SelectableObjectList<inventoryVO> InventoriesList
        {
            get
            {
                return _InventoriesList;
            }
            set
            {
                _InventoriesList = value;
                NotifyOfPropertyChange(() => InventoriesList);
            }
        }

        public void Close()
        {
            TryClose();
        }
    }
}
