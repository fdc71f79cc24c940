using Caliburn.Micro;
using BriviRen.Framework;
using BriviRen.ServicesInterface.MDITab;
using BriviRen.UserCtrls.DialogHelper;
using BriviRen.WSProxy.WcfMasterDataService;
using MivoLix.CustomException;
using MivoLix.Models;
using MivoLix.ViewModels;
using MivoLix.Views.Common;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using System;
using System.ComponentModel;
using System.ServiceModel;
using System.Windows;
using System.Windows.Data;

namespace MivoLix.Views.Location
{
    /// <summary>
    /// The view model for street create
    /// </summary>
    public sealed class StreetCreateViewModel : MDITabViewBase<BriviRen.Services.MasterDataServices.ISSMMasterDataService>
    {
        #region Data member

        /// <summary>
        /// Set once in the constructor from the add-street permission.
        /// </summary>
        private bool _CanAddStreet = false;
        #endregion

        #region Private members

        /// <summary>
        /// Store the selected list item
        /// </summary>
        private countryVO _selectedCountry;
        private provinceVO _selectedProvince;
        private districtVO _selectedDistrict;
        private wardVO _selectedWard;
        private streetVO _street;

        private CALDAVIODispatcher Dispatcher;
        private bool success = false;

        #endregion

        #region Properties

