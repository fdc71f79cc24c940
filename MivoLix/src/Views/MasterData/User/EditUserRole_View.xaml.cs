/*
 * A view model for editing an existing user role in an MDI tab, together with its WPF view. The
 * constructor checks edit permission, throwing if it is denied while a security service exists,
 * then loads the channel types and wires the search command. Choosing a channel queues a fetch of
 * that channel's operations, ticking those already in the role's item list, and shows them grouped
 * by module. Ticking features or changing the role re-evaluates CanSave. Save turns the ticked
 * operations into role items, sends the update, and on success refreshes an open
 * DisplayUserRole_ViewModel and closes the tab.
 */
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Linq;
using DevExpress.Xpf.Grid;
using MivoLix.Views.Common;
using MivoLix.ViewModels;
using BriviRen.DBEntity;
using BriviRen.Framework;
using BriviRen.Services.UserServices;
using BriviRen.ServicesInterface.MDITab;
using BriviRen.UserCtrls.DialogHelper;
using BriviRen.WSProxy.WcfMasterDataService;
using BriviRen.WSProxy.WcfUserService;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using BriviRen.Services.MasterDataServices;
using Caliburn.Micro;
using BriviRen.Services;
using System.ComponentModel;
using System;
using System.Data;
using System.Collections.Generic;

namespace MivoLix.Views.MasterData.User {
	public sealed class EditUserRole_ViewModel : MDITabViewBase<IUserService> {
		#region Property Used

		private EditUserRole_View Viewer;
		private roleVO _selectedRole;
		private bool _CanEditUser = false;
		private CALDAVIODispatcher Dispatcher;
		private SelectableObjectList<operationVO> _featuresList;
		private BindableCollection<typeVO> _channelList;
		private typeVO _selectedChannel;
		private ListCollectionView _listFeaturesCollectionView;
		/// <summary>
		/// Set by UpdateUserRole and read by Save straight afterwards to decide whether to refresh
		/// the role list and close.
		/// </summary>
		private bool success = false;
		public BindableCollection<typeVO> ChannelList {
			get { return _channelList; }
			set {
				_channelList = value;
				this.NotifyOfPropertyChange(() => this.ChannelList);
			}
		}
		public typeVO SelectedChannel {
			get { return _selectedChannel; }
			set {
				_selectedChannel = value;
				// A null channel skips the fetch but still re-evaluates CanSave; the fetch runs as
				// a queued job, so FeaturesList may not have changed yet when CanSave is notified
				// here.
				if(_selectedChannel != null) {
					this.GetFeatureList();
				}
				
				this.NotifyOfPropertyChange(() => this.CanSave);
				this.NotifyOfPropertyChange(() => this.SelectedChannel);
			}
		}

		public bool CanAdd { get; set; }
		public bool CanViewList { get; set; }


		public String KeyWordString { get; set; }
		public roleVO SelectedRole {
			get { return _selectedRole; }
			set {
				_selectedRole = value;
				this.NotifyOfPropertyChange(() => this.SelectedRole);
				// Every assignment attaches CheckRole, so any property change on the role, such as
				// editing roleName, makes the Save button re-check CanSave.
				if(SelectedRole != null)
					SelectedRole.PropertyChanged += new PropertyChangedEventHandler(CheckRole);
			}
		}
        
		public System.Windows.Input.ICommand SearchCmd { get; set; }

		public SelectableObject<operationVO> SelectedFeature { get; set; } 
		
		public SelectableObjectList<operationVO> FeaturesList {
			get { return _featuresList; }
			set {
				_featuresList = value;
				// Each new list gets a new view, and that view's setter adds the module grouping
				// again.
				ListFeaturesCollectionView = new ListCollectionView(_featuresList);
				this.NotifyOfPropertyChange(() => this.FeaturesList);
				FeaturesList.CollectionChanged  += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(CheckFeatureList);
			}
		}

