/*
 * Lets a user create a province under a chosen country, save it through the master data service
 * and jump to a province search. The constructor checks the add permission when a security service
 * exists, sets the tab title, creates an empty province and queues the country list load on a
 * dispatcher. CanSave and CanSaveNew are re-raised whenever the selected country or any property
 * of the current province changes. Save and SaveNew both call AddProvince, which sets a shared
 * success flag that they read right after it returns; Save then closes the tab and SaveNew clears
 * the form.
 */
using BriviRen.Cache;
using BriviRen.Framework;
using BriviRen.ServicesInterface.MDITab;
using BriviRen.UserCtrls.DialogHelper;
using BriviRen.WSProxy.WcfMasterDataService;
using MivoLix.CustomException;
using MivoLix.ViewModels;
using MivoLix.Views.Common;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using System;
using System.ComponentModel.Composition;
using System.ServiceModel;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;
namespace MivoLix.Views.Location
{
	public sealed class ProvinceCreateViewModel : MDITabViewBase<BriviRen.Services.MasterDataServices.ISSMMasterDataService>
    {
        /// <summary>
        /// Set only by the constructor's permission check; no other shown member reads it.
        /// </summary>
        private bool _CanAddProvince = false;

        /// <summary>
        /// These permission properties ask the security service each time they are read, so nothing
        /// is cached.
        /// </summary>
        public bool CanAdd
        {
            get
            {
                return securityService.Authorize(ListOperationName_New.A_Province);
            }
        }
        public bool CanEdit
        {
            get
            {
                return securityService.Authorize(ListOperationName_New.E_Province);
            }
        }
        public bool CanDelete
        {
            get
            {
                return securityService.Authorize(ListOperationName_New.D_Province);
            }
        }
        public bool CanViewList
        {
            get
            {
                return securityService.Authorize(ListOperationName_New.V_Province_L);
            }
        }

        public ICommand SearchCmd { get; set; }

        public string KeyWordString { get; set; }

        public countryVO[] CountriesList { get; set; }

        private countryVO _selectedCountry;
        public countryVO SelectedCountry
        {
            get { return _selectedCountry; }
            // CanSave depends on SelectedCountry, so both save properties are re-raised along with
            // it.
            set
            {
                _selectedCountry = value;
                NotifyOfPropertyChange(() => SelectedCountry);
                NotifyOfPropertyChange(() => CanSave);
                NotifyOfPropertyChange(() => CanSaveNew);
            }
        }

        private provinceVO _province;
        public provinceVO Province
        {
            get
            {
                return _province;
            }
            set
            {
                _province = value;
                NotifyOfPropertyChange(() => Province);
                // Subscribes each newly assigned province so that edits to its code or name
                // re-raise CanSave and CanSaveNew.
                Province.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(CheckAddProvince);
            }
        }
        private void CheckAddProvince(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            NotifyOfPropertyChange(() => CanSave);
            NotifyOfPropertyChange(() => CanSaveNew);
        }

        public bool CanSave
        {
            get
            {
                // True only when a country is selected and both code and name are non-empty; code
                // "A" with name "" gives false, while whitespace-only text counts as filled.
                if (SelectedCountry == null)
                    return false;
                else if (string.IsNullOrEmpty(Province.provinceCode))
                    return false;
                else if (string.IsNullOrEmpty(Province.provinceName))
                    return false;
                else
                    return true;
            }
        }

        /// <summary>
        /// Mirrors CanSave, and every place that raises one also raises the other.
        /// </summary>
        public bool CanSaveNew
        {
            get
            {
                return CanSave;
            }
        }

        public ProvinceCreateViewModel()
        {
            // With no security service the check is skipped; without the add permission the
            // constructor throws SecurityException carrying the user's staff code, so the view
            // model is not created.
            if (securityService != null)
            {
                _CanAddProvince = securityService.Authorize(ListOperationName_New.A_Province);
                if (!_CanAddProvince)
                {
                    throw new SecurityException(ListOperationName_New.A_Province, securityService.CurrentUser.StaffCode, "");
                }
            }

            XmlDataProvider language = (XmlDataProvider)Application.Current.Resources["Language"];
            DisplayName = LanguageDOM.GetLanguageInstance(language).GetLanguageByTagName("AddProvince");
            // CanSave dereferences Province, so an instance must exist before any read; the setter
            // also attaches the change handler.
            Province = new provinceVO();
            SearchCmd = new DelegateCommand(SearchProvince);
            Dispatcher = new CALDAVIODispatcher(true);
            LoadData();
        }

