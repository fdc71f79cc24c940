/*
 * Runs the create-country tab. It checks add permission on construction, holds the countryVO being
 * edited, and enables saving only while both code and name are filled, raising those guards again
 * whenever a field of the country changes. Save and SaveNew validate the entry, then call
 * AddCountry to send it through the master data service, and read the shared success flag that
 * AddCountry sets. Save then closes the tab, while SaveNew swaps in a blank country for the next
 * entry. SearchCountry passes the keyword to a country display tab, reusing an open one, and
 * activates it.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.ComponentModel;
using MivoLix.Views.Common;
using MivoLix.ViewModels;
using BriviRen.Services.MasterDataServices;
using BriviRen.WSProxy.WcfMasterDataService;
using Caliburn.Micro;
using System.ServiceModel;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using MivoLix.CustomException;
using BriviRen.UserCtrls.DialogHelper;
using BriviRen.ServicesInterface.MDITab;
using BriviRen.Framework;

namespace MivoLix.Views.Location
{
    /// <summary>
    /// dataService, securityService, logWriter and CurrentTaskStatus are not declared here, so they
    /// come from MDITabViewBase; the generic argument gives the type of dataService.
    /// </summary>
    public sealed class CountryCreateViewModel : MDITabViewBase<CALDAVIOMasterDataService>
    {
        /// <summary>
        /// Set only in the constructor from the add permission; it stays false when securityService
        /// is null.
        /// </summary>
        private bool _CanAddCountry;

        public bool CanAdd
        {
            get
            {

                // Authorize is called on every read, so the result follows the current user's
                // rights at that moment rather than a cached value.
                return securityService.Authorize(ListOperationName_New.A_Country);
            }
        }

        public bool CanEdit
        {
            get
            {
                return securityService.Authorize(ListOperationName_New.E_Country);
            }
        }

        public bool CanDelete
        {
            get
            {
                return securityService.Authorize(ListOperationName_New.D_Country);
            }
        }

        public bool CanViewList
        {
            get
            {

                return securityService.Authorize(ListOperationName_New.V_Country_L);
            }
        }

        public ICommand SearchCmd { get; set; }

        // Added for search panel.
        public string KeyWordString { get; set; }

        private countryVO _country;
        public countryVO Country
        {
            get { return _country; }
            set
            {
                _country = value;
                NotifyOfPropertyChange(() => Country);
                // Each country assigned here gets the handler, so edits to its fields make the
                // view re-read CanSave and CanSaveNew.
                Country.PropertyChanged += CheckAddCountry;
            }
        }

        private void CheckAddCountry(object sender, PropertyChangedEventArgs e)
        {
            NotifyOfPropertyChange(() => CanSave);
            NotifyOfPropertyChange(() => CanSaveNew);
        }

        public bool CanSave
        {
            get
            {

                // Both fields only need to be non-empty here; a leading space still enables the
                // buttons and is rejected later by ValidateData.
                return (!string.IsNullOrEmpty(Country.countryCode)) && (!string.IsNullOrEmpty(Country.countryName));

            }
        }

        public bool CanSaveNew
        {
            get
            {
                // Uses the same rule as CanSave, so both save buttons enable and disable together.
                return CanSave;
            }
        }

        #region SaveNew

        /// <summary>
        /// Returns the localized message for the first check that fails, or null when the entry
        /// passes. For example, code "ABCDE" with name "Spain" passes the first two checks and
        /// returns the code-length message.
        /// </summary>
        private string ValidateData()
        {
            System.Windows.Data.XmlDataProvider languageResource = (System.Windows.Data.XmlDataProvider)System.Windows.Application.Current.Resources["Language"];
            // Only a leading space fails this check; a trailing space is accepted.
            if (string.IsNullOrEmpty(Country.countryCode) || Country.countryCode.StartsWith(" "))
            {
                return LanguageDOM.GetLanguageInstance(languageResource).GetLanguageByTagName("ErrorCountryName");  
            }
            else if (string.IsNullOrEmpty(Country.countryName) || Country.countryName.StartsWith(" "))
            {


                return LanguageDOM.GetLanguageInstance(languageResource).GetLanguageByTagName("ErrorCountryCode"); 
            }
            else if (Country.countryCode.Length>4)
            {

                return LanguageDOM.GetLanguageInstance(languageResource).GetLanguageByTagName("ErrorCountryCodeLength"); 
            }
            else
            {
                return null;
            }
        }

        public void Save()
        {
            // A null result means the entry is valid and can be sent to the service.
            string errorMessage = ValidateData();

            if (errorMessage == null)
            {
                AddCountry();

                if (success)
                {
                    // After successful insertion close the create current tab.
                    TryClose();
                }
            }
            else
            {
                DialogHelper.ShowErrorMessage(errorMessage);
            } 
            
        }

        public void SaveNew()
        {
            string errorMessage = ValidateData();

            if (errorMessage == null)
            {
                AddCountry();

                if (success)
                {
                    // Assigning through the property clears the form for the next entry; the save
                    // guards are raised so saving stays disabled until both fields are filled again.
                    Country = new countryVO();
                    NotifyOfPropertyChange(() => CanSave);
                    NotifyOfPropertyChange(() => CanSaveNew);
                }
            }
            else
            {
                DialogHelper.ShowErrorMessage(errorMessage);
            } 

        }

        #endregion
        
        /// <summary>
        /// Written by AddCountry and read right after it by Save and SaveNew, so AddCountry must
        /// run before the flag is checked; it is reset at the start of each attempt.
        /// </summary>
        bool success = false;

        private void AddCountry()
        {
            logWriter.Write("Begin add Country", "General", 2);

            success = false;
            try
            {
                // A null reply counts as failure, and any non-null string, even an empty one,
                // counts as success.
                string AddResult = dataService.AddCountry(Country);
                if (AddResult == null)
                {
                    CurrentTaskStatus = LanguageResource.Failed;
                }
                else
                {
                    CurrentTaskStatus = LanguageResource.Success;
                    success = true;
                }
            }
            catch (Exception dataAccessException)
            {
                CurrentTaskStatus = LanguageResource.Failed;
                // Business faults from the service are shown to the user and not rethrown; any
                // other exception goes to the "UI Policy", which decides whether it is rethrown.
                FaultException<BriviRen.WSProxy.WcfMasterDataService.BusinessException> operationException = dataAccessException as FaultException<BriviRen.WSProxy.WcfMasterDataService.BusinessException>;
                if (operationException != null)
                {
                    DialogHelper.ShowErrorMessage(LanguageResource.GetLanguage(WSErrorCode.TranslateErrorCode(operationException.Detail.errorCode)));
                }
                else
                {
                    logWriter.Write("End add country", "General", 2);

                    if (ExceptionPolicy.HandleException(dataAccessException, "UI Policy"))
                    {
                        throw;
                    }
                }
                success = false;
            }
        }

        public CountryCreateViewModel()
        {
            // Without a security service the permission check is skipped and the tab still opens.
            if (securityService != null)
            {
                _CanAddCountry = securityService.Authorize(ListOperationName_New.A_Country);
                if (!_CanAddCountry)
                {
                    // Throwing here stops the tab from being created for a user without add
                    // rights.
                    throw new SecurityException(ListOperationName_New.A_Country, securityService.CurrentUser.StaffCode, "");
                }
            }
            System.Windows.Data.XmlDataProvider languageResource = (System.Windows.Data.XmlDataProvider)System.Windows.Application.Current.Resources["Language"];
            DisplayName = LanguageDOM.GetLanguageInstance(languageResource).GetLanguageByTagName("AddCountry"); 
            // Set before any binding reads CanSave, which dereferences Country and would fail on
            // null.
            Country = new countryVO();
            SearchCmd = new DelegateCommand(() => SearchCountry());
        }

        public void SearchCountry()
        {
            logWriter.Write("Begin search Country", "General", 2);
            try
            {
                // Reuses a display tab that is already open, and creates a new one only when none
                // exists.
                CountryDisplayViewModel viewModel = MainView.GetMDIView<CountryDisplayViewModel>();
                if (viewModel == null)
                {
                    viewModel = new CountryDisplayViewModel();
                }
                // The keyword goes into both the display tab's search object and its
                // KeyWordString, and the list is loaded before the tab is activated.
                viewModel._searchCountry.advancedSearchText = KeyWordString;
                viewModel.KeyWordString = KeyWordString;
                viewModel.GetCountriesList();

                MainView.ActivateItem(viewModel);
            }
            catch (Exception ex)
            {
                logWriter.Write("End search Country", "General", 2);

                // Returning false swallows the exception after logging; returning true rethrows it
                // to the caller.
                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                {
                    throw;
                }
            }
        }    
    }
}
