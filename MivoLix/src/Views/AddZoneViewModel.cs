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
using BriviRen.Services.InventoryServices;

namespace MivoLix.Views
{
    /// <summary>
    /// Tab screen for adding a zone of a store, typed to the inventory service (the zone
    /// counterpart of AddStoreAreaViewModel).
    /// </summary>
    class AddZoneViewModel : MDITabViewBase<ISSMInventoryService>
    {
        public AddZoneViewModel()
            : base()
        {
            NewZone = new categoryVO();
        }

        private categoryVO m_newZone;
        /// <summary>
        /// The zone being entered: a master-data category of class
        /// LocationConstant.ZONE.
        /// </summary>
        public categoryVO NewZone
        {
            get { return m_newZone; }
            set
            {
                m_newZone = value;
                m_newZone.PropertyChanged += (sender, e) => NotifyOfPropertyChange(() => CanSave);
                NotifyOfPropertyChange(() => NewZone);
                NotifyOfPropertyChange(() => CanSave);
            }
        }

        public bool CanSave
        {
            get { return !string.IsNullOrWhiteSpace(NewZone.categoryCode) && !string.IsNullOrWhiteSpace(NewZone.categoryName); }
        }

        /// <summary>
        /// Adds the zone through the master-data service; a result of 0 means it was not added.
        /// On success an open list is refreshed and the tab closes.
        /// </summary>
        public void Save()
        {
            try
            {
                NewZone.categoryClass = LocationConstant.ZONE;
                NewZone.sortOrderSpecified = true;
                if (CALDAVIOUnityContainer.Current.GetInstance<ISSMMasterDataService>().AddCategory(NewZone) == 0)
                {
                    CurrentTaskStatus = LanguageResource.Failed;
                    DialogHelper.ShowInformationMessage(CurrentTaskStatus);
                    return;
                }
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
                logWriter.Write("End add zone", "General", 2);
                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                {
                    throw;
                }
            }
        }
    }
}
