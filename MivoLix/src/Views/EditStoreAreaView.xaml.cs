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
using DevExpress.Xpf.Grid;
using BriviRen.ServicesInterface.MDITab;
using MivoLix.Views.Master_Data.Inventory.ValueObject;
using System.ComponentModel;
using BriviRen.Services.InventoryServices;

namespace MivoLix.Views
{
    class EditStoreAreaViewModel : MDITabViewBase<ISSMInventoryService>
    {
        public EditStoreAreaViewModel()
            : base()
        {
            // The title comes from the current language resources once, at construction; later
            // language changes don't retitle this tab.
            this.DisplayName = LanguageDOM.GetLanguageInstance(System.Windows.Application.Current.Resources["Language"] as System.Windows.Data.XmlDataProvider).GetLanguageByTagName("EditStoreAreaTitle");
           
        }

        private categoryVO m_storeArea;
        /// <summary>
        /// The store area being edited: a copy of the list row, so the list changes only once
        /// the edit is saved and the list reloads.
        /// </summary>
        public categoryVO StoreArea
        {
            get { return m_storeArea; }
            set
            {
                m_storeArea = value == null ? null : (categoryVO)new categoryVO().InjectFrom(value);
                if (m_storeArea != null)
                {
                    m_storeArea.categoryIdSpecified = true;
                    m_storeArea.sortOrderSpecified = true;
                    m_storeArea.PropertyChanged += (sender, e) => NotifyOfPropertyChange(() => CanSave);
                    IsActive = !m_storeArea.deleteFlag;
                }
                NotifyOfPropertyChange(() => StoreArea);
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
            get { return StoreArea != null && !string.IsNullOrWhiteSpace(StoreArea.categoryName); }
        }

        /// <summary>
        /// Updates the store area through the master-data service, refreshes an open list and
        /// closes the tab.
        /// </summary>
        public void Save()
        {
            try
            {
                StoreArea.deleteFlag = !IsActive;
                CALDAVIOUnityContainer.Current.GetInstance<ISSMMasterDataService>().UpdateCategory(StoreArea);
                CurrentTaskStatus = LanguageResource.DataSavedSuccess;
                DialogHelper.ShowInformationMessage(CurrentTaskStatus);

                StoreAreaListViewModel list = MainView.GetMDIView<StoreAreaListViewModel>();
                if (list != null)
                {
                    list.GetStoreAreas();
                }
                TryClose();
            }
            catch (FaultException<BusinessException> ex)
            {
                DialogHelper.ShowErrorMessage(LanguageResource.GetLanguage(WSErrorCode.TranslateErrorCode(ex.Detail.errorCode)));
            }
            catch (Exception ex)
            {
                logWriter.Write("End edit store area", "General", 2);
                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                {
                    throw;
                }
            }
        }
    }


    /// <summary>
    /// The screen of EditStoreAreaViewModel (its collections in grids, its actions as buttons bound by name).
    /// </summary>
    public partial class EditStoreAreaView : System.Windows.Controls.UserControl
    {
        public EditStoreAreaView()
        {
            InitializeComponent();
        }
    }
}
