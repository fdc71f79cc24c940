/*
 * Drives a tab for creating a ward that sits under a chosen country, province and district. The
 * constructor checks the add-ward permission, names the tab, starts with an empty Ward and queues
 * the loading of the country list. Choosing a country queues a reload of provinces and clears
 * districts; choosing a province queues a reload of districts. CanSave and CanSaveNew are
 * re-raised whenever a selection or a field of the current Ward changes. Save and SaveNew both
 * call AddWard, which reports its outcome through the shared success flag that they read right
 * after.
 */
using System;
using System.Windows.Input;

using System.Windows.Data;
using System.ServiceModel;
using System.ComponentModel;

using Caliburn.Micro;

using BriviRen.Framework;
using BriviRen.ServicesInterface.MDITab;

using BriviRen.WSProxy.WcfMasterDataService;
using BriviRen.UserCtrls.DialogHelper;
using MivoLix.ViewModels;
using MivoLix.Views.Common;
using MivoLix.CustomException;

namespace MivoLix.Views.Location
{
    public sealed class WardCreateViewModel : MDITabViewBase<BriviRen.Services.MasterDataServices.ISSMMasterDataService>
    {
        public ICommand SearchCmd { get; set; }
        public string KeyWordString { get; set; }

        #region customer properties
        /// <summary>
        /// Holds the add-ward authorization result; it is set and checked only in the constructor,
        /// and stays false when securityService is null.
        /// </summary>
        private bool _CanAddWard;

        private countryVO _selectedCountry;
        private provinceVO _selectedProvince;
        private districtVO _selectedDistrict;
        private wardVO _ward;
        /// <summary>
        /// Every lookup load is queued on this dispatcher, so it must exist before LoadData,
        /// OnSelectedCountry or OnSelectedProvince runs.
        /// </summary>
        private CALDAVIODispatcher Dispatcher;
        #endregion

        public countryVO SelectedCountry
        {
            get { return _selectedCountry; }
            set
            {
                // Changing the country only updates the save guards; the province and district
                // lists are reloaded by OnSelectedCountry, not by this setter.
                _selectedCountry = value;
                NotifyOfPropertyChange(() => SelectedCountry);
                NotifyOfPropertyChange(() => CanSave);
                NotifyOfPropertyChange(() => CanSaveNew);

            }
        }

        public provinceVO SelectedProvince
        {
            get { return _selectedProvince; }
            set
            {
                _selectedProvince = value;
                NotifyOfPropertyChange(() => SelectedProvince);
                NotifyOfPropertyChange(() => CanSave);
                NotifyOfPropertyChange(() => CanSaveNew);


            }
        }

        public districtVO SelectedDistrict
        {
            get { return _selectedDistrict; }
            set
            {
                _selectedDistrict = value;
                NotifyOfPropertyChange(() => SelectedDistrict);
                NotifyOfPropertyChange(() => CanSave);
                NotifyOfPropertyChange(() => CanSaveNew);


            }
        }

        public countryVO[] CountriesList { get; set; }

        public provinceVO[] ProvincesList { get; set; }

        public districtVO[] DistrictsList { get; set; }

        public wardVO Ward
        {
            get { return _ward; }
            set
            {
                _ward = value;
                NotifyOfPropertyChange(() => Ward);
                // The value must be non-null, because the setter subscribes to its PropertyChanged
                // so that typing a code or name re-evaluates CanSave and CanSaveNew.
                Ward.PropertyChanged += new PropertyChangedEventHandler(CheckAddWard);
            }
        }

        void CheckAddWard(object sender, PropertyChangedEventArgs e)
        {
            NotifyOfPropertyChange(() => CanSave);
            NotifyOfPropertyChange(() => CanSaveNew);
        }

        public bool CanSave
        {
            get
            {
                // Under Caliburn.Micro's naming convention this guards the Save action. Example:
                // country, province and district chosen, wardCode "W1" but wardName "" gives
                // false. It reads Ward directly, so Ward must already be set.
                return
                    (SelectedCountry != null) &&
                    (SelectedProvince != null) &&
                    (SelectedDistrict != null) &&
                    !string.IsNullOrEmpty(Ward.wardCode) &&
                    !string.IsNullOrEmpty(Ward.wardName);
            }
        }

        public bool CanSaveNew
        {
            get
            {
                // It repeats the CanSave condition so that the SaveNew action gets its own guard
                // property.
                return CanSave;
            }
        }


        #region OPERATION CONTROL
        /// <summary>
        /// CanAdd property defines whether the current user can add
        /// </summary>
        public bool CanAdd
        {
            get { return securityService.Authorize(ListOperationName_New.A_Ward); }
        }