		/// <summary>
		/// Re-evaluates CanSave only while the list holds at least one feature.
		/// </summary>
		private void CheckFeatureList(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e) {
			if(FeaturesList.Count > 0) {
				this.NotifyOfPropertyChange(() => this.CanSave);
			}
		}

		private void CheckRole(object sender, PropertyChangedEventArgs e) {
			this.NotifyOfPropertyChange(() => this.CanSave);
		}

		public Boolean CanSave {
			get {
				// SelectedRole must be set before this is read, because its name is dereferenced
				// without a null check. The name may hold only ASCII letters, digits and
				// underscores: "Sales_01" passes and "Sales-01" fails. At least one feature must
				// also be ticked.
				return !string.IsNullOrEmpty(SelectedRole.roleName) && System.Text.RegularExpressions.Regex.IsMatch(SelectedRole.roleName, @"^[a-zA-Z0-9_]*$") && FeaturesList != null && FeaturesList.TotalSelectedItems > 0;
			}
		}

		public ListCollectionView ListFeaturesCollectionView {
			get { return _listFeaturesCollectionView; }
			set {
				_listFeaturesCollectionView = value;
				// Groups by the wrapped operation's moduleName. Together with the sort in
				// GetFeatureList, the groups and their rows come out in module and then
				// operation-name order.
				_listFeaturesCollectionView.GroupDescriptions.Add(new PropertyGroupDescription("Item.moduleName"));
				this.NotifyOfPropertyChange(() => this.ListFeaturesCollectionView);
			}
		}
		#endregion Property Used
	
		#region Methods Used

		/// <summary>
		/// Contructor of the ViewModel
		/// </summary> 
		public EditUserRole_ViewModel() : base() {
			// Runs first, so a denied user gets the exception before any service calls are made.
			Authorize();
			Dispatcher = new CALDAVIODispatcher(true);
			var resource = (System.Windows.Data.XmlDataProvider)System.Windows.Application.Current.Resources["Language"];
			this.DisplayName = LanguageDOM.GetLanguageInstance(resource).GetLanguageByTagName("EditUserRole_Title");
			LoadChannelList();
			SearchCmd = new DelegateCommand(SearchRoleByCode);
		}

		private void LoadChannelList() {
			typeVO[] typeVOList = CALDAVIOUnityContainer.Current.GetInstance<ISSMMasterDataService>()
								 .GetTypeByClass("CHANNEL");
			if(typeVOList != null) {
				ChannelList = new BindableCollection<typeVO>(typeVOList);
			}
		}

		public void SetSelectedChannel() {
			if(!string.IsNullOrWhiteSpace(SelectedRole.channel)) {
				// Needs ChannelList to be loaded and to contain a type whose code equals the
				// role's channel, because First throws otherwise. Assigning SelectedChannel also
				// triggers GetFeatureList.
				SelectedChannel = this.ChannelList.First(x => x.code.Equals(SelectedRole.channel));
			}
		}

		/// <summary>
		/// Initialize the Authorize information.
		/// </summary>  
		#region Authorize
		private void Authorize() {
			if(securityService != null) {

				_CanEditUser = securityService.Authorize(ListOperationName_New.E_Role);
				CanAdd = securityService.Authorize(ListOperationName_New.A_Role);
				CanViewList = securityService.Authorize(ListOperationName_New.V_Role_L);
				
				// Check permission for editing
				if(!_CanEditUser) {
					// The exception carries the operation that was checked and the current user's
					// staff code.
					throw new MivoLix.CustomException.SecurityException(ListOperationName_New.E_Role,
																	securityService.CurrentUser.StaffCode, "");
				}
			}
		}

		#endregion
		public void EditUserRoleViewModelLoaded(Object sender) {
			Viewer = sender as EditUserRole_View;
		}

