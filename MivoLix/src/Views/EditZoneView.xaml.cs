using System;
using System.ServiceModel;
using Omu.ValueInjecter;
using BriviRen.Services.MasterDataServices;
using BriviRen.UserCtrls.DialogHelper;
using BriviRen.WSProxy.WcfMasterDataService;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using MivoLix.Views.Common;
using MivoLix.Views.Master_Data.Inventory;
using Caliburn.Micro;
using System.Data.OleDb;
using BriviRen.Framework;
using System.Windows.Controls;
using DevExpress.Xpf.Grid;
using BriviRen.ServicesInterface.MDITab;
using BriviRen.Services.InventoryServices;

namespace MivoLix.Views
{
    class EditZoneViewModel : MDITabViewBase<ISSMInventoryService>
    {
        #region Constructor and methods

        public EditZoneViewModel()
           : base()
        {
            // The title is looked up once per instance from the current language resources, so an
            // open tab keeps its old title.
            this.DisplayName = LanguageDOM.GetLanguageInstance(System.Windows.Application.Current.Resources["Language"] as System.Windows.Data.XmlDataProvider).GetLanguageByTagName("EditZoneTitle");
        }

        private categoryVO m_zone;
        /// <summary>
        /// The zone being edited: a copy of the list row, so the list changes only once
        /// the edit is saved and the list reloads.
        /// </summary>
        public categoryVO Zone
        {
            get { return m_zone; }
            set
            {
                m_zone = value == null ? null : (categoryVO)new categoryVO().InjectFrom(value);
                if (m_zone != null)
                {
                    m_zone.categoryIdSpecified = true;
                    m_zone.sortOrderSpecified = true;
                    m_zone.PropertyChanged += (sender, e) => NotifyOfPropertyChange(() => CanSave);
                    IsActive = !m_zone.deleteFlag;
                }
                NotifyOfPropertyChange(() => Zone);
                NotifyOfPropertyChange(() => CanSave);
            }
        }

        private bool m_isActive;
        /// <summary>
        /// Active or not; kept as the category's deleteFlag, as the common data list shows it.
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
            get { return Zone != null && !string.IsNullOrWhiteSpace(Zone.categoryName); }
        }

        /// <summary>
        /// Updates the zone through the master-data service, refreshes an open list and
        /// closes the tab.
        /// </summary>
        public void Save()
        {
            try
            {
                Zone.deleteFlag = !IsActive;
                CALDAVIOUnityContainer.Current.GetInstance<ISSMMasterDataService>().UpdateCategory(Zone);
                CurrentTaskStatus = LanguageResource.DataSavedSuccess;
                DialogHelper.ShowInformationMessage(CurrentTaskStatus);

                ZoneListViewModel list = MainView.GetMDIView<ZoneListViewModel>();
                if (list != null)
                {
                    list.GetZones();
                }
                TryClose();
            }
            catch (FaultException<BusinessException> ex)
            {
                DialogHelper.ShowErrorMessage(LanguageResource.GetLanguage(WSErrorCode.TranslateErrorCode(ex.Detail.errorCode)));
            }
            catch (Exception ex)
            {
                logWriter.Write("End edit zone", "General", 2);
                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                {
                    throw;
                }
            }
        }

        #endregion
    }


    /// <summary>
    /// The screen of EditZoneViewModel (its collections in grids, its actions as buttons bound by name).
    /// </summary>
    public partial class EditZoneView : System.Windows.Controls.UserControl
    {
        public EditZoneView()
        {
            InitializeComponent();
        }
    }
}