        /// <summary>
        /// CanEdit property defines whether the current user can Edit
        /// </summary>
        public bool CanEdit
        {
            get { return securityService.Authorize(ListOperationName_New.E_Ward); ; }
        }

        /// <summary>
        /// CanDelete property defines whether the current user can Delete
        /// </summary>
        public bool CanDelete
        {
            get { return securityService.Authorize(ListOperationName_New.D_Ward); ; }
        }

        /// <summary>
        /// CanViewList property defines whether the current user can view list
        /// </summary>
        public bool CanViewList
        {
            get { return securityService.Authorize(ListOperationName_New.V_Ward_L); ; }
        }
        #endregion

        #region Constructor
        public WardCreateViewModel()
        {
            // With no security service the permission check is skipped and construction goes on.
            if (securityService != null)
            {
                _CanAddWard = securityService.Authorize(ListOperationName_New.A_Ward);

                // Construction fails with a SecurityException naming the operation and the current
                // staff code, so the tab is never built for a user without the add right.
                if (!_CanAddWard)
                    throw new SecurityException(ListOperationName_New.A_Ward, securityService.CurrentUser.StaffCode, "");
            }

            // The tab title is read from the "AddWard" tag of the application's "Language" XML
            // resource.
            var LanguageDictionary = (XmlDataProvider)System.Windows.Application.Current.Resources["Language"];
            DisplayName = LanguageDOM.GetLanguageInstance(LanguageDictionary).GetLanguageByTagName("AddWard");

            // Assigned through the property so the change handler is attached before any binding
            // reads CanSave.
            Ward = new wardVO();
            SearchCmd = new DelegateCommand(SearchWard);

            Dispatcher = new CALDAVIODispatcher(true);
            LoadData();
        }

        private void LoadData()
        {
            logWriter.Write("Begin load data to wardCreateView", "General", 2);

            // Lookup lists are loaded as a job on the CALDAVIODispatcher instead of inline in the
            // constructor. The province and district lists start empty until a parent is chosen.
            Dispatcher.AddJob(
                new JobWithoutParam(() =>
                {
                    try
                    {
                        // The request passes a newly constructed countrySCO, with no criteria set
                        // here.
                        CountriesList = dataService.GetCountriesList(new countrySCO());
                        NotifyOfPropertyChange(() => CountriesList);

                        // Empty arrays rather than null give the bound lists nothing to show until
                        // a country and then a province are chosen.
                        ProvincesList = new provinceVO[0];
                        NotifyOfPropertyChange(() => ProvincesList);

                        DistrictsList = new districtVO[0];
                        NotifyOfPropertyChange(() => DistrictsList);
                    }
                    catch (Exception ex)
                    {
                        logWriter.Write("End load data to wardCreateView", "General", 2);

                        // The exception is rethrown only when the "UI Policy" handler asks for it;
                        // otherwise it is swallowed and the lists keep their previous values.
                        if (Microsoft.Practices.EnterpriseLibrary.ExceptionHandling.ExceptionPolicy.HandleException(ex, "UI Policy"))
                        {
                            throw;
                        }
                    }
                }
                  )
            );
        }
        #endregion

        #region UI EVENT
        public void OnSelectedCountry()
        {
            logWriter.Write("Begin load data to wardCreateView", "General", 2);

            Dispatcher.AddJob(
                new JobWithoutParam(() =>
                {
                    try
                    {
                        // SelectedCountry is read when the job runs, not when it is queued. If it
                        // is null, the resulting exception goes through the same catch and policy
                        // path.
                        ProvincesList = dataService.GetProvincesByCountry(SelectedCountry.countryCode);
                        NotifyOfPropertyChange(() => ProvincesList);

                        // Districts are cleared because they belong to the province level, which
                        // has just been replaced.
                        DistrictsList = new districtVO[0];
                        NotifyOfPropertyChange(() => DistrictsList);
                    }
                    catch (Exception ex)
                    {
                        logWriter.Write("End load data to wardCreateView", "General", 2);

                        if (Microsoft.Practices.EnterpriseLibrary.ExceptionHandling.ExceptionPolicy.HandleException(ex, "UI Policy"))
                        {
                            throw;
                        }
                    }
                }
                  )
            );
        }

        public void OnSelectedProvince()
        {
            logWriter.Write("Begin load data to wardCreateView", "General", 2);

            Dispatcher.AddJob(
                new JobWithoutParam(() =>
                {
                    try
                    {
                        // Reads SelectedProvince when the job runs; the province list itself is
                        // left unchanged.
                        DistrictsList = dataService.GetDistrictsByProvince(SelectedProvince.provinceCode);
                        NotifyOfPropertyChange(() => DistrictsList);
                    }
                    catch (Exception ex)
                    {
                        logWriter.Write("End load data to wardCreateView", "General", 2);

                        if (Microsoft.Practices.EnterpriseLibrary.ExceptionHandling.ExceptionPolicy.HandleException(ex, "UI Policy"))
                        {
                            throw;
                        }
                    }
                }
                  )
            );
        }
        #endregion

