/*
 * A WPF MDI tab view model for creating a district under a chosen country and province. The
 * constructor checks the add permission and throws when it is denied. It then sets the tab title
 * from the "Language" XML resource, starts an empty district, and queues a background job that
 * loads the countries. OnSelectedCountry queues a province lookup, and CanSave/CanSaveNew are
 * raised again whenever the country, the province or the district's own properties change. Save
 * and SaveNew both call AddDistrict, which writes a shared success flag; they read it afterwards
 * to decide whether to close the tab or reset the form.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;
using Caliburn.Micro;
using BriviRen.Common;
using BriviRen.Framework;
using BriviRen.Services.MasterDataServices;
using BriviRen.UserCtrls.DialogHelper;
using BriviRen.WSProxy.WcfMasterDataService;
using MivoLix.CustomException;
using MivoLix.ViewModels;
using System.ServiceModel;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using System.Windows.Controls;
using DevExpress.Xpf.Ribbon;
using MivoLix.Views.Common;
using System.Windows.Threading;

namespace MivoLix.Views.Location
{
    public sealed class DistrictCreateViewModel : BriviRen.ServicesInterface.MDITab.MDITabViewBase<ISSMMasterDataService>
    {
        #region security

        /// <summary>
        /// Written only by the constructor's permission check; the Can* properties below ask
        /// securityService again on every read instead of using it.
        /// </summary>
        private bool _CanAddDistrict;

        public bool CanAdd
        {
            get { return securityService.Authorize(ListOperationName_New.A_District); }
        }

        public bool CanEdit
        {
            get { return securityService.Authorize(ListOperationName_New.E_District); }
        }

        public bool CanDelete
        {
            get { return securityService.Authorize(ListOperationName_New.D_District); }
        }

        public bool CanViewList
        {
            get { return securityService.Authorize(ListOperationName_New.V_District_L); }
        }

        #endregion
      

        #region commands

        public ICommand SearchCmd { get; set; }

        #endregion 

        #region SearchKey

        public string KeyWordString { get; set; }

        #endregion

        #region variable

        private countryVO _selectedCountry;

        /// <summary>
        /// The setter also raises CanSave and CanSaveNew, so bound save buttons re-evaluate as soon
        /// as the country selection changes.
        /// </summary>
        public countryVO SelectedCountry
        {
            get { return _selectedCountry; }
            set
            {
                _selectedCountry = value;
                NotifyOfPropertyChange(() => SelectedCountry);
                NotifyOfPropertyChange(() => CanSave);
                NotifyOfPropertyChange(() => CanSaveNew);
            }
        }

        private provinceVO _selectedProvince;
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

        public countryVO[] CountriesList { get; set; }

        public provinceVO[] ProvincesList { get; set; }

        private districtVO _district;

        /// <summary>
        /// The setter subscribes CheckAddDistrict to the new object's PropertyChanged, so typing a
        /// code or name re-evaluates the save buttons; the setter dereferences the value, so
        /// District must never be assigned null.
        /// </summary>
        public districtVO District
        {
            get { return _district; }
            set
            {
                _district = value;
                NotifyOfPropertyChange(() => District);
                District.PropertyChanged += CheckAddDistrict;
            }
        }

        void CheckAddDistrict(object sender, PropertyChangedEventArgs e)
        {
            NotifyOfPropertyChange(() => CanSave);
            NotifyOfPropertyChange(() => CanSaveNew);
        }

        /// <summary>
        /// True only when both selections are non-null and the code and name are non-empty; for
        /// example, code "D1" with an empty name gives false. It reads District directly, which is
        /// why the constructor assigns District before anything can bind to this.
        /// </summary>
        public bool CanSave
        {
            get
            {
                return  (SelectedCountry!= null)
                       && (SelectedProvince != null)
                       && !string.IsNullOrEmpty(District.districtCode)
                       && !string.IsNullOrEmpty(District.districtName);
            }
        }

        /// <summary>
        /// Mirrors CanSave, and every place that raises one raises the other.
        /// </summary>
        public bool CanSaveNew
        {
            get { return CanSave; }

        }

        #endregion

        public DistrictCreateViewModel()
        {
            // The check runs only when securityService exists; a denial throws SecurityException
            // with the operation and the current user's staff code, so the tab is never built.
            if (securityService != null)
            {
                _CanAddDistrict = securityService.Authorize(ListOperationName_New.A_District);
                if (!_CanAddDistrict)
                {
                    throw new SecurityException(ListOperationName_New.A_District, securityService.CurrentUser.StaffCode, "");
                }
            }

             XmlDataProvider xmlDataProvider =(XmlDataProvider)Application.Current.Resources["Language"];
             DisplayName = LanguageDOM.GetLanguageInstance(xmlDataProvider).GetLanguageByTagName("AddDistrict");
            // Assigned before LoadData so CanSave always has an object to read.
            District = new districtVO();

            SearchCmd = new DelegateCommand(SearchDistrict);
            // Created before LoadData, because LoadData queues its work on this dispatcher.
            Dispatcher = new CALDAVIODispatcher(true);
            LoadData();
        }

        private void LoadData()
        {
            logWriter.Write("Begin load data to districtCreateView", "General", 2);
            // The queued job loads all countries with an empty search object and resets the
            // provinces to an empty array, so the province list stays empty until a country is
            // chosen; on failure the "UI Policy" decides whether the exception is rethrown inside
            // the job.
            Dispatcher.AddJob(() =>
            {
                try
                {
                    CountriesList = dataService.GetCountriesList(new countrySCO());
                    NotifyOfPropertyChange(() => CountriesList);

                    ProvincesList = new provinceVO[0];
                    NotifyOfPropertyChange(() => ProvincesList);
                    
                }
                catch (Exception e)
                {
                    logWriter.Write("End load data to districtCreateView", "General", 2);
                    if (ExceptionPolicy.HandleException(e, "UI Policy"))
                    {
                        throw;
                    }
                    return;
                }
            });
        }

        public void OnSelectedCountry()
        {
            logWriter.Write("Begin load data to districtCreateView", "General", 2);
            Dispatcher.AddJob(() =>
            {
                try
                {
                    // Requires SelectedCountry to be non-null and looks provinces up by its
                    // countryCode; SelectedProvince is left as it was.
                    ProvincesList = dataService.GetProvincesByCountry(SelectedCountry.countryCode);
                    NotifyOfPropertyChange(() => ProvincesList);

                }
                catch (Exception e)
                {
                    logWriter.Write("End load data to districtCreateView", "General", 2);
                    if (ExceptionPolicy.HandleException(e, "UI Policy"))
                    {
                        throw;
                    }
                    return;
                }
            });
        }

        /// <summary>
        /// Applies the same four conditions as CanSave, returning false at the first one that
        /// fails.
        /// </summary>
        private bool ValidateData()
        {
            if(SelectedCountry == null)
            {
                return false;
            }

            if(SelectedProvince == null)
            {
                return false;
            }

            if(string.IsNullOrEmpty(District.districtCode) || string.IsNullOrEmpty(District.districtName))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Written by AddDistrict on each path that returns normally and read by Save and SaveNew
        /// right after, so it only reflects the most recent call.
        /// </summary>
        bool success;
        private CALDAVIODispatcher Dispatcher;

        /// <summary>
        /// Closes the tab only when the add succeeded; on failure the form stays open with its
        /// input.
        /// </summary>
        public void Save()
        {
            AddDistrict();
            if(success)
            {
                TryClose();
            }
        }

        public void SaveNew()
        {
            AddDistrict();
            if (success)
            {
                // Only the district is replaced, while the country and province selections are
                // kept, so several districts can be entered under the same province in a row.
                District = new districtVO();
                NotifyOfPropertyChange("District");
                NotifyOfPropertyChange(() => CanSave);
                NotifyOfPropertyChange(() => CanSaveNew);
            }
        }

        private void AddDistrict()
        {
            logWriter.Write("Begin add district", "General", 2);
            try
            {
                // The province code is copied from the current selection just before the call, so
                // SelectedProvince must be non-null here.
                District.provinceCode = SelectedProvince.provinceCode;
                var result = dataService.AddDistrict(District);

                // A null result counts as failure: the status is set to failed, but no dialog is
                // shown.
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
            catch (Exception e)
            {
                CurrentTaskStatus = LanguageResource.Failed;
                // A FaultException<BusinessException> carries a service error code, which
                // WSErrorCode translates and LanguageResource localizes into the message shown.
                // Any other exception shows the generic failure message and goes to the "UI
                // Policy", which may rethrow before success is reset.
                FaultException<BusinessException> faultException = e as FaultException<BusinessException>;
                if (faultException != null)
                {
                    DialogHelper.ShowErrorMessage(LanguageResource.GetLanguage(BriviRen.Framework.WSErrorCode.TranslateErrorCode(faultException.Detail.errorCode)));
                }
                else
                {
                    DialogHelper.ShowInformationMessage(CurrentTaskStatus);
                    logWriter.Write("End add district", "General", 2);
                    if (ExceptionPolicy.HandleException(e, "UI Policy"))
                    {
                        throw;
                    }
                }
                success = false;
            }
        }

        /// <summary>
        /// Reuses the district list tab when MainView already has one, and otherwise creates it.
        /// The keyword is written to both its search object and its KeyWordString, the query runs
        /// synchronously rather than on the dispatcher, and only then is the tab activated.
        /// </summary>
        public void SearchDistrict()
        {
            logWriter.Write("Begin search district", "General", 2);
            try
            {
                DistrictDisplayViewModel searchList = MainView.GetMDIView<DistrictDisplayViewModel>();
                if (searchList == null)
                {
                    searchList = new DistrictDisplayViewModel();
                }
                searchList._searchDistrict.advancedSearchText = KeyWordString;
                searchList.KeyWordString = KeyWordString;
                searchList.GetDistrictsList();

                MainView.ActivateItem(searchList);
            }
            catch (Exception e)
            {
                logWriter.Write("End search district", "General", 2);
                if (ExceptionPolicy.HandleException(e, "UI Policy"))
                {
                    throw;
                }
            }
        }
    }
}