		public void CheckBox_AllFeature_Checked() {
			if(ListFeaturesCollectionView == null)
				return;
			foreach(object item in ListFeaturesCollectionView) {
				SelectableObject<operationVO> tempObject = item as SelectableObject<operationVO>;
				if(tempObject != null) {
					tempObject.Selected = true;
					// Notifying through UIDispatcher refreshes each row's checkbox binding; items
					// that are not SelectableObject<operationVO> are skipped by the cast.
					tempObject.NotifySelectedChanged(UIDispatcher);
				}
			}
			this.NotifyOfPropertyChange(() => this.CanSave);
		}

		public void CheckBox_AllFeature_UnChecked() {
			if(ListFeaturesCollectionView == null)
				return;
			foreach(object item in ListFeaturesCollectionView) {
				SelectableObject<operationVO> tempObject = item as SelectableObject<operationVO>;
				if(tempObject != null) {
					tempObject.Selected = false;
					tempObject.NotifySelectedChanged(UIDispatcher);
				}
			}
			this.NotifyOfPropertyChange(() => this.CanSave);
		}

		/// <summary>
		/// Search features list
		/// </summary>
		public void GetFeatureList() {
			logWriter.Write("Begin GetFeatureList", "General", 2);

			// The work is queued on the CALDAVIODispatcher created in the constructor, so this
			// method returns before the list is replaced. With no channel selected, an empty
			// channel code is sent.
			Dispatcher.AddJob(new JobWithoutParam(delegate {
				try {
					string channel = string.Empty;
					if(SelectedChannel != null) {
						channel = SelectedChannel.code;
					}
					operationVO[] operationList =  dataService.GetAllOperations(channel);
					// Assigning FeaturesList rebuilds the grouped view and resubscribes
					// CheckFeatureList.
					FeaturesList = new SelectableObjectList<operationVO>(operationList.OrderBy(x => x.moduleName).ThenBy(x => x.operationName));

					// Select the features the role already has
					Dictionary<int, int> SelecteOperations = new Dictionary<int, int>();
					// The role's current operations are collected into a dictionary so each
					// operation can be matched by a key lookup. A duplicate operationId in
					// roleItemList makes Add throw, which falls into the catch below.
					if(!FeaturesList.AllSelected && SelectedRole.roleItemList != null) {
						foreach(roleItemVO tempObject in SelectedRole.roleItemList) {
							SelecteOperations.Add(tempObject.operationId, tempObject.operationId);
						}
						foreach(SelectableObject<operationVO> operation in FeaturesList) {
							if(SelecteOperations.ContainsKey(operation.Item.operationId)) {
								operation.Selected = true;
								operation.NotifySelectedChanged(UIDispatcher);
							}
						}
					}
					// Notified again because the Selected flags changed after the list was
					// assigned.
					this.NotifyOfPropertyChange(() => this.FeaturesList);
				}
				catch(Exception ex) {
					logWriter.Write("End GetFeatureList", "General", 2);
					// HandleException returning true means the "UI Policy" asks for the exception
					// to be rethrown.
					if(ExceptionPolicy.HandleException(ex, "UI Policy")) {
						throw;
					}
				}
			}));
		}

		/// <summary>
		/// Search Role by code
		/// </summary>
		public void SearchRoleByCode() {
			logWriter.Write("Begin search Role", "General", 2);
			try {
				DisplayUserRole_ViewModel currentView = MainView.GetMDIView<DisplayUserRole_ViewModel>();
				
				// Trimmed so surrounding spaces do not affect the search; a null keyword is passed
				// on unchanged.
				if(KeyWordString != null) {
					KeyWordString = KeyWordString.Trim();
				}
				// Reuses an open role list tab by updating its search text and reloading it;
				// otherwise a new one is built with the keyword.
				if(currentView == null){
					currentView = new DisplayUserRole_ViewModel(KeyWordString);
				}
				else{
					currentView._searchRole.advancedSearchText = KeyWordString;
					currentView.GetRolesList();
				}	
				MainView.ActivateItem(currentView);
			}
			catch(System.ServiceModel.EndpointNotFoundException) {
				string warningMessage = LanguageResource.ServerDisconnect;
				string warning = LanguageResource.Warning;
				DialogHelper.ShowWarningMessage(warningMessage);
			}
			catch(System.Exception ex) {
				logWriter.Write("End search Role", "General", 2);
				if(ExceptionPolicy.HandleException(ex, "UI Policy")) {
					throw;
				}
			}
		}
		/// <summary>
		/// Toggles one feature, records it as SelectedFeature, and refreshes both the row's binding
		/// and CanSave.
		/// </summary>
		public void CheckUncheckItem(SelectableObject<operationVO> operation) {
			operation.Selected = !operation.Selected;
			operation.NotifySelectedChanged(UIDispatcher);
			SelectedFeature = operation;
			this.NotifyOfPropertyChange(() => this.CanSave);
		}