        #region ACTION
        /// <summary>
        /// Validate data
        /// </summary>
        /// <returns>
        /// true : Valid data
        /// false : Invalid data
        /// </returns>
        private bool ValidateData()
        {
            // Applies the same checks, in the same order, as CanSave: each parent selection first,
            // then the ward's code and name.
            if (SelectedCountry == null)
            {
                return false;
            }

            if (SelectedProvince == null)
            {
                return false;
            }

            if (SelectedDistrict == null)
            {
                return false;
            }

            if (string.IsNullOrEmpty(Ward.wardCode) || string.IsNullOrEmpty(Ward.wardName))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Save ward to database
        /// </summary>
        public void Save()
        {
            // AddWard writes success, and it is read straight after, so nothing else may run
            // between these two steps. The tab closes only when the service returned a result.
            AddWard();
            if (success)
            {
                TryClose();
            }

        }

        /// <summary>
        /// Save ward to database
        /// </summary>
        public void SaveNew()
        {
            AddWard();

            if (success)
            {
                // Replacing Ward through the setter attaches the change handler to the fresh
                // object. The country, province and district selections are kept, so the next ward
                // goes under the same district.
                Ward = new wardVO();
                NotifyOfPropertyChange(() => Ward);
                NotifyOfPropertyChange(() => CanSave);
                NotifyOfPropertyChange(() => CanSaveNew);

            }
        }
        /// <summary>
        /// Shared between AddWard and its callers, and meaningful only right after an AddWard call.
        /// </summary>
        private bool success;

        private void AddWard()
        {
            logWriter.Write("Begin add ward", "General", 2);
            try
            {
                // Links the ward to the chosen district just before sending. A null
                // SelectedDistrict raises an exception that takes the generic failure path below.
                Ward.districtCode = SelectedDistrict.districtCode;
                string result = dataService.AddWard(Ward);
                // A null reply counts as failure and sets the status without showing a dialog; any
                // non-null reply counts as success and shows the saved message.
                if (result == null)
                {
                    CurrentTaskStatus = LanguageResource.Failed;
                    success = false;
                }
                else
                {
                    CurrentTaskStatus = LanguageResource.DataSavedSuccess;
                    DialogHelper.ShowInformationMessage(CurrentTaskStatus);
                    success = true;

                }
            }
            catch (Exception ex)
            {
                CurrentTaskStatus = LanguageResource.Failed;

                // Business faults show a message translated from their error code and are never
                // rethrown. Other exceptions show the failed status and are rethrown when the "UI
                // Policy" handler asks for it.
                FaultException<BusinessException> faultEx = ex as FaultException<BusinessException>;
                if (faultEx != null)
                {
                    DialogHelper.ShowErrorMessage(LanguageResource.GetLanguage(WSErrorCode.TranslateErrorCode(faultEx.Detail.errorCode)));
                }
                else
                {
                    DialogHelper.ShowInformationMessage(CurrentTaskStatus);
                    logWriter.Write("End add ward", "General", 2);

                    if (Microsoft.Practices.EnterpriseLibrary.ExceptionHandling.ExceptionPolicy.HandleException(ex, "UI Policy"))
                    {
                        throw;
                    }
                }
                // Reached only when nothing was rethrown, so callers see success false after a
                // handled failure.
                success = false;
            }
        }
        public void SearchWard()
        {

            logWriter.Write("Begin search ward", "General", 2);
            try
            {
                // An open ward display tab is reused if one exists; otherwise a new view model is
                // created.
                WardDisplayViewModel wardDispalyVM = MainView.GetMDIView<WardDisplayViewModel>();
                if (wardDispalyVM == null) wardDispalyVM = new WardDisplayViewModel();
                // The keyword is copied into the display's search object and its own property
                // before GetWardsList, so the list it loads is filtered by it.
                wardDispalyVM._searchWard.advancedSearchText = KeyWordString;

                wardDispalyVM.KeyWordString = KeyWordString;

                wardDispalyVM.GetWardsList();
                // Activating the display tab happens after the list is loaded, so the user lands
                // on the filtered results.
                MainView.ActivateItem(wardDispalyVM);
            }
            catch (Exception ex)
            {
                logWriter.Write("End search ward", "General", 2);
                if (Microsoft.Practices.EnterpriseLibrary.ExceptionHandling.ExceptionPolicy.HandleException(ex, "UI Policy"))
                {
                    throw;
                }
            }
        }
        #endregion
    }
}
