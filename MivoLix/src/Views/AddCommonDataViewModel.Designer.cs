using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Workflow.Activities;
using MivoLix.CustomException;
using MivoLix.ViewModels;
using BriviRen.Common;
using BriviRen.Framework;
using BriviRen.Security;
using BriviRen.Services.MasterDataServices;
using BriviRen.Services;
using BriviRen.WSProxy.WcfMasterDataService;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using System.ServiceModel;
using BriviRen.ServicesInterface.MDITab;
using System.ComponentModel;
using System.Windows.Data;
using BriviRen.UserCtrls.DialogHelper;
using Caliburn.Micro;
using System.ComponentModel.Composition;
using Microsoft.Win32;

namespace MivoLix.Views
{
    public sealed class AddCommonDataViewModel : MDITabViewBase<ISSMMasterDataService>, IDataErrorInfo
    {
        readonly bool _CanAddCommonData;

        public ICommand CopyCmd { get; set; }
        public ICommand SearchCmd { get; set; }

        private bool _parentStatus;

        public bool ParentStatus
        {
            get { return _parentStatus; }
            set
            {
                _parentStatus = value;
                NotifyOfPropertyChange(() => ParentStatus);
                NotifyOfPropertyChange(() => CanSave);
                NotifyOfPropertyChange(() => CanSaveNew);
            }
        }

        private string _typeString;

        public string TypeString
        {
            get { return _typeString; }
            set
            {
                _typeString = value;
                NotifyOfPropertyChange(() => TypeString);
            }
        }

        public String KeyWordString { get; set; }

        private typeVO[] _categoriesList;

        public typeVO[] CategoriesList
        {
            get { return _categoriesList; }
            set
            {
                _categoriesList = value;
                NotifyOfPropertyChange(() => CategoriesList);
            }
        }

        private typeVO _selectedCategory;

        public typeVO SelectedCategory
        {
            get { return _selectedCategory; }
            set
            {
                _selectedCategory = value;
                NotifyOfPropertyChange(() => SelectedCategory);
                NotifyOfPropertyChange(() => CanSave);
                NotifyOfPropertyChange(() => CanSaveNew);
            }
        }

        private void CheckAddCommon(object sender, PropertyChangedEventArgs e)
        {
            NotifyOfPropertyChange(() => CanSave);
            NotifyOfPropertyChange(() => CanSaveNew);
        }

        private categoryVO _selectedParent;

        public categoryVO SelectedParent
        {
            get { return _selectedParent; }
            set
            {
                _selectedParent = value;
                NotifyOfPropertyChange(() => SelectedParent);
                NotifyOfPropertyChange(() => CanSave);
                NotifyOfPropertyChange(() => CanSaveNew);
            }
        }

        private categoryVO[] _parentsList;

        public categoryVO[] ParentsList
        {
            get { return _parentsList; }
            set
            {
                _parentsList = value;
                NotifyOfPropertyChange(() => ParentsList);
            }
        }

        private typeVO _selectedStatus;
        public typeVO SelectedStatus
        {
            get { return _selectedStatus; }
            set
            {
                _selectedStatus = value;
                NotifyOfPropertyChange(() => SelectedStatus);
            }
        }

        private typeVO[] _statusList;

        public typeVO[] StatusList
        {
            get { return _statusList; }
            set
            {
                _statusList = value;
                NotifyOfPropertyChange(() => StatusList);
            }
        }

        private categoryVO _newCategory;

        public categoryVO NewCategory
        {
            get { return _newCategory; }
            set
            {
                _newCategory = value;
                NotifyOfPropertyChange(() => NewCategory);
                if (NewCategory != null)
                {
                    NewCategory.PropertyChanged += CheckAddCommon;
                }
            }
        }

        public bool CanSave
        {
            get
            {
                if (ParentStatus)
                {
                    return SelectedCategory != null && SelectedParent != null && !string.IsNullOrEmpty(NewCategory.categoryCode) && !string.IsNullOrEmpty(NewCategory.categoryName);
                }

                return SelectedCategory != null && !string.IsNullOrEmpty(NewCategory.categoryCode) && !string.IsNullOrEmpty(NewCategory.categoryName);
            }
        }

        public bool CanSaveNew { get { return CanSave; } }

