/*
 * View model for a tab that creates a user role from a chosen channel and a set of selected
 * operations. The constructor checks authorization and loads the channel list. Assigning that list
 * selects the terminal's configured channel, and a non-null channel triggers GetFeatureList, which
 * fills FeaturesList and a grouped collection view for the grid. Any change to the role or to a
 * selected item raises CanSave and CanSaveNew again. Save and SaveNew both call AddNewRole, which
 * records its outcome in the shared success field that each of them reads right afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using BriviRen.Framework;
using MivoLix.ViewModels;
using Caliburn.Micro;
using System.Windows.Data;
using BriviRen.Services.UserServices;
using BriviRen.Services.MasterDataServices;
using BriviRen.ServicesInterface.MDITab;
using System.Windows.Controls;
using DevExpress.Xpf.Grid;
using MivoLix.Views.Common;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using System.ServiceModel;
using BriviRen.UserCtrls.DialogHelper;
using BriviRen.WSProxy.WcfUserService;
using MivoLix.CustomException;
using System.ComponentModel;
using System.Windows;
using BriviRen.WSProxy.WcfMasterDataService;
using BusinessException = BriviRen.WSProxy.WcfUserService.BusinessException;

namespace MivoLix.Views.MasterData.User
{
    /// <summary>
    /// Tab view model whose data service is an IUserService; the base class supplies
    /// securityService, dataService, logWriter, MainView, UIDispatcher and CurrentTaskStatus used
    /// below.
    /// </summary>
    public sealed class AddUserRole_ViewModel : MDITabViewBase<IUserService>
    {
        /// <summary>
        /// Set by AddUserRoleViewModelLoaded; stays null if the loaded sender is not an
        /// AddUserRole_View.
        /// </summary>
        AddUserRole_View Viewer;

        /// <summary>
        /// Holds the result of the add-role authorization check made in the constructor.
        /// </summary>
        private bool _CanAddUser;

        private roleVO _newRole;

        private SelectableObject<operationVO> _selectedFeature;

        private SelectableObjectList<operationVO> _featuresList;
        private BindableCollection<typeVO> _channelList;
        private typeVO _selectedChannel;
        private readonly IEventAggregator _events;
        /// <summary>
        /// Written by AddNewRole and read by Save and SaveNew immediately after calling it, so
        /// those calls must stay in that order.
        /// </summary>
        private bool success;
        #region Properties
        // ITEMSOURCE
        public BindableCollection<typeVO> ChannelList
        {
            get { return _channelList; }
            set
            {
                _channelList = value;

                // Picks the channel whose code equals the terminal's configured channel. Going
                // through the SelectedChannel setter starts the feature load; with no match the
                // selection is null and nothing loads.
                SelectedChannel = _channelList.FirstOrDefault(x => x.code.Equals(Config.GetInstance.Terminal.Channel));
                NotifyOfPropertyChange(() => ChannelList);
            }
        }
        public typeVO SelectedChannel
        {
            get { return _selectedChannel; }
            set
            {
                _selectedChannel = value;
                // A null selection skips the reload, so the previously loaded FeaturesList stays
                // as it was.
                if (_selectedChannel != null)
                    GetFeatureList();
                NotifyOfPropertyChange(() => SelectedChannel);
            }
        }

        public roleVO NewRole
        {
            get { return _newRole; }
            set
            {
                _newRole = value;
                NotifyOfPropertyChange(() => NewRole);
                // Subscribing to the role's own PropertyChanged lets edits to roleName re-evaluate
                // CanSave and CanSaveNew.
                if (NewRole != null)
                    NewRole.PropertyChanged += CheckAddRole;
            }
        }

        public bool CanViewList { get; set; }
        private void CheckAddRole(object sender, PropertyChangedEventArgs e)
        {
            NotifyOfPropertyChange(() => CanSave);
            NotifyOfPropertyChange(() => CanSaveNew);
        }

        public ICommand SearchCmd { get; set; }
        public string KeyWordString { get; set; }

        public SelectableObject<operationVO> SelectedFeature
        {
            get { return _selectedFeature; }
            set
            {
                _selectedFeature = value;
                NotifyOfPropertyChange(() => SelectedFeature);
                if (SelectedFeature != null)
                {
                    // Each item passed in here gets the handler, so later changes to that item
                    // re-evaluate the save buttons.
                    SelectedFeature.PropertyChanged += CheckRoleClick;
                }
            }
        }

        private void CheckRoleClick(object sender, PropertyChangedEventArgs e)
        {
            NotifyOfPropertyChange(() => CanSave);
            NotifyOfPropertyChange(() => CanSaveNew);
        }

        public SelectableObjectList<operationVO> FeaturesList
        {
            get
            {
                return this._featuresList;
            }
            set
            {
                this._featuresList = value;
                // Every new list gets a fresh view, and the ListFeaturesCollectionView setter
                // applies the grouping to it.
                ListFeaturesCollectionView = new ListCollectionView(_featuresList);
                NotifyOfPropertyChange(() => FeaturesList);
            }
        }

        // PropertyData
        public bool CanSave
        {
            get
            {
                // True while no feature list is loaded. Otherwise the name must be non-empty and
                // contain only ASCII letters, digits and underscores, and at least one operation
                // must be selected. For example, "sales_01" with two items selected gives true,
                // while "sales 01" gives false because of the space.
                return (FeaturesList == null) || ((!string.IsNullOrEmpty(NewRole.roleName) && System.Text.RegularExpressions.Regex.IsMatch(NewRole.roleName, "^[a-zA-Z0-9_]*$")) && FeaturesList.TotalSelectedItems > 0);
            }
        }

        public bool CanSaveNew
        {
            get
            {
                // Shares the Save rule so both buttons enable and disable together.
                return this.CanSave;
            }
        }
        private ListCollectionView _listFeaturesCollectionView;
        public ListCollectionView ListFeaturesCollectionView
        {
            get
            {
                return _listFeaturesCollectionView;
            }
            set
            {
                _listFeaturesCollectionView = value;
                _listFeaturesCollectionView.GroupDescriptions.Clear();
                // Groups rows by the module name of the wrapped operation, using the property path
                // through SelectableObject.Item.
                _listFeaturesCollectionView.GroupDescriptions.Add(new PropertyGroupDescription("Item.moduleName"));
                NotifyOfPropertyChange(() => ListFeaturesCollectionView);
            }
        }
        #endregion

        // Constructor
        public AddUserRole_ViewModel()
        {
            // Without a security service no check runs, so nothing is thrown and CanViewList keeps
            // its default of false.
            if (base.securityService != null)
            {
                _CanAddUser = (base.securityService.Authorize(ListOperationName_New.A_Role));
                CanViewList = (base.securityService.Authorize(ListOperationName_New.V_Role_L));

                if (!_CanAddUser)
                {
                    // Denied add permission aborts construction with a SecurityException naming
                    // the operation and the current user's staff code.
                    throw new SecurityException(ListOperationName_New.A_Role, base.securityService.CurrentUser.StaffCode, "");
                }
            }
            var language = Application.Current.Resources["Language"] as XmlDataProvider;
            // Tab title comes from the "Language" XML resource, looked up by tag.
            DisplayName = LanguageDOM.GetLanguageInstance(language).GetLanguageByTagName("AddUserRole_Title");

            // NewRole must exist before LoadChannelList, because the feature load reads
            // NewRole.roleItemList and CanSave reads NewRole.roleName.
            NewRole = new roleVO();
            SearchCmd = new DelegateCommand(this.SearchRoleByCode);

            LoadChannelList();
            // _events is only used by SaveNew.
            var events = IoC.Get<IEventAggregator>();
            _events = events;
        }
        #region Methods

        private void LoadChannelList()
        {
            // Fetches the types of class "CHANNEL"; a null result leaves ChannelList unset, so no
            // features are loaded.
            var channelList = CALDAVIOUnityContainer.Current.GetInstance<ISSMMasterDataService>().GetTypeByClass("CHANNEL");
            if (channelList != null)
            {
                ChannelList = new BindableCollection<typeVO>(channelList);
            }
        }
        /// <summary>
        /// Called with the view once it has loaded, to attach input filters to the role name box.
        /// </summary>
        public void AddUserRoleViewModelLoaded(object sender)
        {
            Viewer = sender as AddUserRole_View;
            if (Viewer != null)
            {
                Viewer.TxtNameUserRole.PreviewTextInput += NumberValidationTextBox;
                Viewer.TxtNameUserRole.PreviewKeyDown   += OnKeyDown;
            }
        }
        private void NumberValidationTextBox(object sender, TextCompositionEventArgs e)
        {
            // Blocks typed text that ends in one or more characters outside ASCII letters and
            // digits. For example, "-" or "_" is rejected, while "a" or "7" gets through.
            System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex("[^a-zA-Z0-9]+$");
            e.Handled = regex.IsMatch(e.Text);
        }
        public void OnKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // Space is stopped at key level, so names typed in the box cannot contain spaces;
            // every other key is left to pass.
            if (e.Key == System.Windows.Input.Key.Space)
            {
                e.Handled = true;
                return;
            }
            e.Handled = false;
        }

        public void GetFeatureList()
        {
            logWriter.Write("Begin GetFeatureList", "General", 2);
            CALDAVIODispatcher caldavioDispatcher = new CALDAVIODispatcher(true);
            caldavioDispatcher.AddJob(() =>
            {
                try
                {
                    // With no channel selected, an empty channel code is sent to the service.
                    string channel = String.Empty;
                    if(SelectedChannel != null)
                    {
                        channel = SelectedChannel.code;
                    }    
                    operationVO[] operations = dataService.GetAllOperations( channel);
                    // Operations are sorted by module and then by operation name. Assigning
                    // FeaturesList rebuilds the grouped view.
                    FeaturesList = new SelectableObjectList<operationVO>(operations.OrderBy(x => x.moduleName).ThenBy(x => x.operationName));
                    // Re-ticks the operations already on NewRole, matching on operationId and
                    // stopping at the first match for each role item. It is skipped when every
                    // item is already selected or the role has no items.
                    if (!FeaturesList.AllSelected && NewRole.roleItemList != null)
                    {
                        foreach (var r in NewRole.roleItemList)
                        {
                            foreach (SelectableObject<operationVO> so in FeaturesList)
                            {
                                if (so.Item.operationId == r.operationId)
                                {
                                    so.Selected = true;
                                    // Selection change notifications are raised on the UI
                                    // dispatcher because this code runs inside a dispatcher job.
                                    so.NotifySelectedChanged(UIDispatcher);
                                    break;
                                }
                            }
                        }
                    }
                    NotifyOfPropertyChange(() => FeaturesList);
                }
                catch (EndpointNotFoundException)
                {
                    // An unreachable service endpoint shows a server-disconnect warning instead of
                    // propagating.
                    string exceptionMessage = LanguageResource.ServerDisconnect;
                    string exceptionMessageTitle = LanguageResource.Warning;
                    DialogHelper.ShowWarningMessage(exceptionMessage);
                }
                catch (Exception ex)
                {
                    logWriter.Write("End GetFeatureList", "General", 2);
                    // Other exceptions go through the "UI Policy" exception policy and are
                    // rethrown only when that policy asks for it.
                    if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                    {
                        throw;
                    }
                }
            });
        }

        /// <summary>
        /// Public so the view can ask for the save buttons to be re-evaluated.
        /// </summary>
        public void ValidateCanSave()
        {
            NotifyOfPropertyChange(() => CanSave);
            NotifyOfPropertyChange(() => CanSaveNew);
        }

        /// <summary>
        /// Walks the collection view, which wraps the same items as FeaturesList, and selects each
        /// one; it does nothing before a list is loaded.
        /// </summary>
        public void CheckBox_AllFeature_Checked()
        {
            if (ListFeaturesCollectionView == null)
                return;
            foreach (var f in ListFeaturesCollectionView)
            {
                SelectableObject<operationVO> so = f as SelectableObject<operationVO>;
                if (so != null)
                {
                    so.Selected = true;
                    so.NotifySelectedChanged(UIDispatcher);
                }
            }
            ValidateCanSave();
        }

        /// <summary>
        /// Mirror of the select-all handler: clears every item, then re-evaluates the save buttons.
        /// </summary>
        public void CheckBox_AllFeature_UnChecked()
        {
            if (ListFeaturesCollectionView == null)
                return;
            foreach (var f in ListFeaturesCollectionView)
            {
                SelectableObject<operationVO> so = f as SelectableObject<operationVO>;
                if (so != null)
                {
                    so.Selected = false;
                    so.NotifySelectedChanged(UIDispatcher);
                }
            }
            ValidateCanSave();
        }

        /// <summary>
        /// Toggles one item. Storing it in SelectedFeature attaches the PropertyChanged handler so
        /// later changes to that item also refresh the buttons.
        /// </summary>
        public void CheckUncheckItem(SelectableObject<operationVO> operation)
        {
            operation.Selected = !operation.Selected;
            operation.NotifySelectedChanged(this.UIDispatcher);
            this.SelectedFeature = operation;
            NotifyOfPropertyChange(() => CanSave);
            NotifyOfPropertyChange(() => CanSaveNew);
        }

        public void AddNewRole()
        {
            logWriter.Write("Begin add new Role", "General", 2);
            try
            {
                // With no list loaded it returns without a message and without touching success.
                if (this.FeaturesList == null)
                {
                    return;
                }
                // Nothing selected shows an error and marks the save as failed.
                if (this.FeaturesList.TotalSelectedItems <= 0)
                {
                    DialogHelper.ShowErrorMessage(LanguageResource.GetLanguage("ChooseOneUserRole"));
                    success = false;
                    return;
                }
                List<roleItemVO> ls = new List<roleItemVO>();
                foreach (SelectableObject<operationVO> opter in FeaturesList)
                {
                    if (opter.Selected)
                    {
                        // One role item per selected operation; the Specified flags mark
                        // operationId and roleId as present for serialization.
                        roleItemVO ri = new roleItemVO()
                        {
                            operationIdSpecified = true,
                            roleIdSpecified = true,
                            operationId = opter.Item.operationId
                        };
                        ls.Add(ri);
                    }
                }
                // Replaces any items the role held before with the current selection.
                this.NewRole.roleItemList = ls.ToArray();
                if(SelectedChannel != null)
                {
                    this.NewRole.channel = SelectedChannel.code;
                }
                int result = this.dataService.addRole(NewRole);

                // A result of 0 means the service added nothing; any other value counts as saved
                // and sets success.
                if (result == 0)
                {
                    this.CurrentTaskStatus = LanguageResource.Failed;
                }
                else
                {
                    this.CurrentTaskStatus = LanguageResource.DataSavedSuccess;
                    success=true;
                }
                DialogHelper.ShowInformationMessage(this.CurrentTaskStatus);
            }
            catch (EndpointNotFoundException)
            {
                success = false;
                string exceptionMessage = LanguageResource.ServerDisconnect;
                string exceptionMessageTitle = LanguageResource.Warning;
                DialogHelper.ShowWarningMessage(exceptionMessage);
            }
            catch (Exception ex)
            {
                this.CurrentTaskStatus = LanguageResource.Failed;

                // Service faults carry an error code that is translated to a message key. For
                // "MSG_INP_002" the message is formatted with the role name, and any other key is
                // shown as it is.
                FaultException<BusinessException> wsEx = ex as FaultException<BusinessException>;
                if (wsEx != null)
                {
                    if (WSErrorCode.TranslateErrorCode(wsEx.Detail.errorCode).Equals("MSG_INP_002")){
                        DialogHelper.ShowErrorMessage(string.Format(LanguageResource.GetLanguage(WSErrorCode.TranslateErrorCode(wsEx.Detail.errorCode)),NewRole.roleName));                        
                    }else{
                        DialogHelper.ShowErrorMessage(LanguageResource.GetLanguage(WSErrorCode.TranslateErrorCode(wsEx.Detail.errorCode)));
                    }
                }
                else
                {
                    // Non-fault exceptions show the failed status, then go through the "UI Policy"
                    // exception policy, which may rethrow them.
                    DialogHelper.ShowInformationMessage(this.CurrentTaskStatus);
                    logWriter.Write("End add new Role", "General", 2);
                    if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                    {
                        throw;
                    }
                }
                // success is reset on every exception path.
                success= false;
            }
        }

        /// <summary>
        /// Reuses an open role list tab when there is one, setting its search text and reloading
        /// it. Otherwise it creates a new tab seeded with the keyword, and in both cases it
        /// activates that tab.
        /// </summary>
        public void SearchRoleByCode()
        {
            logWriter.Write("Begin search Role", "General", 2);
            try
            {
                DisplayUserRole_ViewModel roleModel = this.MainView.GetMDIView<DisplayUserRole_ViewModel>();

                if (KeyWordString != null)
                {
                    // Surrounding whitespace is removed before the keyword is used as search text.
                    KeyWordString = KeyWordString.Trim();
                }
                if (roleModel == null)
                {
                    roleModel = new DisplayUserRole_ViewModel(KeyWordString);
                }
                else
                {
                    roleModel._searchRole.advancedSearchText = KeyWordString;
                    roleModel.GetRolesList();
                }

                this.MainView.ActivateItem(roleModel);
            }
            catch (EndpointNotFoundException)
            {
                string exceptionMessage = LanguageResource.ServerDisconnect;
                string exceptionMessageTitle = LanguageResource.Warning;
                DialogHelper.ShowWarningMessage(exceptionMessage);
            }
            catch (Exception ex)
            {
                logWriter.Write("End search Role", "General", 2);
                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// After a successful add it reloads any open role list, activates it and closes this tab;
        /// on failure the tab stays open for correction.
        /// </summary>
        public void Save()
        {
            this.AddNewRole();
            if(success){
                DisplayUserRole_ViewModel roleModel = this.MainView.GetMDIView<DisplayUserRole_ViewModel>();
                if (roleModel != null)
                {
                    roleModel.GetRolesList();
                }
                this.MainView.ActivateItem(roleModel);                
                base.TryClose();
            }
        }
        /// <summary>
        /// A successful add swaps in a fresh roleVO, which clears the form and re-subscribes
        /// CheckAddRole. The event is published whether or not the add succeeded.
        /// </summary>
        public void SaveNew()
        {
            this.AddNewRole();
            if (success)
            {
                NewRole = new roleVO();
            }
            _events.Publish(this);
        }

        public void Close()
        {
            base.TryClose();
        }

        /// <summary>
        /// Uses strict comparisons on the Key enum, so the handler marks as handled only keys lying
        /// strictly between NumPad0 and NumPad9, D0 and D9, or A and Z. For example, Key.B is
        /// marked handled but Key.A is not.
        /// </summary>
        public void TxtNewUserRoleKeyDown(object obj)
        {
            KeyEventArgs args = obj as KeyEventArgs;
            if (args != null)
            {
                if ((args.Key > Key.NumPad0 && args.Key < Key.NumPad9) || ((args.Key > Key.D0 && args.Key < Key.D9)  || (args.Key > Key.A && args.Key < Key.Z)))
                {
                    args.Handled = true;
                }
            }
        }
        #endregion
    }
}
