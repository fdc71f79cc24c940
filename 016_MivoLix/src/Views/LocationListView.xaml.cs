using Caliburn.Micro;
using BriviRen.ServicesInterface.MDITab;
using MivoLix.Views.Master_Data.Inventory.ValueObject;
using System.Windows;
using BriviRen.Services.InventoryServices;

namespace MivoLix.Views
{
    class LocationListViewModel : MDITabViewBase<ISSMInventoryService>
    {
        private BindableCollection<LocationObject> _ItemSource;
        public BindableCollection<LocationObject> ItemSource
        {
            get { return _ItemSource; }
            // Replacing the whole collection raises a change notice so the bound view picks up the
            // new instance.
            set { _ItemSource = value; NotifyOfPropertyChange(() => ItemSource); }
        }

        public LocationListViewModel()
            : base()
        {
            ItemSource = new BindableCollection<LocationObject>();

            // Seeds one sample row so the list shows an entry.
            LocationObject temp = new LocationObject();
            temp.LocationCode = "01-01-02-1-1";
            temp.LocationName = "Aisle 01 Rack 01 Field 02 Shelf 1 Bin 1";
            temp.LocationRanking = 100;
            temp.LocationType = "Stage";
            temp.Site = "WHN1-Warehouse HN1";
            temp.Status = "Active";

            ItemSource.Add(temp);
        }

        /// <summary>
        /// Opens the location edit screen as a tab in the main window.
        /// </summary>
        public void OnSelectedLocation()
        {
            EditLocationViewModel temp = MainView.GetMDIView<EditLocationViewModel>();
            temp = new EditLocationViewModel();
            MainView.ActivateItem(temp);
        }
    }


    /// <summary>
    /// The screen of LocationListViewModel (its collections in grids, its actions as buttons bound by name).
    /// </summary>
    public partial class LocationListView : System.Windows.Controls.UserControl
    {
        public LocationListView()
        {
            InitializeComponent();
        }
    }
}
