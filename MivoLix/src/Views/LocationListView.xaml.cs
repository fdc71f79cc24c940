/*
 * Shows a paged, keyword-searchable list of stock locations from the inventory service and opens
 * tabs to add or edit them. GetLocations loads the page in PageSelected on a dispatcher kept in a
 * field and turns each inventoryVO into a LocationObject row. GetPages counts the matches on a new
 * dispatcher, then sets MAX_PAGE, the page list and PageSelected. Both read the shared
 * _searchLocation criteria, so Search writes the keyword into it before calling them. The Go
 * methods move PageSelected within 1..MAX_PAGE and reload, and the Can properties are recomputed
 * from PageSelected.
 */
using System;
using System.Linq;
using Caliburn.Micro;
using BriviRen.Framework;
using BriviRen.ServicesInterface.MDITab;
using MivoLix.Views.Master_Data.Inventory.ValueObject;
using System.Windows;
using BriviRen.Services.InventoryServices;
using BriviRen.WSProxy.WcfInventoryService;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;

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

        private LocationObject _selectedLocation;
        /// <summary>
        /// The row that OnSelectedLocation opens for editing.
        /// </summary>
        public LocationObject SelectedLocation
        {
            get { return _selectedLocation; }
            set { _selectedLocation = value; NotifyOfPropertyChange(() => SelectedLocation); }
        }

        public string KeyWordString { get; set; }

        private BindableCollection<int> _pageItemsList;
        public BindableCollection<int> PageItemsList
        {
            get { return _pageItemsList; }
            set { _pageItemsList = value; NotifyOfPropertyChange(() => PageItemsList); }
        }

        private int _pageSelected = 1;
        public int PageSelected
        {
            get { return _pageSelected; }
            set
            {
                _pageSelected = value;
                NotifyOfPropertyChange(() => PageSelected);
                NotifyOfPropertyChange(() => CanGoFirst);
                NotifyOfPropertyChange(() => CanGoPrevious);
                NotifyOfPropertyChange(() => CanGoNext);
                NotifyOfPropertyChange(() => CanGoLast);
            }
        }

        public bool CanGoFirst
        {
            get { return PageSelected > 1; }
        }

        /// <summary>
        /// Moving back needs a page before the current one, which is the same test as CanGoFirst.
        /// </summary>
        public bool CanGoPrevious
        {
            get { return CanGoFirst; }
        }

        /// <summary>
        /// The `&gt; 0` test turns paging off when GetPages has set page 0 for an empty result. For
        /// example, with MAX_PAGE 3, page 2 gives true and page 3 gives false.
        /// </summary>
        public bool CanGoNext
        {
            get { return PageSelected > 0 && PageSelected < MAX_PAGE; }
        }

        public bool CanGoLast
        {
            get { return CanGoNext; }
        }

        /// <summary>
        /// The stock locations are the inventories of the counters, searched the way the counter
        /// list searches them, without its restriction to the counters' own inventories (type 1).
        /// </summary>
        private inventorySCO _searchLocation;
        /// <summary>
        /// Set only by GetPages. It stays 0 until a count has arrived, so CanGoNext is false until
        /// then.
        /// </summary>
        private int MAX_PAGE;
        /// <summary>
        /// Kept across calls so that GetLocations can clear jobs it queued earlier.
        /// </summary>
        private CALDAVIODispatcher Dispatcher;

        public LocationListViewModel()
            : base()
        {
            ItemSource = new BindableCollection<LocationObject>();

            _searchLocation = new inventorySCO();
            // The page size; GetPages divides the record count by the same constant.
            _searchLocation.maxResult = Constants.MAX_RECORD;
            Dispatcher = new CALDAVIODispatcher(true);
            GetLocations();
            GetPages();
        }

        /// <summary>
        /// Searches by the keyword from the first page and recounts the pages.
        /// </summary>
        public void Search()
        {
            // A null keyword stays null instead of failing on Trim.
            _searchLocation.advancedSearchText = KeyWordString == null ? null : KeyWordString.Trim();
            // Go back to the first page so the new search does not start on a page the new result
            // may not have.
            PageSelected = 1;
            GetLocations();
            GetPages();
        }

        /// <summary>
        /// Loads the selected page. A queued load for an older page is dropped, so only the latest
        /// request fills the list.
        /// </summary>
        public void GetLocations()
        {
            // Clear the pending jobs first, so a load queued for an older page does not fill the
            // list after a newer request.
            if (Dispatcher.IsRunning)
            {
                Dispatcher.ClearAllJobs();
            }
            Dispatcher.AddJob(new JobWithoutParam(() =>
            {
                try
                {
                    // The page and channel are read when the job runs, not when it was queued, so
                    // the job uses the latest PageSelected.
                    _searchLocation.currentPage = PageSelected;
                    _searchLocation.channel = Config.GetInstance.Terminal.Channel;
                    inventoryVO[] inventories = dataService.searchInventory(_searchLocation);
                    BindableCollection<LocationObject> rows = new BindableCollection<LocationObject>();
                    // A null result gives an empty list instead of an exception.
                    foreach (inventoryVO inventory in inventories ?? new inventoryVO[0])
                    {
                        rows.Add(new LocationObject()
                        {
                            LocationCode = inventory.inventoryCode,
                            LocationName = inventory.inventoryName,
                            LocationType = inventory.inventoryTypeName,
                            Site = inventory.counterCode,
                            Status = inventory.deleteFlag ? "Deactive" : "Active"
                        });
                    }
                    // Swap in the whole collection at once; the ItemSource setter raises the
                    // notice for the bound grid.
                    ItemSource = rows;
                    // The first row becomes the selection, or null when the page is empty.
                    SelectedLocation = rows.FirstOrDefault();
                }
                catch (Exception ex)
                {
                    logWriter.Write("End get locations", "General", 2);
                    if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                    {
                        throw;
                    }
                }
            }));
        }

        /// <summary>
        /// Counts the matching locations and fills the page list; with none, the page is 0 and
        /// the paging buttons are off.
        /// </summary>
        public void GetPages()
        {
            new CALDAVIODispatcher(true).AddJob(new JobWithoutParam(() =>
            {
                try
                {
                    long records = dataService.countInventory(_searchLocation);
                    // Rounds up. For example, 45 records with a page size of 20 gives (45 + 19) /
                    // 20 = 3 pages, and 0 records gives 0.
                    MAX_PAGE = (int)((records + Constants.MAX_RECORD - 1) / Constants.MAX_RECORD);
                    BindableCollection<int> pages = new BindableCollection<int>();
                    for (int i = 1; i <= MAX_PAGE; i++)
                    {
                        pages.Add(i);
                    }
                    PageItemsList = pages;
                    // Changing PageSelected also refreshes the four Can properties.
                    PageSelected = MAX_PAGE > 0 ? 1 : 0;
                }
                catch (Exception ex)
                {
                    logWriter.Write("End get location pages", "General", 2);
                    if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                    {
                        throw;
                    }
                }
            }));
        }

        public void GoFirst()
        {
            // The list is reloaded even when the page does not change.
            if (CanGoFirst)
            {
                PageSelected = 1;
            }
            GetLocations();
        }

        public void GoPrevious()
        {
            if (CanGoPrevious)
            {
                // CanGoPrevious keeps this from going below 1.
                PageSelected--;
            }
            GetLocations();
        }

        public void GoNext()
        {
            if (CanGoNext)
            {
                PageSelected++;
            }
            GetLocations();
        }

        public void GoLast()
        {
            if (CanGoLast)
            {
                // MAX_PAGE is the last page counted by GetPages.
                PageSelected = MAX_PAGE;
            }
            GetLocations();
        }

        public void AddLocation()
        {
            MainView.Open_AddLocation();
        }

        /// <summary>
        /// Opens the location edit screen as a tab in the main window.
        /// </summary>
        public void OnSelectedLocation()
        {
            EditLocationViewModel temp = MainView.GetMDIView<EditLocationViewModel>();
            // The value from GetMDIView is overwritten, so a new edit view model is built on every
            // call.
            temp = new EditLocationViewModel();
            // Setting Location loads the row's counter from the service before the tab is
            // activated.
            temp.Location = SelectedLocation;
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
