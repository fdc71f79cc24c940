/*
 * Lets a user add a named stock location under a chosen counter. On construction a background job
 * loads the non-deleted type 1 inventories for the terminal's channel into CounterList. Once
 * SelectedCounter and a non-blank LocationName are set, CanSave turns true. Save reloads the full
 * counter, appends a new type 2 inventory copied from the counter's fields, sends the whole
 * counter back with updateCounter, refreshes an open location list tab and closes. A business
 * fault shows a translated error; other exceptions are logged and passed to the "UI Policy".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using Caliburn.Micro;
using BriviRen.Framework;
using BriviRen.ServicesInterface.MDITab;
using BriviRen.ServicesInterface;
using BriviRen.Services.InventoryServices;
using BriviRen.UserCtrls.DialogHelper;
using BriviRen.WSProxy.WcfInventoryService;
using System.Transactions;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using BriviRen.Services;
using DevExpress.Xpf.Grid;
using MivoLix.Views.Common;


namespace MivoLix.Views
{
    /// <summary>
    /// Tab screen model typed to ISSMInventoryService through its base class. With no access
    /// modifier it is internal, so only code in this assembly can see it.
    /// </summary>
    class AddLocationViewModel : MDITabViewBase<ISSMInventoryService>
    {
        #region INIT
        /// <summary>
        /// The constructor is parameterless; it starts loading the counters a location can be
        /// added to.
        /// </summary>
        public AddLocationViewModel()
        {
            // The load is queued rather than awaited, so the constructor returns first and the
            // view sees the counters later through the CounterList change notification.
            LoadCounters();
        }
        #endregion

        private BindableCollection<inventoryVO> m_counterList;
        /// <summary>
        /// The counters (inventories of type 1) a location can be added to.
        /// </summary>
        public BindableCollection<inventoryVO> CounterList
        {
            get { return m_counterList; }
            set
            {
                m_counterList = value;
                NotifyOfPropertyChange(() => CounterList);
            }
        }

        private inventoryVO m_selectedCounter;
        public inventoryVO SelectedCounter
        {
            get { return m_selectedCounter; }
            set
            {
                m_selectedCounter = value;
                NotifyOfPropertyChange(() => SelectedCounter);
                // Caliburn.Micro uses CanSave to enable the Save action, so both of its inputs
                // must raise this notification.
                NotifyOfPropertyChange(() => CanSave);
            }
        }

        private string m_locationName;
        public string LocationName
        {
            get { return m_locationName; }
            set
            {
                m_locationName = value;
                NotifyOfPropertyChange(() => LocationName);
                NotifyOfPropertyChange(() => CanSave);
            }
        }

        public string Note { get; set; }

        public bool CanSave
        {
            // A name of only spaces keeps Save disabled, and Save trims the name it stores.
            get { return SelectedCounter != null && !string.IsNullOrWhiteSpace(LocationName); }
        }

        private void LoadCounters()
        {
            new CALDAVIODispatcher(true).AddJob(new JobWithoutParam(() =>
            {
                try
                {
                    inventorySCO counters = new inventorySCO();
                    // The Specified flags must be set, or the generated proxy leaves the value out
                    // of the request and the filter does not apply.
                    counters.inventoryType = new searchNumberVO() { eq = 1, eqSpecified = true };
                    counters.deleteFlag = false;
                    counters.deleteFlagSpecified = true;
                    counters.channel = Config.GetInstance.Terminal.Channel;
                    // A null service result becomes an empty collection, so the bound list is
                    // never null after a successful load.
                    CounterList = new BindableCollection<inventoryVO>(dataService.searchInventoryBaseInfo(counters) ?? new inventoryVO[0]);
                }
                catch (Exception ex)
                {
                    logWriter.Write("End get counters", "General", 2);
                    // The job only rethrows when the policy returns true.
                    if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                    {
                        throw;
                    }
                }
            }));
        }

        /// <summary>
        /// Adds the location to its counter as the counter screen adds an optional stock location:
        /// type 2, coded "counter/NNN" after the counter's optional locations, with the counter's
        /// address, brand, association, status and channel; then the whole counter is updated.
        /// </summary>
        public void Save()
        {
            try
            {
                counterVO counter = dataService.getCounter(SelectedCounter.inventoryCode);
                // A counter with no inventories is treated as an empty list, so the first location
                // gets number 1.
                List<inventoryVO> inventories = counter.inventoryVOs == null ? new List<inventoryVO>() : counter.inventoryVOs.ToList();
                // The number is the count of existing type 2 entries plus one. For example, three
                // entries give 4, and with counter code C01 the code in the next step becomes
                // "C01/004". The "000" format pads to three digits but does not cut longer
                // numbers.
                int number = inventories.Count(x => x.inventoryType == 2) + 1;

                inventoryVO location = new inventoryVO();
                location.inventoryCode = counter.counterCode + "/" + number.ToString("000");
                location.inventoryName = LocationName.Trim();
                location.inventoryType = 2;
                location.counterCode = counter.counterCode;
                location.address = counter.address;
                location.associationCode = counter.associationCode;
                location.brandCode = counter.brandCode;
                location.boutiqueFlag = counter.boutiqueFlag;
                location.status = counter.status;
                // Set so the proxy serializes status.
                location.statusSpecified = true;
                location.channel = counter.channel;
                location.note = Note;
                inventories.Add(location);
                // The counter's whole inventory array is replaced, so updateCounter receives every
                // existing inventory plus the new one.
                counter.inventoryVOs = inventories.ToArray();

                dataService.updateCounter(counter);
                CurrentTaskStatus = LanguageResource.DataSavedSuccess;
                DialogHelper.ShowInformationMessage(CurrentTaskStatus);

                // The list is refreshed only when its tab is open, and GetLocations runs before
                // GetPages.
                LocationListViewModel list = MainView.GetMDIView<LocationListViewModel>();
                if (list != null)
                {
                    list.GetLocations();
                    list.GetPages();
                }
                // The tab closes only after a successful save. On any caught error it stays open
                // so the user can retry.
                TryClose();
            }
            catch (FaultException<BusinessException> ex)
            {
                // The service error code is mapped to a language key, and the resulting text is
                // shown to the user.
                DialogHelper.ShowErrorMessage(LanguageResource.GetLanguage(WSErrorCode.TranslateErrorCode(ex.Detail.errorCode)));
            }
            catch (Exception ex)
            {
                logWriter.Write("End add location", "General", 2);
                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                {
                    throw;
                }
            }
        }
    }
}
