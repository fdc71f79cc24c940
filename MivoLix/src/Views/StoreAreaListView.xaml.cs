/*
 * Shows the master-data categories of class LocationConstant.STORE_AREA in a grid and opens tabs
 * to add one or edit the selected row. GetStoreAreas runs at construction and again when the add
 * or edit tab saves, each time replacing the whole collection and selecting its first row.
 */
using System;
using System.Linq;
using BriviRen.Framework;
using BriviRen.Services.MasterDataServices;
using BriviRen.WSProxy.WcfMasterDataService;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using MivoLix.Views.Master_Data.Inventory;
using Caliburn.Micro;
using BriviRen.ServicesInterface.MDITab;
using System.Windows.Controls;
using DevExpress.Xpf.Grid;
using MivoLix.Views.Master_Data.Inventory.ValueObject;
using System.Windows;
using BriviRen.Services.InventoryServices;

namespace MivoLix.Views
{
    class StoreAreaListViewModel : MDITabViewBase<ISSMInventoryService>
    {
        #region Binding Properties

        private BindableCollection<categoryVO> _itemsSource;
        public BindableCollection<categoryVO> ItemsSource
        {
            get { return _itemsSource; }
            set { _itemsSource = value; NotifyOfPropertyChange(() => ItemsSource); }
        }

        #endregion


        public StoreAreaListViewModel() 
            : base()
        {
            // An empty collection is bound before the load job fills it, so the grid has a
            // collection to bind while the load runs.
            ItemsSource = new BindableCollection<categoryVO>();
            GetStoreAreas();
        }

        private categoryVO m_selectedStoreArea;
        /// <summary>
        /// The row that OnSelectedStoreArea opens for editing.
        /// </summary>
        public categoryVO SelectedStoreArea
        {
            get { return m_selectedStoreArea; }
            set { m_selectedStoreArea = value; NotifyOfPropertyChange(() => SelectedStoreArea); }
        }

        /// <summary>
        /// Loads the store areas: the master-data categories of class LocationConstant.STORE_AREA.
        /// </summary>
        public void GetStoreAreas()
        {
            new CALDAVIODispatcher(true).AddJob(new JobWithoutParam(() =>
            {
                try
                {
                    categoryVO[] rows = CALDAVIOUnityContainer.Current.GetInstance<ISSMMasterDataService>().GetCategoryByClass(LocationConstant.STORE_AREA);
                    // A null reply becomes an empty array, so the list shows no rows instead of
                    // failing; a new collection replaces the old one, which raises the ItemsSource
                    // change.
                    ItemsSource = new BindableCollection<categoryVO>(rows ?? new categoryVO[0]);
                    // Selects the first row, or null when there are none, so OnSelectedStoreArea
                    // has a row ready after each reload.
                    SelectedStoreArea = ItemsSource.FirstOrDefault();
                }
                catch (Exception ex)
                {
                    logWriter.Write("End get store areas", "General", 2);
                    if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                    {
                        throw;
                    }
                }
            }));
        }

        public void AddStoreArea()
        {
            MainView.Open_AddStoreArea();
        }

        public void OnSelectedStoreArea()
        {
            EditStoreAreaViewModel temp = MainView.GetMDIView<EditStoreAreaViewModel>();
            // Each call builds a new edit tab; its StoreArea setter copies the row, so edits show
            // in this grid only after saving and reloading. A null selection leaves the edit tab
            // with no entry and CanSave false.
            temp = new EditStoreAreaViewModel();
            temp.StoreArea = SelectedStoreArea;
            MainView.ActivateItem(temp);
        }
    }


    /// <summary>
    /// The screen of StoreAreaListViewModel (its collections in grids, its actions as buttons bound by name).
    /// </summary>
    public partial class StoreAreaListView : System.Windows.Controls.UserControl
    {
        public StoreAreaListView()
        {
            InitializeComponent();
        }
    }
}