        /// <summary>
        /// Gets a value indicating whether this instance can add.
        /// </summary>
        /// <value><c>true</c> if this instance can add; otherwise, <c>false</c>.</value>
        public bool CanAdd
        {
            get
            {
                // Each read asks the security service again, so the result follows the current
                // user's rights and is not cached.
                return this.securityService.Authorize(ListOperationName_New.A_Street);
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance can edit.
        /// </summary>
        /// <value><c>true</c> if this instance can edit; otherwise, <c>false</c>.</value>
        public bool CanEdit
        {
            get
            {
                return this.securityService.Authorize(ListOperationName_New.E_Street);
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance can delete.
        /// </summary>
        /// <value><c>true</c> if this instance can delete; otherwise, <c>false</c>.</value>
        public bool CanDelete
        {
            get
            {
                return this.securityService.Authorize(ListOperationName_New.D_Street);
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance can view list.
        /// </summary>
        /// <value><c>true</c> if this instance can view list; otherwise, <c>false</c>.</value>
        public bool CanViewList
        {
            get
            {
                return this.securityService.Authorize(ListOperationName_New.V_Street_L);
            }
        }
        #endregion

        #region Update property binding
        /// <summary>
        /// Gets or sets the selected country.
        /// </summary>
        /// <value>The selected country.</value>
        public countryVO SelectedCountry
        {
            get { return _selectedCountry; }
            set
            {
                _selectedCountry = value;
                NotifyOfPropertyChange(() => this.SelectedCountry);
                NotifyOfPropertyChange(() => this.CanSave);
                NotifyOfPropertyChange(() => this.CanSaveNew);
            }
        }

        /// <summary>
        /// Gets or sets the selected province.
        /// </summary>
        /// <value>The selected province.</value>
        public provinceVO SelectedProvince
        {
            get { return _selectedProvince; }
            set
            {
                _selectedProvince = value;
                NotifyOfPropertyChange(() => this.SelectedProvince);
                NotifyOfPropertyChange(() => this.CanSave);
                NotifyOfPropertyChange(() => this.CanSaveNew);
            }
        }

        /// <summary>
        /// Gets or sets the selected district.
        /// </summary>
        /// <value>The selected district.</value>
        public districtVO SelectedDistrict
        {
            get { return _selectedDistrict; }
            set
            {
                _selectedDistrict = value;
                NotifyOfPropertyChange(() => this.SelectedDistrict);
                NotifyOfPropertyChange(() => this.CanSave);
                NotifyOfPropertyChange(() => this.CanSaveNew);
            }
        }

        /// <summary>
        /// Gets or sets the selected ward.
        /// </summary>
        /// <value>The selected ward.</value>
        public wardVO SelectedWard
        {
            get { return _selectedWard; }
            set
            {
                _selectedWard = value;

                NotifyOfPropertyChange(() => this.SelectedWard);
                NotifyOfPropertyChange(() => this.CanSave);
                NotifyOfPropertyChange(() => this.CanSaveNew);
            }
        }

        public System.Windows.Input.ICommand SearchCmd { get; set; }
        public string KeyWordString { get; set; }

        #endregion

        #region DataGrid property binding

        public countryVO[] CountriesList { get; set; }
        public provinceVO[] ProvincesList { get; set; }
        public districtVO[] DistrictsList { get; set; }
        public wardVO[] WardsList { get; set; }

        public streetVO Street
        {
            get
            {
                return _street;
            }
            set
            {
                _street = value;
                // Every assigned street object gets its own handler, so edits to its code or name
                // re-raise CanSave and CanSaveNew. The setter dereferences the new value, so
                // assigning null throws here.
                this.Street.PropertyChanged += new PropertyChangedEventHandler(CheckAddStreet);
            }
        }
        #endregion

        /// <summary>
        /// Changed can save
        /// </summary>
        /// <param name="sender">Sender objsect</param>
        /// <param name="e">Property Changed Event argument</param>
        private void CheckAddStreet(object sender, PropertyChangedEventArgs e)
        {
            NotifyOfPropertyChange(() => this.CanSave);
            NotifyOfPropertyChange(() => this.CanSaveNew);
        }
        #region Binding command
        /// <summary>
        /// Gets a value indicating whether this instance can save.
        /// </summary>
        /// <value><c>true</c> if this instance can save; otherwise, <c>false</c>.</value>
        public bool CanSave
        {
            get
            {
                // Street must never be null here. This getter is evaluated on every selection and
                // street change, and it mirrors the rules in ValidateData.
                return (SelectedCountry != null && SelectedProvince != null && SelectedDistrict != null && SelectedWard != null && !String.IsNullOrEmpty(Street.streetCode) && !String.IsNullOrEmpty(Street.streetName));
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance can save new.
        /// </summary>
        /// <value><c>true</c> if this instance can save new; otherwise, <c>false</c>.</value>
        public bool CanSaveNew
        {
            get
            {
                return this.CanSave;
            }
        }
        #endregion
        #region Constructor
        /// <summary>
        /// Construct
        /// </summary>
        public StreetCreateViewModel()
        {
            // When the security service is present, a user without the add-street right cannot
            // open the screen, because construction throws. When it is null, the check is skipped
            // entirely.
            if (securityService != null)
            {
                this._CanAddStreet = securityService.Authorize(ListOperationName_New.A_Street);
                if (!this._CanAddStreet)
                    throw new SecurityException(ListOperationName_New.A_Street, securityService.CurrentUser.StaffCode, "");
            }

            var lang = (XmlDataProvider)Application.Current.Resources["Language"];
            this.DisplayName = LanguageDOM.GetLanguageInstance(lang).GetLanguageByTagName("AddStreet");

            this.Street = new streetVO();
            SearchCmd = new DelegateCommand(() => this.SearchStreet());

            // All list loads run as jobs on this dispatcher instead of inline, so the service
            // calls in LoadData and the OnSelected handlers are queued through it.
            Dispatcher = new CALDAVIODispatcher(true);

            this.LoadData();
        }
        #endregion

        #region Private and protected methods
        /// <summary>
        /// Gets the countries. Load data combobox country
        /// </summary>
        private void LoadData()
        {
            logWriter.Write("Begin load data to streetCreateView");

            Dispatcher.AddJob(delegate()
            {
                try
                {
                    // The country list loads once, when the screen is built. The lower lists start
                    // empty and fill only as each parent level is selected.
                    CountriesList = dataService.GetCountriesList(new countrySCO());
                    NotifyOfPropertyChange(() => this.CountriesList);
                    ProvincesList = new provinceVO[0];
                    NotifyOfPropertyChange(() => this.ProvincesList);
                    DistrictsList = new districtVO[0];
                    NotifyOfPropertyChange(() => this.DistrictsList);
                    WardsList = new wardVO[0];
                    NotifyOfPropertyChange(() => this.WardsList);
                }
                catch (Exception ex)
                {
                    logWriter.Write("End load data to streetCreateView");

                    if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                    {
                        throw;
                    }
                }
            });
        }

        /// <summary>
        /// Called when [selected country]. Repair the values in the province express accordance with country select.
        /// </summary>
        public void OnSelectedCountry()
        {
            logWriter.Write("Begin load data to wardCreateView");

            Dispatcher.AddJob(delegate()
            {
                try
                {
                    // Choosing a country reloads provinces and empties districts and wards, so
                    // lower lists never show entries from a previous parent. The selected items
                    // themselves are not cleared. SelectedCountry must be non-null when the job
                    // runs.
                    ProvincesList = dataService.GetProvincesByCountry(SelectedCountry.countryCode);
                    NotifyOfPropertyChange(() => this.ProvincesList);
                    DistrictsList = new districtVO[0];
                    NotifyOfPropertyChange(() => this.DistrictsList);
                    WardsList = new wardVO[0];
                    NotifyOfPropertyChange(() => this.WardsList);
                }
                catch (Exception ex)
                {
                    logWriter.Write("End load data to wardCreateView");

                    if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                    {
                        throw;
                    }
                }
            });
        }

        /// <summary>
        /// Called when [selected province].
        /// </summary>
        public void OnSelectedProvince()
        {
            logWriter.Write("Begin load data to wardCreateView");

            Dispatcher.AddJob(delegate()
            {
                try
                {
                    // Selecting a province loads its districts and empties the ward list.
                    DistrictsList = dataService.GetDistrictsByProvince(SelectedProvince.provinceCode);
                    NotifyOfPropertyChange(() => this.DistrictsList);
                    WardsList = new wardVO[0];
                    NotifyOfPropertyChange(() => this.WardsList);
                }
                catch (Exception ex)
                {
                    logWriter.Write("End load data to wardCreateView");

                    if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                    {
                        throw;
                    }
                }
            });
        }

        /// <summary>
        /// Called when [selected district]. Repair the values in the wards express accordance with district select.
        /// </summary>
        public void OnSelectedDistrict()
        {
            logWriter.Write("Begin load data to wardCreateView");

            Dispatcher.AddJob(delegate()
            {
                try
                {
                    // Wards come from the chosen district. SelectedDistrict must be non-null when
                    // the queued job runs.
                    WardsList = dataService.GetWardsByDistrict(SelectedDistrict.districtCode);
                    NotifyOfPropertyChange(() => this.WardsList);
                }
                catch (Exception ex)
                {
                    logWriter.Write("End load data to wardCreateView");

                    if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                    {
                        throw;
                    }
                }
            });
        }

        /// <summary>
        /// Validates the data.
        /// </summary>
        private bool ValidateData()
        {
            if (SelectedCountry == null)
                return false;
            if (SelectedProvince == null)
                return false;
            if (SelectedDistrict == null)
                return false;
            if (SelectedWard == null)
                return false;
            if (String.IsNullOrEmpty(Street.streetCode) || String.IsNullOrEmpty(Street.streetName))
                return false;

            return true;
        }

        /// <summary>
        /// Save. Save data. Click Save.
        /// </summary>
        public void Save()
        {
            this.AddStreet();
            // AddStreet sets success only on a non-null result and clears it on a caught
            // exception. When the service returns null the flag is cleared as well.
            if (success == true)
                TryClose();
        }

        /// <summary>
        /// Save new entry. Save data. Click SaveNew.
        /// </summary>
        public void SaveNew()
        {
            this.AddStreet();
            if (success == true)
            {
                // Replacing the street clears the code and name for the next entry, while the
                // country, province, district and ward selections are kept. The new object is
                // hooked through the Street setter, so the save buttons follow its edits.
                Street = new streetVO();
                // Raised by hand because the Street setter does not notify; without it the bound
                // code and name fields keep showing the saved street.
                NotifyOfPropertyChange("Street");
                NotifyOfPropertyChange(() => this.CanSave);
                NotifyOfPropertyChange(() => this.CanSaveNew);
            }
        }

        /// <summary>
        /// Adds the street.
        /// </summary>
        private void AddStreet()
        {
            logWriter.Write("Begin add street");

            try
            {
                // The street is linked only by ward code; the country, province and district
                // selections serve only to narrow the lists and to gate CanSave. SelectedWard must
                // be non-null, which CanSave guarantees when the command is invoked through its
                // button.
                Street.wardCode = SelectedWard.wardCode;

                string ret = dataService.AddStreet(Street);
                // A null result from the service counts as failure, but no message is shown and
                // success is cleared. Any non-null string, even an empty one, counts as saved.
                if (ret == null)
                {
                    this.CurrentTaskStatus = LanguageResource.Failed;
                    success = false;
                }
                else
                {
                    this.CurrentTaskStatus = LanguageResource.DataSavedSuccess;
                    DialogHelper.ShowInformationMessage(this.CurrentTaskStatus);
                    success = true;
                }
            }
            catch (Exception ex)
            {
                this.CurrentTaskStatus = LanguageResource.Failed;
                // Business faults from the service carry an error code, which is translated into a
                // localized message. Other exceptions show the generic failure text and then go to
                // the UI exception policy.
                FaultException<BusinessException> detail = ex as FaultException<BusinessException>;
                if (detail != null)
                {
                    DialogHelper.ShowErrorMessage(LanguageResource.GetLanguage(WSErrorCode.TranslateErrorCode(detail.Detail.errorCode)));
                }
                else
                {
                    DialogHelper.ShowInformationMessage(this.CurrentTaskStatus);
                    logWriter.Write("End add street");

                    // The UI Policy decides whether the exception propagates. If it returns false,
                    // the error is swallowed and execution continues.
                    if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                    {
                        throw;
                    }
                }

                // Reached only when the failure did not rethrow. It is reset here so a failed save
                // after an earlier success does not close or reset the screen.
                success = false;
            }
        }
        #endregion
        #region Search command
        public void SearchStreet()
        {
            logWriter.Write("Begin search street");
            try
            {
                // An already open street list tab is reused when one exists; otherwise a new one
                // is created. The keyword is applied to both its advanced search text and its
                // keyword box before the list is fetched and the tab is activated.
                StreetDisplayViewModel streetView = this.MainView.GetMDIView<StreetDisplayViewModel>();
                if (streetView == null)
                    streetView = new StreetDisplayViewModel();
                streetView._searchStreet.advancedSearchText = KeyWordString;
                streetView.KeyWordString = KeyWordString;
                streetView.GetStreetsList();

                this.MainView.ActivateItem(streetView);
            }
            catch (Exception ex)
            {
                logWriter.Write("End search street");

                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                {
                    throw;
                }
            }
        }
        #endregion
    }
}
