/*
 * Drives the form for adding or editing one membership record. The user fills text fields and
 * picks a counter brand, and saving copies those values into a membershipVO sent to the master
 * data service. The constructor resets the fields, checks the add permission, loads the brand list
 * and runs LoadData in add mode. The edit branch of LoadData reads isEdit, NewMembership and
 * BrandList, so those must be set before it runs. Save and SaveNew turn on validation and re-raise
 * property changes so the IDataErrorInfo indexer refreshes shared validity flags, then call
 * AddMembership or UpdateMembership, which report back through _success.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using Caliburn.Micro;
using BriviRen.Common.Utils;
using BriviRen.Framework;
using BriviRen.ServicesInterface;
using BriviRen.ServicesInterface.MDITab;
using BriviRen.Services.MasterDataServices;
using BriviRen.UserCtrls.DialogHelper;
using BriviRen.WSProxy.WcfMasterDataService;
using MivoLix.ViewModels;
using MivoLix.Views.Common;
using System.Windows;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using MivoLix.CustomException;
using System.ComponentModel.Composition;
using System.Windows.Input;
using System.Windows.Data;
using DevExpress.Xpf.Spreadsheet;

namespace MivoLix.Views
{
    /// <summary>
    /// Exported under its own type for MEF composition; the data service, security service and main
    /// view it uses come from MDITabViewBase.
    /// </summary>
    [Export(typeof(AddMembership_ViewModel))]
    public sealed class AddMembership_ViewModel : MDITabViewBase<ISSMMasterDataService>, IDataErrorInfo
    {
        #region Private Field
        /// <summary>
        /// Result of the add-permission check made in the constructor; it is read only there.
        /// </summary>
        private bool _CanAddMembership;
        private membershipVO _newMembership;
        private string _onStore;
        private bool _canSave;
        private string _brandName;
        /// <summary>
        /// Outcome of the last AddMembership or UpdateMembership call. Save and SaveNew read it
        /// right after that call to decide whether to close or reset the form.
        /// </summary>
        private bool _success;
        /// <summary>
        /// Brands offered for selection, filled once in the constructor from the master data
        /// service.
        /// </summary>
        private counterBrandVO[] _brandList;
        public counterBrandVO _selectedBrand;

        private string _pointRule;
        private string _pointRulePayment;
        private string _membershipName;
        private string _description;
        private string _membershipCode;

        private IList temp = new ArrayList();

        /// <summary>
        /// Backing field of isEdit; false means add mode, which is the state the constructor runs
        /// LoadData in.
        /// </summary>
        public bool _isEdit = false;
        public bool _membershipCode_IsEnabled = true;

        /// <summary>
        /// Gates the IDataErrorInfo indexer; while false, every column reports no error and no flag
        /// is touched.
        /// </summary>
        private bool validationEnabled = false;
        /// <summary>
        /// The four flags start true and nothing outside the indexer writes them. Save and SaveNew
        /// go ahead only when all four are true, and each flag keeps its last value until its
        /// column is queried again.
        /// </summary>
        private bool pointRule_flag = true;
        private bool pointRulePayment_flag = true;
        private bool membershipName_flag = true;
        private bool membershipCode_flag = true;

        /// <summary>
        /// Set to Visible by Clear and to Collapsed by the edit branch of LoadData.
        /// </summary>
        private Visibility _saveNew_Visibility;
        #endregion

        #region Declaration Properties

        /// <summary>
        /// Created in the add branch of LoadData and bound to SearchMember.
        /// </summary>
        public ICommand SearchCmd { set; get; }

        /// <summary>
        /// Search text handed to the membership list screen by SearchMember.
        /// </summary>
        public string KeyWordString { set; get; }

        public string OnStore
        {
            get { return _onStore; }
            set
            {
                _onStore = value;
                NotifyOfPropertyChange(() => OnStore);
                // Each field setter also re-raises CanSave and CanSaveNew so Caliburn.Micro
                // re-evaluates the guards of the Save and SaveNew actions.
                NotifyOfPropertyChange(() => CanSave);
                NotifyOfPropertyChange(() => CanSaveNew);
            }
        }

        public membershipVO NewMembership
        {
            get { return _newMembership; }
            set
            {
                _newMembership = value;
                NotifyOfPropertyChange(() => NewMembership);
                if (NewMembership != null)
                {
                    // Any change raised by the record itself also re-raises the guards, through
                    // CheckAddNewMembership.
                    NewMembership.PropertyChanged += new PropertyChangedEventHandler(CheckAddNewMembership);
                }
            }
        }

        private void CheckAddNewMembership(object sender, PropertyChangedEventArgs e)
        {
            NotifyOfPropertyChange(() => CanSave);
            NotifyOfPropertyChange(() => CanSaveNew);
        }

        /// <summary>
        /// Caliburn.Micro guard for the Save action. The getter returns true whatever the fields
        /// hold, so the real checks happen inside Save through the validation flags.
        /// </summary>
        public bool CanSave
        {
            get
            {
                return true;
            }
            set
            {
                _canSave = value;
                NotifyOfPropertyChange(() => CanSave);
                NotifyOfPropertyChange(() => CanSaveNew);
            }
        }

        /// <summary>
        /// Guard for SaveNew; it simply follows CanSave.
        /// </summary>
        public bool CanSaveNew
        {
            get
            {
                return CanSave;
            }
        }

        public string BrandName
        {
            get { return _brandName; }
            set
            {

                _brandName = value;
                NotifyOfPropertyChange(() => BrandName);
            }
        }

        public bool CanAdd
        {
            get
            {
                // Permission guards ask the security service on every read rather than caching, so
                // each re-query reflects the current rights.
                return base.securityService.Authorize(ListOperationName_New.A_Loyalty_Program);
            }
        }

        public bool CanEdit
        {
            get
            {
                return base.securityService.Authorize(ListOperationName_New.E_Loyalty_Program);
            }
        }

        public bool CanDelete
        {
            get
            {
                return base.securityService.Authorize(ListOperationName_New.D_Loyalty_Program);
            }
        }

        public bool CanViewList
        {
            get
            {
                return base.securityService.Authorize(ListOperationName_New.V_Loyalty_Program_L);
            }
        }
        #endregion

        #region Constructor
        public AddMembership_ViewModel()
        {
            LogUtil.WriteLog(@"BEGIN AddMembership_ViewModel", LogCategory.General, TraceEventType.Information);

            LogUtil.WriteLog(@"Clear Add Membership screen", LogCategory.General, TraceEventType.Verbose);
            //Init default parameters
            Clear();


            // With no security service available, the permission check is skipped and the form
            // opens.
            if (securityService != null)
            {
                #region Security
                LogUtil.WriteLog(@"Check Authorize", LogCategory.General, TraceEventType.Verbose);
                this._CanAddMembership = securityService.Authorize(ListOperationName_New.A_Loyalty_Program);

                if (!_CanAddMembership)
                {
                    // Without the add right, construction fails with a SecurityException carrying
                    // the operation and the current staff code.
                    throw new MivoLix.CustomException.SecurityException(ListOperationName_New.A_Loyalty_Program, securityService.CurrentUser.StaffCode, "");
                }
                #endregion
            }

            LogUtil.WriteLog(@"Get Counter Brands", LogCategory.General, TraceEventType.Verbose);
            // Brands come from a service instance resolved from the container, not from
            // base.dataService.
            BrandList = CALDAVIOUnityContainer.Current.GetInstance<ISSMMasterDataService>().GetCounterBrands();
            // A blank brand is selected first; in add mode LoadData then replaces it with the
            // first loaded brand.
            SelectedBrand = new counterBrandVO();

            // isEdit is still false here, so this call always takes the add branch.
            LoadData();

            LogUtil.WriteLog(@"END AddMembership_ViewModel", LogCategory.General, TraceEventType.Information);
        }
        #endregion

        /// <summary>
        /// 저장 시 등록화면이면 추가하고 수정화면이면 업데이트하도록 기능을 나눈다.
        /// </summary>
        public void Save()
        {
            LogUtil.WriteLog(@"BEGIN Save", LogCategory.General, TraceEventType.Information);
            LogUtil.WriteLog(@"Clone InventorieSiteSelected to temp list", LogCategory.General, TraceEventType.Information);
            List<string> Err = new List<string>();

            // Add mode. Only columns the indexer handles affect the flags: MembershipCode has no
            // case there, and membershipCode_flag is driven by the BrandName case.
            if (this.isEdit == false)
            {
                validationEnabled = true;

                // Setting validationEnabled first makes the indexer validate; re-raising PointRule and
                // MembershipName makes WPF re-query it, which refreshes pointRule_flag and
                // membershipName_flag before the check below reads them.
                NotifyOfPropertyChange(() => PointRule);
                NotifyOfPropertyChange(() => MembershipName);
                NotifyOfPropertyChange(() => MembershipCode);


                // If any flag is false, nothing is sent and the form stays open.
                if ((pointRule_flag) && (pointRulePayment_flag) && (membershipCode_flag) && (membershipName_flag))
                {
                    AddMembership();

                    // The screen closes only when AddMembership reported success; on failure it
                    // stays open with the entered values.
                    if (this._success)
                    {
                        LogUtil.WriteLog(@"Close Addmembership screen", LogCategory.General, TraceEventType.Verbose);
                        base.TryClose();
                    }
                    else
                    {
                        LogUtil.WriteLog(@"Addmembership Failed", LogCategory.General, TraceEventType.Verbose);
                    }
                }

            }
            else
            {

                // Edit mode runs the same validation refresh before calling UpdateMembership.
                validationEnabled = true;

                NotifyOfPropertyChange(() => PointRule);
                NotifyOfPropertyChange(() => PointRulePayment);
                NotifyOfPropertyChange(() => MembershipName);


                if ((pointRule_flag) && (pointRulePayment_flag) && (membershipCode_flag) && (membershipName_flag))
                {
                    UpdateMembership();

                    if (this._success)
                    {
                        // After a successful update, an open membership list screen is reloaded so
                        // it shows the changed record. If no such screen is open, only this screen
                        // closes.
                        DisplayMembership_ViewModel membershipList = base.MainView.GetMDIView<DisplayMembership_ViewModel>();
                        if (membershipList != null)
                        {
                            membershipList.GetMembershipList();
                        }
                        base.TryClose();
                    }
                }
            }
            LogUtil.WriteLog(@"END Save", LogCategory.General, TraceEventType.Information);
        }

        /// <summary>
        /// Saves like the add branch of Save, but keeps the screen open for another entry.
        /// </summary>
        public void SaveNew()
        {
            LogUtil.WriteLog(@"BEGIN SaveNew", LogCategory.General, TraceEventType.Information);
            List<string> Err = new List<string>();

            validationEnabled = true;

            NotifyOfPropertyChange(() => PointRule);
            NotifyOfPropertyChange(() => PointRulePayment);
            NotifyOfPropertyChange(() => MembershipName);
            NotifyOfPropertyChange(() => MembershipCode);


            if ((pointRule_flag) && (pointRulePayment_flag) && (membershipCode_flag) && (membershipName_flag))
            {
                AddMembership();

                // Reset only when the flags passed, so after a failed check the error markers stay
                // active.
                validationEnabled = false;

                if (this._success)
                {
                    // On success the form is emptied. LoadData then runs, and in add mode it
                    // reselects the first brand and assigns another new membershipVO, replacing
                    // the one set here.
                    NewMembership = new membershipVO();

                    // Emptying the fields while validationEnabled is false keeps the cleared form
                    // free of error markers.
                    MembershipName = "";
                    PointRule = "";
                    PointRulePayment = "";
                    MembershipCode = "";
                    Description = "";

                    LoadData();
                }
            }


            LogUtil.WriteLog(@"END SaveNew", LogCategory.General, TraceEventType.Information);
        }

        /// <summary>
        /// MasterData Service에 멤버십 정보를 DB에 저장한다.
        /// </summary>
        public void AddMembership()
        {
            LogUtil.WriteLog(@"BEGIN AddMembership", LogCategory.General, TraceEventType.Information);
            try
            {
                // In generated service proxies, the Specified flag marks the value-type field as
                // set so that it is serialized.
                NewMembership.pointRuleAmountSpecified = true;
                // int.Parse throws on text that is empty, non-numeric or beyond Int32 range. The
                // catch below turns that into a failure, with _success false and no information
                // dialog.
                NewMembership.pointRuleAmount = int.Parse(PointRule);
                NewMembership.membershipName = MembershipName;
                NewMembership.description = Description;
                NewMembership.membershipCode = MembershipCode;

                NewMembership.brandCode = this.SelectedBrand.counterBrandCode;
                NewMembership.updateDateSpecified = true;
                // DateTime.Today gives the local date with a midnight time part.
                NewMembership.updateDate = DateTime.Today;


                LogUtil.WriteLog(@"AddMembership", LogCategory.General, TraceEventType.Verbose);
                // A null result from the service counts as failure.
                if (base.dataService.AddMembership(NewMembership) == null)
                {
                    LogUtil.WriteLog(@"AddMembership Failed", LogCategory.General, TraceEventType.Verbose);
                    base.CurrentTaskStatus = LanguageResource.Failed;
                    _success = false;
                }
                else
                {
                    LogUtil.WriteLog(@"AddMembership Success", LogCategory.General, TraceEventType.Verbose);
                    base.CurrentTaskStatus = LanguageResource.DataSavedSuccess;
                    _success = true;
                }
                // The message box shows whichever status, success or failure, was set just above.
                DialogHelper.ShowInformationMessage(CurrentTaskStatus);
                
            }
            catch(Exception exp)
            {
                    // Exceptions from parsing or from the service leave _success false and go to
                    // the General exception policy instead of the dialog.
                    _success = false;
                    ExceptionPolicy.HandleException(exp, "General");

            }
            LogUtil.WriteLog(@"END AddMembership", LogCategory.General, TraceEventType.Information);
        }

        public void SearchMember()
        {
            LogUtil.WriteLog(@"BEGIN SearchMember", LogCategory.General, TraceEventType.Information);
            try
            {
                // Reuses an open list screen if there is one, pushing the keyword into its search
                // object and reloading its pages and rows. Otherwise a new one is built from the
                // keyword. Either way, the list is then activated in the main view.
                DisplayMembership_ViewModel storeSelectionScreen = base.MainView.GetMDIView<DisplayMembership_ViewModel>();
                
                if(storeSelectionScreen == null)
                {
                    storeSelectionScreen = new DisplayMembership_ViewModel(this.KeyWordString);
                }
                else
                {
                   
                    storeSelectionScreen._searchMember.advancedSearchText = this.KeyWordString;
                    storeSelectionScreen.KeyWordString = this.KeyWordString;
                    storeSelectionScreen.GetPages();
                    storeSelectionScreen.GetMembershipList();
                }
                base.MainView.ActivateItem(storeSelectionScreen);
            }
            catch (Exception exp)
            {
                ExceptionPolicy.HandleException(exp, "General");
            }
            LogUtil.WriteLog(@"END SearchMember", LogCategory.General, TraceEventType.Information);
        }

        public void Close()
        {
            LogUtil.WriteLog(@"BEGIN Close", LogCategory.General, TraceEventType.Information);
            // Close asks the screen to close without saving or validating anything.
            base.TryClose();
            LogUtil.WriteLog(@"END Close", LogCategory.General, TraceEventType.Information);
        }

        public void OpenStoreSelectionDlg()
        {
        }

        public counterBrandVO[] BrandList
        {
            get { return _brandList; }
            set
            {
                _brandList = value;
                NotifyOfPropertyChange(() => BrandList);
            }
        }

        public counterBrandVO SelectedBrand
        {
            get { return _selectedBrand; }
            set
            {
                // Writes the backing field, then copies the brand's name straight into _brandName
                // and raises BrandName. Selecting null leaves the previous name in place.
                _selectedBrand = value;
                NotifyOfPropertyChange(() => SelectedBrand);
                if (SelectedBrand != null)
                {
                    _brandName = _selectedBrand.counterBrandName;
                    NotifyOfPropertyChange(() => BrandName);
                }
            }
        }

        #region IDataErrorInfo Members

        public string Error
        {
            // There is never an object-level error; only per-column errors are reported.
            get { return null; }
        }

        /// <summary>
        /// Besides returning the error text, each handled column rewrites its flag, which Save and
        /// SaveNew read. Columns without a case return null and leave every flag alone.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                string result = null;


                // Until Save or SaveNew sets validationEnabled, every column reports no error, so a fresh form
                // shows no red fields. Clear resets it, and SaveNew resets it after an attempt.
                if (validationEnabled == true)
                {


                    switch (columnName)
                    {
                        case "BrandName":
                            if (string.IsNullOrEmpty(BrandName))
                            {
                                result = ValidateUtils.ValidateNotEmpty("BrandName", BrandName);
                                // An empty brand name is recorded in membershipCode_flag.
                                membershipCode_flag = false;
                            }
                            else
                            {
                                membershipCode_flag = true;
                            }
                            break;

                        case "PointRule":
                            if (!string.IsNullOrEmpty(this.PointRule))
                            {
                                int number;
                                // Examples: "15" parses and is positive, so there is no error. "0"
                                // and "-3" parse but fail the greater-than-zero test. "abc" and
                                // "3000000000" fail TryParse. All four failing cases give the
                                // NotNegative text and clear pointRule_flag.
                                bool isNumber = Int32.TryParse(this.PointRule.ToString(), out number);
                                if (isNumber)
                                {
                                    if ((Int32.Parse(PointRule) <= 0) || (string.IsNullOrEmpty(PointRule)))
                                    {
                                        result = LanguageResource.NotNegative;
                                        pointRule_flag = false;
                                    }
                                    else
                                    {
                                        pointRule_flag = true;
                                    }
                                }
                                else
                                {
                                    result = LanguageResource.NotNegative;
                                    pointRule_flag = false;
                                }
                            }
                            else
                            {
                                // Null or empty text gets the generic not-empty message instead.
                                result = ValidateUtils.ValidateNotEmpty("PointRule", PointRule);
                                pointRule_flag = false;
                            }
                            break;

                        case "MembershipName":
                            if (string.IsNullOrEmpty(this.MembershipName))
                            {
                                result = ValidateUtils.ValidateNotEmpty("MembershipName", MembershipName);
                                membershipName_flag = false;
                            }
                            else
                            {
                                membershipName_flag = true;
                            }
                            break;
                    }


                }

                // Null means the column has no error.
                return result;
            }
        }

        #endregion

        /// <summary>
        /// Kept as text so any input can be bound; AddMembership and UpdateMembership parse it to
        /// int.
        /// </summary>
        public string PointRule
        {
            get { return _pointRule; }
            set
            {
                _pointRule = value;
                NotifyOfPropertyChange(() => PointRule);
                NotifyOfPropertyChange(() => CanSave);
                NotifyOfPropertyChange(() => CanSaveNew);
            }
        }

        public string PointRulePayment
        {
            get { return _pointRulePayment; }
            set
            {
                _pointRulePayment = value;
                NotifyOfPropertyChange(() => PointRulePayment);
                NotifyOfPropertyChange(() => CanSave);
                NotifyOfPropertyChange(() => CanSaveNew);
            }
        }

        public string MembershipName
        {
            get { return _membershipName; }
            set
            {
                _membershipName = value;
                NotifyOfPropertyChange(() => MembershipName);
                NotifyOfPropertyChange(() => CanSave);
                NotifyOfPropertyChange(() => CanSaveNew);
            }
        }

        public string Description
        {
            get { return _description; }
            set
            {
                _description = value;
                NotifyOfPropertyChange(() => Description);
                NotifyOfPropertyChange(() => CanSave);
                NotifyOfPropertyChange(() => CanSaveNew);
            }
        }

        public string MembershipCode
        {
            get { return _membershipCode; }
            set
            {
                _membershipCode = value;
                NotifyOfPropertyChange(() => MembershipCode);
                NotifyOfPropertyChange(() => CanSave);
                NotifyOfPropertyChange(() => CanSaveNew);
            }
        }

        /// <summary>
        /// Raises no change notification; set it before calling LoadData, whose branch it selects.
        /// </summary>
        public bool isEdit
        {
            get { return _isEdit; }
            set
            {
                _isEdit = value;
            }
        }

        /// <summary>
        /// Raises no change notification itself, so LoadData and Clear raise it after assigning.
        /// </summary>
        public bool MembershipCode_IsEnabled
        {
            get { return _membershipCode_IsEnabled; }
            set
            {
                _membershipCode_IsEnabled = value;
            }
        }


        public Visibility SaveNew_Visibility
        {
            get { return _saveNew_Visibility; }
            set
            {
                _saveNew_Visibility = value;
                NotifyOfPropertyChange(() => SaveNew_Visibility);
            }
        }

        /// <summary>
        /// Sets the screen title from the Language XML resource, then prepares the fields for the
        /// current mode.
        /// </summary>
        public void LoadData()
        {
            LogUtil.WriteLog(@"BEGIN LoadData", LogCategory.General, TraceEventType.Information);
            if (this.isEdit == false)
            {
                XmlDataProvider dp = (System.Windows.Data.XmlDataProvider)System.Windows.Application.Current.Resources["Language"];
                ((Screen)this).DisplayName = LanguageDOM.GetLanguageInstance(dp).GetLanguageByTagName("AddLoyaltyProgramTitle");
                // BrandList[0] is read, so a non-null list needs at least one brand.
                if (BrandList != null)
                {
                    SelectedBrand = BrandList[0];
                    BrandName = SelectedBrand.counterBrandName;
                }
                NewMembership = new membershipVO();
                SearchCmd = new DelegateCommand(SearchMember);
                LogUtil.WriteLog(@"END LoadData", LogCategory.General, TraceEventType.Information);
            }
            else
            {
                XmlDataProvider dp = (XmlDataProvider)Application.Current.Resources["Language"];
                ((Screen)this).DisplayName = LanguageDOM.GetLanguageInstance(dp).GetLanguageByTagName("EditLoyaltyProgramTitle");
                this.MembershipCode_IsEnabled = false;
                NotifyOfPropertyChange(() => MembershipCode_IsEnabled);
                this.SaveNew_Visibility = Visibility.Collapsed;
                NotifyOfPropertyChange(() => SaveNew_Visibility);


                // Edit mode copies the record's values into the bound fields, turning
                // pointRuleAmount back into text for PointRule.
                PointRule = NewMembership.pointRuleAmount.ToString();
                MembershipName = NewMembership.membershipName;
                Description = NewMembership.description;
                MembershipCode = NewMembership.membershipCode;


                NewMembership.description = NewMembership.description;

                // Scans every brand without stopping, so if codes repeat, the last match wins.
                // With no match, the earlier selection stays.
                foreach (var item in BrandList)
                {
                    if (item.counterBrandCode == NewMembership.brandCode)
                    {
                        SelectedBrand = item;
                    }
                }
                // Writes the selected brand's code back, so a record whose code matched no brand
                // takes the code of whichever brand was selected before.
                NewMembership.brandCode = this.SelectedBrand.counterBrandCode;
            }
       
        }

        /// <summary>
        /// Unlike AddMembership, the service result is not examined: any call that returns without
        /// throwing counts as success, and the update date is not set here.
        /// </summary>
        public void UpdateMembership()
        {
            LogUtil.WriteLog(@"BEGIN UpdateMembership", LogCategory.General, TraceEventType.Information);
            try
            {
                NotifyOfPropertyChange(() => PointRule);
                NotifyOfPropertyChange(() => PointRulePayment);
                NewMembership.pointRuleAmountSpecified = true;
                NewMembership.pointRuleAmount = int.Parse(PointRule);
                NewMembership.membershipName = MembershipName;
                NewMembership.description = Description;
                NewMembership.membershipCode = MembershipCode;
                NewMembership.brandCode = this.SelectedBrand.counterBrandCode;
                NewMembership.storeCodes = "";


                LogUtil.WriteLog(@"UpdateMembership", LogCategory.General, TraceEventType.Verbose);
                base.dataService.UpdateMembership(NewMembership);
                base.CurrentTaskStatus = LanguageResource.DataSavedSuccess;

                DialogHelper.ShowInformationMessage(CurrentTaskStatus);

                _success = true;

                LogUtil.WriteLog(@"END UpdateMembership", LogCategory.General, TraceEventType.Information);
            }
            catch(Exception exp)
            {
                ExceptionPolicy.HandleException(exp, "General");
                // On failure, the END log line is skipped and no success dialog appears.
                _success = false;
            }
        }

        /// <summary>
        /// Called from the constructor before the permission check. Returns the fields to add-mode
        /// defaults and turns validation off so the blank form shows no errors.
        /// </summary>
        public void Clear()
        {
            LogUtil.WriteLog(@"BEGIN Clear", LogCategory.General, TraceEventType.Information);
            this.MembershipCode = string.Empty;
            this.MembershipName = string.Empty;
            this.Description = string.Empty;
            this.PointRule = string.Empty;
            this.PointRulePayment = string.Empty;
            this.MembershipCode_IsEnabled = true;
            NotifyOfPropertyChange(() => MembershipCode_IsEnabled);
            this.SaveNew_Visibility = Visibility.Visible;
            NotifyOfPropertyChange(() => SaveNew_Visibility);
            validationEnabled = false;
            LogUtil.WriteLog(@"END Clear", LogCategory.General, TraceEventType.Information);
        }//end clear
    }
}