        public bool CanAdd { get { return this.securityService.Authorize(ListOperationName_New.A_Common); } }
        public bool CanEdit { get { return this.securityService.Authorize(ListOperationName_New.E_Common); } }
        public bool CanDelete { get { return this.securityService.Authorize(ListOperationName_New.D_Common); } }
        public bool CanViewList { get { return this.securityService.Authorize(ListOperationName_New.V_Common_L); } }
        public bool CanExport { get { return this.securityService.Authorize(ListOperationName_New.EXP_Common); } }
        public bool CanRestore { get { return this.securityService.Authorize(ListOperationName_New.R_Common); } }

        public AddCommonDataViewModel() : base()
        {
            if (this.securityService != null)
            {
                _CanAddCommonData = securityService.Authorize(ListOperationName_New.A_Common);
                if (!_CanAddCommonData)
                {
                    throw new SecurityException(ListOperationName_New.A_Common, securityService.CurrentUser.StaffCode, "");
                }
            }
            XmlDataProvider x = (XmlDataProvider)Application.Current.Resources["Language"];
            DisplayName = LanguageDOM.GetLanguageInstance(x).GetLanguageByTagName("AddCommonData");
            NewCategory = new categoryVO();
            SearchCmd = new DelegateCommand(SearchCategory);
            Dispatcher = new CALDAVIODispatcher(true);
            GetCategoriesList();
            LoadStatusList();
        }

        readonly CALDAVIODispatcher Dispatcher;

        public void GetCategoriesList()
        {            
            logWriter.Write("Begin get CategoriesList", "General", int.Parse("2"));
            Dispatcher.AddJob(new JobWithoutParam(() =>
            {
                try
                {
                    CategoriesList = dataService.GetTypeByClass(TypeClass.CATEGORY_TYPE);
                }
                catch (Exception exception)
                {
                    logWriter.Write("End get CategoriesList", "General", int.Parse("2"));
                    if (ExceptionPolicy.HandleException(exception, "UI Policy"))
                    {
                        throw;
                    }
                }
            }));
        }

        public void LoadStatusList()
        {            
            logWriter.Write("Begin load Status List", "General", int.Parse("2"));
            Dispatcher.AddJob(new JobWithoutParam(() =>
            {
                try
                {
                    StatusList = dataService.GetTypeByClass(TypeClass.STATUS);
                    if (StatusList != null && StatusList.Length > 1)
                    {
                        SelectedStatus = StatusList[1];
                    }
                }
                catch (Exception exception)
                {
                    logWriter.Write("End load status List", "General", int.Parse("2"));
                    if (ExceptionPolicy.HandleException(exception, "UI Policy"))
                    {
                        throw;
                    }
                }
            }));
        }

        public void OnSelectedCategory()
        {            
            logWriter.Write("Begin selected category", "General", int.Parse("2"));
            if (SelectedCategory != null && !string.IsNullOrEmpty(SelectedCategory.note))
            {
                Dispatcher.AddJob(new JobWithoutParam(() =>
                {
                    try
                    {
                        ParentsList = dataService.GetCategoryByClass(SelectedCategory.note);
                        ParentStatus = ParentsList == null ? false : true;
                    }
                    catch (Exception exception)
                    {
                        logWriter.Write("End selected category", "General", int.Parse("2"));
                        if (ExceptionPolicy.HandleException(exception, "UI Policy"))
                        {
                            throw;
                        }
                    }
                }));
            }
            else
            {
                SelectedParent = null;
                ParentsList = null;
                ParentStatus = false;
            }
        }

