/*
 * Collects a new store area's code and name in a tab and adds it through the master-data service
 * as a category of class LocationConstant.STORE_AREA. A successful add reloads an open store-area
 * list through GetStoreAreas and closes the tab; a zero result or a service fault leaves the tab
 * open with a message.
 */
using System;
using System.ServiceModel;
using BriviRen.Services.MasterDataServices;
using BriviRen.UserCtrls.DialogHelper;
using BriviRen.WSProxy.WcfMasterDataService;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using MivoLix.Views.Common;
using MivoLix.Views.Master_Data.Inventory;
using Caliburn.Micro;
using BriviRen.Framework;
using BriviRen.ServicesInterface.MDITab;

namespace MivoLix.Views
{
    class AddStoreAreaViewModel : MDITabViewBase<BriviRen.Services.InventoryServices.ISSMInventoryService>
    {
        public AddStoreAreaViewModel()
               : base()
        {
            // Going through the setter hooks the change handler, and the empty entry keeps CanSave
            // false until code and name are typed.
            NewStoreArea = new categoryVO();
        }

        private categoryVO m_newStoreArea;
        /// <summary>
        /// The store area being entered: a master-data category of class
        /// LocationConstant.STORE_AREA.
        /// </summary>
        public categoryVO NewStoreArea
        {
            get { return m_newStoreArea; }
            set
            {
                m_newStoreArea = value;
                // Any field edit on the entry re-raises CanSave, so the Save button follows
                // typing.
                m_newStoreArea.PropertyChanged += (sender, e) => NotifyOfPropertyChange(() => CanSave);
                NotifyOfPropertyChange(() => NewStoreArea);
                NotifyOfPropertyChange(() => CanSave);
            }
        }

        public bool CanSave
        {
            // Both the code and the name must hold a non-whitespace character; "  " for either
            // keeps saving off.
            get { return !string.IsNullOrWhiteSpace(NewStoreArea.categoryCode) && !string.IsNullOrWhiteSpace(NewStoreArea.categoryName); }
        }

        /// <summary>
        /// Adds the store area through the master-data service; a result of 0 means it was not added.
        /// On success an open list is refreshed and the tab closes.
        /// </summary>
        public void Save()
        {
            try
            {
                // Set here rather than by the user, so each entry saved from this tab is among
                // those the list loads by class.
                NewStoreArea.categoryClass = LocationConstant.STORE_AREA;
                NewStoreArea.sortOrderSpecified = true;
                if (CALDAVIOUnityContainer.Current.GetInstance<ISSMMasterDataService>().AddCategory(NewStoreArea) == 0)
                {
                    // A result of 0 returns before the refresh and TryClose, so the typed values
                    // stay for another try.
                    CurrentTaskStatus = LanguageResource.Failed;
                    DialogHelper.ShowInformationMessage(CurrentTaskStatus);
                    return;
                }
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
                logWriter.Write("End add store area", "General", 2);
                // Other exceptions go to the "UI Policy" handling policy and are rethrown only
                // when it asks.
                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                {
                    throw;
                }
            }
        }
    }


    /// <summary>
    /// The screen of AddStoreAreaViewModel (its collections in grids, its actions as buttons bound by name).
    /// </summary>
    public partial class AddStoreAreaView : System.Windows.Controls.UserControl
    {
        public AddStoreAreaView()
        {
            InitializeComponent();
        }
    }
}
