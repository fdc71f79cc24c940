using System;
using System.Linq;
using BriviRen.Framework;
using BriviRen.Services.MasterDataServices;
using BriviRen.WSProxy.WcfMasterDataService;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using MivoLix.Views.Master_Data.Inventory;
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

        private BindableCollection<categoryVO> _itemsSource;
        public BindableCollection<categoryVO> ItemsSource
        {
            get { return _itemsSource; }
            set { _itemsSource = value; NotifyOfPropertyChange(() => ItemsSource); }
        }

        #endregion

        public ZoneListViewModel()
            : base()
        {
            ItemsSource = new BindableCollection<categoryVO>();
            GetZones();
        }

        private categoryVO m_selectedZone;
        /// <summary>
        /// The row that OnSelectedZone opens for editing.
        /// </summary>
        public categoryVO SelectedZone
        {
            get { return m_selectedZone; }
            set { m_selectedZone = value; NotifyOfPropertyChange(() => SelectedZone); }
        }

        /// <summary>
        /// Loads the zones: the master-data categories of class LocationConstant.ZONE.
        /// </summary>
        public void GetZones()
        {
            new CALDAVIODispatcher(true).AddJob(new JobWithoutParam(() =>
            {
                try
                {
                    categoryVO[] rows = CALDAVIOUnityContainer.Current.GetInstance<ISSMMasterDataService>().GetCategoryByClass(LocationConstant.ZONE);
                    ItemsSource = new BindableCollection<categoryVO>(rows ?? new categoryVO[0]);
                    SelectedZone = ItemsSource.FirstOrDefault();
                }
                catch (Exception ex)
                {
                    logWriter.Write("End get zones", "General", 2);
                    if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                    {
                        throw;
                    }
                }
            }));
        }

        public void AddZone()
        {
            MainView.Open_AddZone();
        }

        /// <summary>
        /// Opens the zone edit screen as a tab in the main window.
        /// </summary>
        public void OnSelectedZone()
        {
            EditZoneViewModel temp = new EditZoneViewModel();
            temp.Zone = SelectedZone;
            MainView.ActivateItem(temp);
        }
    }
}
