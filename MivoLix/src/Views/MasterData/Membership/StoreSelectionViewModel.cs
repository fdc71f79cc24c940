/*
 * A Caliburn.Micro screen holding a checkable list of inventories, with its title read from the
 * language resource under the InventorySelection tag.
 */
namespace MivoLix.Views.MasterData.Membership
{
    using BriviRen.Framework;
    using BriviRen.ServicesInterface.MDITab;
    using BriviRen.WSProxy.WcfInventoryService;
    using System.Windows.Data;
    using Caliburn.Micro;

    public sealed class StoreSelectionViewModel : Screen
    {
        public StoreSelectionViewModel()
        {
            LanguageDOM Lang = LanguageDOM.GetLanguageInstance(System.Windows.Application.Current.Resources["Language"] as XmlDataProvider);
            DisplayName = Lang.GetLanguageByTagName("InventorySelection");
        }

        public void CheckUncheckItem(SelectableObject<inventoryVO> item)
        {
        }

        private BriviRen.Framework.SelectableObjectList<inventoryVO> _InventoriesList;
        /// <summary>
        /// Raises a change notice on each assignment so that the bound view shows a replaced list;
        /// toggling items inside the list does not pass through this setter.
        /// </summary>
        public BriviRen.Framework.SelectableObjectList<inventoryVO> InventoriesList
        {
            get { return this._InventoriesList; }
            set
            {
                this._InventoriesList = value;
                NotifyOfPropertyChange(() => InventoriesList);
            }
        }

        public void Close()
        {
            TryClose();
        }
    }
}