        private void Revalidate()
        {
            SelectedCategory = SelectedCategory;
            SelectedParent = SelectedParent;
            NewCategory = NewCategory;
        }
        bool _success;
        bool _getError;
        bool _hasError;
        public void AddCategory()
        {            
            logWriter.Write("Begin add category", "General", int.Parse("2"));            
            try
            {
                _success = false;
                _getError = true;
                Revalidate();
                _getError = false;
                if (!_hasError)
                {
                    NewCategory.categoryClass = SelectedCategory.code;
                    if (SelectedParent != null)
                    {
                        NewCategory.parentCategoryIdSpecified = true;
                        NewCategory.parentCategoryId = SelectedParent.categoryId;                        
                    }
                    if (SelectedStatus != null)
                    {
                        if (SelectedStatus.code.Equals("1"))
                        {
                            NewCategory.deleteFlag = false;
                        }
                        else
                        {
                            NewCategory.deleteFlag = true;
                        }
                    }
                    NewCategory.sortOrderSpecified = true;
                    if (dataService.AddCategory(NewCategory) == 0)
                    {
                        CurrentTaskStatus = Common.LanguageResource.Failed;
                    }
                    else
                    {

                        CurrentTaskStatus = Common.LanguageResource.Success;
                        ParentsList = new categoryVO[] { };
                        ParentStatus = false;
                        _success = true;
                    }
                    DialogHelper.ShowInformationMessage(CurrentTaskStatus);
                }
                _hasError = false;
            }
            catch (Exception exception)
            {
                CurrentTaskStatus = Common.LanguageResource.Failed;
                FaultException<BusinessException> ex = exception as FaultException<BusinessException>;
                if (ex != null)
                {
                    DialogHelper.ShowErrorMessage(Common.LanguageResource.GetLanguage(WSErrorCode.TranslateErrorCode(ex.Detail.errorCode)));
                }
                else
                {
                    DialogHelper.ShowInformationMessage(CurrentTaskStatus);
                    logWriter.Write("End add category", "General", int.Parse("2"));
                    if (ExceptionPolicy.HandleException(exception, "UI Policy"))
                    {
                        throw;
                    }                    
                }
                _success = false; 
            }           
        }

        public void SearchCategory()
        {
            logWriter.Write("Begin search Category", "General", int.Parse("2"));
            try
            {
                CommonDataListViewModel initTab = (CommonDataListViewModel)MainView.GetMDIView<CommonDataListViewModel>();
                if (initTab == null)
                {
                    initTab = new CommonDataListViewModel(KeyWordString);
                }
                else
                {
                    initTab._searchCategory.advancedSearchText = KeyWordString;
                }
                MainView.ActivateItem(initTab);
            }
            catch (Exception exception)
            {
                logWriter.Write("End search Category", "General", int.Parse("2"));
                if (ExceptionPolicy.HandleException(exception, "UI Policy"))
                {
                    throw;
                }                
            }
        }

        public void Open_CommonDataList()
        {
            logWriter.Write("End open common data", "General", int.Parse("2"));
            try
            {
                MainView.Open_DisplayCommon();
            }
            catch (Exception exception)
            {
                logWriter.Write("End open common data", "General", int.Parse("2"));
                if (ExceptionPolicy.HandleException(exception, "UI Policy"))
                {
                    throw;
                }
            }
        }

        public void OpenFileDialog()
        {
            DialogHelper.ShowOpenFileDialog(new OpenFileDialog());
            App._fpreset();
            Refresh();
        }

        public void ClearAll()
        {
            KeyWordString = "";
        }

        public void Save()
        {
            if (CanSave)
            {
                AddCategory();
            }
            if (_success)
            {
                CommonDataListViewModel initTab = (CommonDataListViewModel)MainView.GetMDIView<CommonDataListViewModel>();
                MainView.ActivateItem(initTab);
                TryClose();
            }
        }

        public void SaveNew()
        {
            if (CanSaveNew)
            {
                AddCategory();
            }
            if (_success)
            {
                NewCategory = new categoryVO();
                TypeString = "";
            }
        }

        public void Close()
        {
            TryClose();
        }

        public override void CanClose(Action<bool> callback)
        {
            base.CanClose(callback);
        }

        #region IDataErrorInfo Members
        public string Error
        {
            get { return null; }
        }
        public string this[string propertyName]
        {
            get
            {
                string err = null;
                XmlDataProvider x = (XmlDataProvider)Application.Current.Resources["Language"];
                LanguageDOM.GetLanguageInstance(x);
                if (_getError)
                { //Check that the property is valid
                    switch (propertyName)
                    {
                        case "SelectedCategory":
                            {
                                if (SelectedCategory == null)
                                {
                                    err = Common.LanguageResource.MustChooseType;
                                }
                                break;
                            }
                        case "SelectedParent":
                            {
                                if (SelectedParent == null && ParentStatus == true)
                                {
                                    err = Common.LanguageResource.MustChooseParent;
                                }
                                break;
                            }  
                    }
                }

                CommandManager.InvalidateRequerySuggested();

                if (err != null)
                {
                    _hasError = true;
                }

                return err;
            }
        }
        #endregion
    }
}
