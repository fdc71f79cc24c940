/*
 * A selection screen with a localized title for sub-department categories. Its list is null until
 * assigned through SubDepartmentsList, whose setter raises change notification. CheckUncheckItem
 * flips an item's flag and notifies through the dispatcher captured when the screen was built.
 * Close only closes the screen, so the choices remain in the items' Selected flags.
 */
using BriviRen.Framework;
using BriviRen.WSProxy.WcfMasterDataService;
using Caliburn.Micro;
using System.Windows.Threading;

namespace MivoLix.Views.Inventory
{
    public class SubDepartmentsSelectionViewModel: Screen
    {
        Dispatcher _UIDispatcher;
        /// <summary>
        /// The constructor never sets this, so it stays null until something assigns the property.
        /// </summary>
        SelectableObjectList<categoryVO> _SubDepartmentsList;

        public SubDepartmentsSelectionViewModel()
        {
            _UIDispatcher = Dispatcher.CurrentDispatcher;

            var l_xmlProvider = System.Windows.Application.Current.Resources["Language"] as System.Windows.Data.XmlDataProvider;
            var l_language = LanguageDOM.GetLanguageInstance(l_xmlProvider);

            DisplayName = l_language.GetLanguageByTagName("SubDepartmentSelection");
        }

        /// <summary>
        /// This changes the item in place; the list itself is not replaced or re-notified.
        /// </summary>
        public void CheckUncheckItem(SelectableObject<categoryVO> item)
        {
            item.Selected = !item.Selected;
            item.NotifySelectedChanged(_UIDispatcher);
        }

        public SelectableObjectList<categoryVO> SubDepartmentsList
        {
            get
            {
                return _SubDepartmentsList;
            }
            set
            {
                _SubDepartmentsList = value;
                NotifyOfPropertyChange(() => SubDepartmentsList);
            }
        }

        public void Close()
        {
            TryClose();
        }
    }
}
