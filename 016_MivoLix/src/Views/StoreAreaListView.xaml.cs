using System;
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

        private BindableCollection<String> _itemsSource;
        public BindableCollection<String> ItemsSource
        {
            get { return _itemsSource; }
            // The notice lets the bound list rebind when the collection is swapped.
            set { _itemsSource = value; NotifyOfPropertyChange(() => ItemsSource); }
        }

        #endregion


        public StoreAreaListViewModel() 
            : base()
        {
            ItemsSource = new BindableCollection<string>();
            // Seeds one sample entry; this list holds plain strings, not value objects.
            ItemsSource.Add("ABC");
        }

        /// <summary>
        /// Opens the store area edit screen as a tab in the main window.
        /// </summary>
        public void OnSelectedStoreArea()
        {
            EditStoreAreaViewModel temp = MainView.GetMDIView<EditStoreAreaViewModel>();
            temp = new EditStoreAreaViewModel();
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