		/// <summary>
		/// Save Role
		/// </summary>
		public void Save() {
			// UpdateUserRole is synchronous, so the flag checked below comes from the call just
			// made.
			UpdateUserRole();
			if(success) {
				DisplayUserRole_ViewModel currentView = MainView.GetMDIView<DisplayUserRole_ViewModel>();
				if(currentView != null){
					currentView.GetRolesList(); 
				}
				base.TryClose();
			}
		}

		private void UpdateUserRole() {
			logWriter.Write("Begin update Role", "General", 2);
			try {
				List<roleItemVO> roleItemList = new List<roleItemVO>();
				foreach(SelectableObject<operationVO> operation in FeaturesList) {
					if(operation.Selected) {
						roleItemVO roleItem = new roleItemVO();
						roleItem.operationIdSpecified = true;
						roleItem.roleIdSpecified = true;
						roleItem.operationId = operation.Item.operationId;
						roleItemList.Add(roleItem);
					}
				}
				// With nothing ticked, the method returns without calling the service or showing a
				// message, and Save leaves the tab open.
				if(roleItemList.Count <= 0) {
					success = false;
					return;
				}
				// The Specified flags tell the generated service proxy to send the matching
				// value-type fields.
				SelectedRole.roleIdSpecified = true;
				// Replaces the role's whole item list, so features that were unticked are dropped
				// from the role.
				SelectedRole.roleItemList = roleItemList.ToArray();

				// Without a selected channel, the role keeps its existing channel code.
				if(SelectedChannel != null) {
					SelectedRole.channel = SelectedChannel.code;
				}

				dataService.updateRole(SelectedRole);
				CurrentTaskStatus = LanguageResource.DataSavedSuccess;
				DialogHelper.ShowInformationMessage(CurrentTaskStatus);
				success = true;
			}
			catch(System.ServiceModel.EndpointNotFoundException) {
				string warningMessage = LanguageResource.ServerDisconnect;
				string warning = LanguageResource.Warning;
				DialogHelper.ShowWarningMessage(warningMessage);
			}
			catch(System.Exception ex) {
				CurrentTaskStatus = LanguageResource.Failed;
				// A business fault from the service is shown as a translated error code. Any other
				// exception shows the Failed status, is logged, and goes to the UI policy, which
				// may rethrow it.
				var businessOject = ex as System.ServiceModel.FaultException<BriviRen.WSProxy.WcfMasterDataService.BusinessException>;
				if(businessOject != null) {
					DialogHelper.ShowErrorMessage(LanguageResource.GetLanguage(WSErrorCode.TranslateErrorCode(businessOject.Detail.errorCode)));
				}
				else {
					DialogHelper.ShowInformationMessage(CurrentTaskStatus);
					logWriter.Write("End update Role", "General", 2);
					if(ExceptionPolicy.HandleException(ex, "UI Policy")) {
						throw;
					}
				}
				success = false;
			}
		}
		#endregion Methods Used

		public void Close() {
			base.TryClose();
		}
	}

	/// <summary>
	/// The edit-user-role screen of EditUserRole_ViewModel.
	/// </summary>
	public partial class EditUserRole_View : UserControl {
		public EditUserRole_View() {
			InitializeComponent();
		}
	}
}