        private void LoadData()
        {
            logWriter.Write("Begin load data to provinceCreateView", "General", 2);
            // Inside the job, CountriesList is an auto property, so the change is raised by hand.
            // A failure is logged and passed to the "UI Policy" handler, and it is rethrown only
            // if the policy asks.
            Dispatcher.AddJob(() =>
            {
                try
                {
                    CountriesList = dataService.GetCountriesList(new countrySCO());
                    NotifyOfPropertyChange(() => CountriesList);
                }
                catch (Exception ex)
                {
                    logWriter.Write("End load data to provinceCreateView", "General", 2);
                    if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                        throw;
                }
            });
        }

        private CALDAVIODispatcher Dispatcher;

        /// <summary>
        /// Applies the same three checks as CanSave.
        /// </summary>
        private bool ValidateData()
        {
            if (SelectedCountry == null)
                return false;
            if (string.IsNullOrEmpty(Province.provinceCode) || string.IsNullOrEmpty(Province.provinceName))
                return false;

            return true;
        }

        /// <summary>
        /// Relies on AddProvince having set success before it returns.
        /// </summary>
        public void Save()
        {
            AddProvince();
            if (success)
            {
                TryClose();
            }
        }

        public void SaveNew()
        {
            AddProvince();
            if (success)
            {
                // Clears the form for the next entry while SelectedCountry stays as it was.
                // CanSave turns false again because code and name are empty.
                Province = new provinceVO();
                NotifyOfPropertyChange(() => Province);
                NotifyOfPropertyChange(() => CanSave);
                NotifyOfPropertyChange(() => CanSaveNew);
            }
        }

        /// <summary>
        /// Written only by AddProvince, which resets it at its start so that a true value from an
        /// earlier call cannot carry over.
        /// </summary>
        private bool success = false;
        private void AddProvince()
        {
            logWriter.Write("Begin add province", "General", 2);
            success = false;
            try
            {
                // With no selected country this line throws, and the exception goes through the
                // non-business branch below.
                Province.countryCode = SelectedCountry.countryCode;
                var beReturnedResult = dataService.AddProvince(Province);
                // A null result counts as failure: the status is set but no dialog is shown.
                if (beReturnedResult == null)
                {
                    CurrentTaskStatus = LanguageResource.Failed;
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
                // A BusinessException fault shows the message for its translated error code and is
                // not rethrown. Any other exception shows the Failed status, is logged and goes to
                // the "UI Policy" handler.
                FaultException<BusinessException> fe = ex as FaultException<BusinessException>;
                CurrentTaskStatus = LanguageResource.Failed;
                if (fe != null)
                {
                    DialogHelper.ShowErrorMessage(LanguageResource.GetLanguage(WSErrorCode.TranslateErrorCode(fe.Detail.errorCode)));
                }
                else
                {
                    DialogHelper.ShowInformationMessage(CurrentTaskStatus);
                    logWriter.Write("End add province", "General", 2);
                    if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                        throw;
                }
                success = false;
            }
        }

        public void SearchProvince()
        {
            logWriter.Write("Begin search province", "General", 2);
            try
            {
                // Reuses an open display tab when GetMDIView finds one, otherwise creates one. The
                // keyword is written to both its search object and its KeyWordString before the
                // query runs and the tab is activated.
                ProvinceDisplayViewModel provinceView = MainView.GetMDIView<ProvinceDisplayViewModel>();
                if (provinceView == null)
                    provinceView = new ProvinceDisplayViewModel();
                provinceView._searchProvince.advancedSearchText = KeyWordString;
                provinceView.KeyWordString = KeyWordString;
                provinceView.GetProvincesList();
                MainView.ActivateItem(provinceView);
            }
            catch (Exception ex)
            {
                logWriter.Write("End search province", "General", 2);
                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                    throw;
            }
        }
    }
}
