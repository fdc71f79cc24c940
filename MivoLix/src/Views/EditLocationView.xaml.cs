using System;
using System.Linq;
using System.ServiceModel;
using Caliburn.Micro;
using System.Data.OleDb;
using BriviRen.Framework;
using System.Windows.Controls;
using DevExpress.Xpf.Grid;
using BriviRen.ServicesInterface.MDITab;
using System.ComponentModel.Composition;
using BriviRen.Services.InventoryServices;
using System.ComponentModel;
using BriviRen.UserCtrls.DialogHelper;
using BriviRen.WSProxy.WcfInventoryService;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using MivoLix.Views.Common;
using MivoLix.Views.Master_Data.Inventory.ValueObject;

namespace MivoLix.Views
{
    class EditLocationViewModel : MDITabViewBase<ISSMInventoryService>
    {
        #region Constructor and methods

        public EditLocationViewModel()
           : base()
        {
            // The title is read from the language resources only here, so switching language later
            // leaves an open tab's title unchanged.
            this.DisplayName = LanguageDOM.GetLanguageInstance(System.Windows.Application.Current.Resources["Language"] as System.Windows.Data.XmlDataProvider).GetLanguageByTagName("EditLocationTitle");

        }

        /// <summary>
        /// The counter that holds the location. A location is saved as part of its counter, the
        /// way the counter screen saves its stock locations.
        /// </summary>
        private counterVO m_counter;

        private LocationObject m_location;
        /// <summary>
        /// The list row to edit; setting it loads the counter of the row (Site) and picks the
        /// inventory with the row's code out of it.
        /// </summary>
        public LocationObject Location
        {
            get { return m_location; }
            set
            {
                m_location = value;
                NotifyOfPropertyChange(() => Location);
                Inventory = null;
                if (m_location != null)
                {
                    m_counter = dataService.getCounter(m_location.Site);
                    if (m_counter != null && m_counter.inventoryVOs != null)
                    {
                        Inventory = m_counter.inventoryVOs.FirstOrDefault(x => x.inventoryCode == m_location.LocationCode);
                    }
                }
            }
        }

        private inventoryVO m_inventory;
        /// <summary>
        /// The stock location being edited, inside the loaded counter.
        /// </summary>
        public inventoryVO Inventory
        {
            get { return m_inventory; }
            set
            {
                m_inventory = value;
                NotifyOfPropertyChange(() => Inventory);
                if (m_inventory != null)
                {
                    m_inventory.PropertyChanged += (sender, e) => NotifyOfPropertyChange(() => CanSave);
                    IsActive = !m_inventory.deleteFlag;
                }
                NotifyOfPropertyChange(() => CanSave);
            }
        }

        private bool m_isActive;
        /// <summary>
        /// Active or not; the service keeps it as the inventory's deleteFlag, as for counters.
        /// </summary>
        public bool IsActive
        {
            get { return m_isActive; }
            set
            {
                m_isActive = value;
                NotifyOfPropertyChange(() => IsActive);
            }
        }

        public bool CanSave
        {
            get { return Inventory != null && !string.IsNullOrWhiteSpace(Inventory.inventoryName); }
        }

        /// <summary>
        /// Sends the whole counter back with the edited location, then refreshes an open location
        /// list and closes the tab.
        /// </summary>
        public void Save()
        {
            try
            {
                Inventory.deleteFlag = !IsActive;
                dataService.updateCounter(m_counter);
                CurrentTaskStatus = LanguageResource.DataSavedSuccess;
                DialogHelper.ShowInformationMessage(CurrentTaskStatus);

                LocationListViewModel list = MainView.GetMDIView<LocationListViewModel>();
                if (list != null)
                {
                    list.GetLocations();
                }
                TryClose();
            }
            catch (FaultException<BusinessException> ex)
            {
                DialogHelper.ShowErrorMessage(LanguageResource.GetLanguage(WSErrorCode.TranslateErrorCode(ex.Detail.errorCode)));
            }
            catch (Exception ex)
            {
                logWriter.Write("End edit location", "General", 2);
                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                {
                    throw;
                }
            }
        }

        #endregion
    }


    /// <summary>
    /// The screen of EditLocationViewModel (its collections in grids, its actions as buttons bound by name).
    /// </summary>
    public partial class EditLocationView : System.Windows.Controls.UserControl
    {
        public EditLocationView()
        {
            InitializeComponent();
        }
    }
}
