using System;
using Caliburn.Micro;
using BriviRen.ServicesInterface.MDITab;
using BriviRen.Services.InventoryServices;

namespace MivoLix.Views
{
    /// <summary>
    /// List tab of the zones of a store (the zone counterpart of StoreAreaListViewModel); picking
    /// a zone opens EditZoneViewModel.
    /// </summary>
    class ZoneListViewModel : MDITabViewBase<ISSMInventoryService>
    {
        #region Binding Properties

        private BindableCollection<String> _itemsSource;
        public BindableCollection<String> ItemsSource
        {
            get { return _itemsSource; }
            set { _itemsSource = value; NotifyOfPropertyChange(() => ItemsSource); }
        }

        #endregion

        public ZoneListViewModel()
            : base()
        {
            ItemsSource = new BindableCollection<string>();
        }

        /// <summary>
        /// Opens the zone edit screen as a tab in the main window.
        /// </summary>
        public void OnSelectedZone()
        {
            EditZoneViewModel temp = new EditZoneViewModel();
            MainView.ActivateItem(temp);
        }
    }
}
