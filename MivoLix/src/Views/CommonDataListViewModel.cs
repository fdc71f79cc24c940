/*
 * A tab view model for category master data grouped by type. The constructor loads the type list
 * and selects the first type, and selecting a type reloads that type's categories into NewType,
 * the collection the grid edits. Keyword search, delete, restore and save all act on NewType and
 * the selected row, and delete and restore reload the list through OnSelectType afterwards. Export
 * runs on a separate thread and builds a workbook for every type from named ranges in a template
 * file. Permission properties query the security service on each read, and the Enabled flags are
 * recomputed whenever CategorySelected is assigned.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using Caliburn.Micro;
using BriviRen.Services.MasterDataServices;
using BriviRen.ServicesInterface.MDITab;
using System.Windows.Input;
using BriviRen.WSProxy.WcfMasterDataService;
using BriviRen.Framework;
using BriviRen.Common.Utils;
using BriviRen.UserCtrls.DialogHelper;
using System.Windows;
using MivoLix.CustomException;
using System.Windows.Data;
using MivoLix.Views.Common;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using System.ServiceModel;
using MivoLix.ViewModels;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using MivoLix.Models.CommonData;
using System.Data;
using SpreadsheetGear;
using System.IO;
using System.Reflection;
using SpreadsheetGear.Data;
using Microsoft.Win32;
using System.Windows.Threading;
using MivoLix.Views.Master_Data.CommonData;
namespace MivoLix.Views
{
    public class CommonDataListViewModel : MDITabViewBase<ISSMMasterDataService>
    {
        /// <summary>
        /// Backing flag for ComboboxLoad; Init sets it to false each time the view model is built.
        /// </summary>
        private bool _comboboxLoad;

        public bool ComboboxLoad
        {
            get { return _comboboxLoad; }
            set
            {
                _comboboxLoad = value;
                NotifyOfPropertyChange(() => ComboboxLoad);
            }
        }
        #region Property
        /// <summary>
        /// Result of the list-view permission check in Init; it stays false when no security
        /// service is present, because the check is then skipped.
        /// </summary>
        private bool _CanViewCommonData;
        private categoryVO _selectedData;
        private categoryVO[] _dataList;
        /// <summary>
        /// Rows whose properties changed since the view model was built, each held once; CanSave is
        /// true while it has any entry.
        /// </summary>
        private List<categoryVO> _updateList;
        /// <summary>
        /// Search criteria shared by keyword search and export paging: SearchDataByCode writes its
        /// keyword and class, and SearchTotalPages and OnGetSourceData copy the keyword from it.
        /// </summary>
        public categorySCO _searchCategory;

        private BindableCollection<int> _pageItemsList;
        private CALDAVIODispatcher Dispatcher;

        /// <summary>
        /// Language resource dictionary read in Init to look up the tab's display name.
        /// </summary>
        XmlDataProvider l_xmlProvider = null;

        #region AreaField
        private string _keyWordString;
        public typeVO[] _typeList;
        public BindableCollection<CommonDataDTO> _newType;
        /// <summary>
        /// Page count stored by SearchTotalPages; OnGetSourceData serves a job only while its
        /// number is at or below this value.
        /// </summary>
        private long total_pages;
        /// <summary>
        /// Page size sent with every paged export request.
        /// </summary>
        private const int max_result = 50;

        #endregion
        public typeVO[] TypeList
        {
            get { return _typeList; }
            set
            {
                _typeList = value;
                NotifyOfPropertyChange(() => TypeList);
            }
        }
        public BindableCollection<CommonDataDTO> NewType
        {
            get { return _newType; }
            set
            {
                _newType = value;
                NotifyOfPropertyChange(() => NewType);
            }
        }
        private bool _enabledDelete;
        public bool EnabledDelete
        {
            get { return _enabledDelete; }
            set
            {
                _enabledDelete = value;
                NotifyOfPropertyChange(() => EnabledDelete);
            }
        }

        private bool _enabledRestore;
        public bool EnabledRestore
        {
            get { return _enabledRestore; }
            set
            {
                _enabledRestore = value;
                NotifyOfPropertyChange(() => EnabledRestore);
            }
        }
        private CommonDataDTO _categorySelected;
        public CommonDataDTO CategorySelected
        {
            get { return _categorySelected; }
            set
            {
                _categorySelected = value;
                NotifyOfPropertyChange(() => CategorySelected);
                // A row's deleteFlag picks which action is offered: an active row with delete
                // permission enables Delete and disables Restore, and a deleted row with restore
                // permission does the opposite. For null, or when the needed permission is
                // missing, both flags keep their earlier values.
                if (_categorySelected != null && CanDelete && !_categorySelected.deleteFlag)
                {
                    EnabledDelete = true;
                    EnabledRestore = false;
                    NotifyOfPropertyChange(() => EnabledDelete);
                    NotifyOfPropertyChange(() => EnabledRestore);
                }
                if (_categorySelected != null && CanRestore && _categorySelected.deleteFlag)
                {

                    EnabledDelete = false;
                    EnabledRestore = true;
                    NotifyOfPropertyChange(() => EnabledDelete);
                    NotifyOfPropertyChange(() => EnabledRestore);
                }
            }
        }
        

        public typeVO _typeSelected;
        public typeVO TypeSelected
        {
            get { return _typeSelected; }
            set
            {
                // OnSelectType runs before the change notice, so the grid list is reloaded and the
                // keyword cleared before bindings see the new type. Every assignment reloads, even
                // of the same type, and a null value throws inside OnSelectType when it reads
                // code.
                _typeSelected = value;
                OnSelectType();
                NotifyOfPropertyChange(() => TypeSelected);
            }
        }
        public ICommand CopyCmd { get; set; }
        public ICommand SearchCmd { get; set; }
        public string KeyWordString
        {
            get { return _keyWordString; }
            set
            {
                _keyWordString = value;
                NotifyOfPropertyChange(() => KeyWordString);
            }
        }
        #endregion

        #region Entity
        /// <summary>
        /// List Data
        /// </summary>
        public categoryVO SelectedData
        {
            get { return _selectedData; }
            set
            {
                _selectedData = value;
                NotifyOfPropertyChange(() => SelectedData);
                if (SelectedData != null)
                {
                    // Every assignment of a non-null row adds CheckUpdate as a handler, so any
                    // later property change on that row registers it as edited.
                    SelectedData.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(CheckUpdate);
                }
            }
        }

        /// <summary>
        /// Records the changed row in _updateList. The Contains check keeps each row there once, so
        /// CanSave is notified only on a row's first edit.
        /// </summary>
        private void CheckUpdate(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (!_updateList.Contains((categoryVO)sender))
            {
                _updateList.Add((categoryVO)sender);
                NotifyOfPropertyChange(() => CanSave);
            }
        }

        #endregion

        #region Extra binding property
        /// <summary>
        /// True once any selected row has raised a property change.
        /// </summary>
        public bool CanSave
        {
            get { return _updateList.Count > 0; }
        }

        public BindableCollection<int> PageItemsList
        {
            get { return _pageItemsList; }
            set
            {
                _pageItemsList = value;
                NotifyOfPropertyChange(() => PageItemsList);
            }
        }

        public categoryVO[] DataList
        {
            get { return _dataList; }
            set
            {
                _dataList = value;
                NotifyOfPropertyChange(() => DataList);
            }
        }
        #endregion
        #region Command
        public ICommand PagingCmd { get; set; }
        #endregion

        #region Permission list

        /// <summary>
        /// Each permission property calls Authorize on every read; nothing is cached, so bindings
        /// see the current rights whenever they re-read.
        /// </summary>
        public bool CanAdd
        {
            get
            {
                return securityService.Authorize(ListOperationName_New.A_Common);
            }
        } public bool CanEdit
        {
            get
            {
                return securityService.Authorize(ListOperationName_New.E_Common);
            }
        } public bool CanDelete
        {
            get
            {
                return securityService.Authorize(ListOperationName_New.D_Common);
            }
        } public bool CanViewList
        {
            get
            {
                return securityService.Authorize(ListOperationName_New.V_Common_L);
            }
        }

        public bool CanExport
        {
            get
            {
                return securityService.Authorize(ListOperationName_New.EXP_Common);
            }
        }
        public bool CanRestore
        {
            get
            {
                return securityService.Authorize(ListOperationName_New.R_Common);
            }
        }
        #endregion

        /// <summary>
        /// Init must run first: it builds _searchCategory and _updateList and checks view
        /// permission, throwing before any data is loaded if that is denied.
        /// </summary>
        public CommonDataListViewModel()
        {
            LogUtil.WriteLog("BEGIN CommonDataListViewModel", LogCategory.General, TraceEventType.Information);

            Init();
            _commonData = new CommonDataDTO();
            // Assigning an empty type runs OnSelectType with a null code, which sets NewType to an
            // empty collection without a service call, so NewType is never null afterwards.
            TypeSelected = new typeVO();
            LogUtil.WriteLog("Get TypeList", LogCategory.General, TraceEventType.Verbose);
            TypeList = CALDAVIOUnityContainer.Current.GetInstance<ISSMMasterDataService>().GetTypeByClass(TypeClass.CATEGORY_TYPE);
            // The first type is selected and its categories loaded. TypeList must hold at least
            // one entry; an empty array throws IndexOutOfRangeException here.
            TypeSelected = TypeList[0];
            LogUtil.WriteLog("END CommonDataListViewModel", LogCategory.General, TraceEventType.Information);
        }
        /// <summary>
        /// Loads the types and the first type's rows as the list does, then records the trimmed
        /// keyword for the export.
        /// </summary>
        public CommonDataListViewModel(string keyWord) : this()
        {
            LogUtil.WriteLog("BEGIN CommonDataListViewModel", LogCategory.General, TraceEventType.Information);

            if (keyWord != null)
            {
                keyWord = keyWord.Trim();
            }
            // only search keyword
            _searchCategory.advancedSearchText = keyWord;
            LogUtil.WriteLog("END CommonDataListViewModel", LogCategory.General, TraceEventType.Information);
        }

        /// <summary>
        /// Sets up permission, display name, search criteria, the edit list, the search command and
        /// the dispatcher; the constructor calls it before touching any of these.
        /// </summary>
        private void Init()
        {
            LogUtil.WriteLog("BEGIN Init", LogCategory.General, TraceEventType.Information);
            // With no security service the view permission is not checked at all; with one, a
            // denial throws SecurityException with the current staff code.
            if (securityService != null)
            {
                //Permission
                _CanViewCommonData = securityService.Authorize(ListOperationName_New.V_Common_L);
                if (_CanViewCommonData == false)
                {
                    throw new SecurityException(ListOperationName_New.V_Common_L, securityService.CurrentUser.StaffCode, "");
                }
            }
            // The tab title is looked up under the tag CommonDataList in the application's
            // Language resource.
            l_xmlProvider = (XmlDataProvider)Application.Current.Resources["Language"];

            DisplayName = LanguageDOM.GetLanguageInstance(l_xmlProvider).GetLanguageByTagName("CommonDataList");

            // The keyword starts empty rather than null, so a search before any typing sends an
            // empty text.
            _searchCategory = new categorySCO() { advancedSearchText = "" };
            _updateList = new List<categoryVO>();

            SearchCmd = new DelegateCommand(SearchDataByCode);

            Dispatcher = new CALDAVIODispatcher(true);
            ComboboxLoad = false;
            LogUtil.WriteLog("END Init", LogCategory.General, TraceEventType.Information);
        }
        /// <summary>
        /// Opening the add screen is left to MainView; any failure is passed to the General policy
        /// and not rethrown.
        /// </summary>
        public void Open_AddCommonData()
        {
            LogUtil.WriteLog("BEGIN Open_AddCommonData", LogCategory.General, TraceEventType.Information);
            try
            {
                MainView.Open_AddCommon();
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "General");
            }
            LogUtil.WriteLog("END Open_AddCommonData", LogCategory.General, TraceEventType.Information);
        }
        #region Method - Implementation
        /// <summary>
        /// Runs a keyword search for the selected type and replaces the grid rows with the
        /// converted results.
        /// </summary>
        public void SearchDataByCode()
        {
            LogUtil.WriteLog("BEGIN SearchDataByCode", LogCategory.General, TraceEventType.Information);
            try
            {
                if (KeyWordString != null)
                {
                    // Leading and trailing blanks are dropped, so "  ab " is searched as "ab".
                    KeyWordString = KeyWordString.Trim();
                }
                // only search keyword            
                _searchCategory.advancedSearchText = KeyWordString;
                // The search is limited to the selected type's code, so TypeSelected must not be
                // null here.
                _searchCategory.categoryClass = _typeSelected.code;
                DataList = dataService.SearchCategory(_searchCategory);
                BindableCollection<CommonDataDTO> _newTypeTmp = new BindableCollection<CommonDataDTO>();
                if(DataList != null)
                {
                    foreach (categoryVO data in DataList)
                    {
                        CommonDataDTO l_commondataTmp = new CommonDataDTO();
                        _newTypeTmp.Add(l_commondataTmp.ConvertDataFromCategoryVO(data));
                    }
                }
                // The grid is cleared before the result is checked, so a search with no hits
                // leaves it empty.
                NewType.Clear();
                if (_newTypeTmp != null && _newTypeTmp.Count > 0)
                    NewType.AddRange(_newTypeTmp);
                else
                {
                    DialogHelper.ShowWarningMessage(LanguageResource.DataNotFound);
                    // The early return after the warning skips the END log entry.
                    return;
                }
            }
            catch (Exception ex)
            {
                logWriter.Write("End search Data", "General", 2);

                // Rethrows only when the UI Policy asks for it; otherwise the error is swallowed
                // after logging.
                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                    throw;
            }
            LogUtil.WriteLog("END SearchDataByCode", LogCategory.General, TraceEventType.Information);
        }

        /// <summary>
        /// Deletes the row held in SelectedData through dataService after a Yes answer; nothing
        /// happens without a selection, and the grid is not reloaded here.
        /// </summary>
        public void DeleteData()
        {
            LogUtil.WriteLog("BEGIN DeleteData", LogCategory.General, TraceEventType.Information);
            if (DialogHelper.ShowMessage(LanguageResource.DeleteCommonMessage, LanguageResource.ConfirmMessage, MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
            {
                try
                {
                    if (SelectedData != null)
                    {
                        dataService.DeleteCategory(SelectedData.categoryId);
                    }
                }
                catch (Exception ex)
                {
                    logWriter.Write("End delete Data", "General", 2);

                    if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                        throw;
                }
            }
            LogUtil.WriteLog("END DeleteData", LogCategory.General, TraceEventType.Information);
        }

        /// <summary>
        /// Sends every row in NewType, changed or not, to UpdateCategories once IsValid passes,
        /// then reports success.
        /// </summary>
        public void SaveGrid()
        {
            LogUtil.WriteLog("BEGIN SaveGrid", LogCategory.General, TraceEventType.Information);
            if (IsValid(NewType))
            {
                try
                {
                    // Each DTO is copied into a new categoryVO so the service receives plain
                    // transfer objects.
                    categoryVO[] categoryVOTmp = GetCategoryVO(NewType);
                    CALDAVIOUnityContainer.Current.GetInstance<ISSMMasterDataService>().UpdateCategories(categoryVOTmp);
                    CurrentTaskStatus = LanguageResource.DataSavedSuccess;
                    DialogHelper.ShowInformationMessage(CurrentTaskStatus);

                }
                catch (Exception ex)
                {

                    if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                        throw;
                }
            }
            LogUtil.WriteLog("END SaveGrid", LogCategory.General, TraceEventType.Information);
        }
        /// <summary>
        /// Checks the name of each row in order and stops at the first failing one. The parameter
        /// hides the NewType property of the same name.
        /// </summary>
        private bool IsValid(BindableCollection<CommonDataDTO> NewType)
        {
            LogUtil.WriteLog("BEGIN IsValid", LogCategory.General, TraceEventType.Information);
            for (int i = 0; i < NewType.Count; i++)
            {
                // Each call attaches OnValidate once more to every row, on top of the handler
                // OnSelectType attached.
                NewType[i].OnGetError += new CommonDataDTO.GetErrorDelegate(OnValidate);
                // Assigning the item to its own index raises a Replace collection change for that
                // row.
                NewType[i] = NewType[i];
                // A row fails only when OnValidate reports an error for its name and its isValid
                // flag is true at the same time.
                if (OnValidate(NewType[i], "categoryName") != null && NewType[i].isValid)
                {
                    return false;
                }
            }
            LogUtil.WriteLog("END IsValid", LogCategory.General, TraceEventType.Information);
            return true;
        }
        /// <summary>
        /// Builds one categoryVO per grid row in the same order; a row count of zero gives an empty
        /// array.
        /// </summary>
        private categoryVO[] GetCategoryVO(BindableCollection<CommonDataDTO> NewType)
        {
            LogUtil.WriteLog("BEGIN GetCategoryVO", LogCategory.General, TraceEventType.Information);
            categoryVO[] l_categoryVOlst = new categoryVO[NewType.Count];
            for (int i = 0; i < NewType.Count; i++)
            {
                categoryVO l_CategoryVOTmp = new categoryVO();
                l_CategoryVOTmp.categoryId = NewType[i].categoryId;
                // The Specified flags tell the service that categoryId and sortOrder carry values.
                l_CategoryVOTmp.categoryIdSpecified = true;
                l_CategoryVOTmp.categoryClass = NewType[i].categoryClass;
                l_CategoryVOTmp.categoryCode = NewType[i].categoryCode;
                l_CategoryVOTmp.categoryName = NewType[i].categoryName;
                l_CategoryVOTmp.deleteFlag = NewType[i].deleteFlag;
                l_CategoryVOTmp.description = NewType[i].description;
                l_CategoryVOTmp.parentCategoryCode = NewType[i].parentCategoryCode;
                l_CategoryVOTmp.sortOrder = NewType[i].SortOrder;
                l_CategoryVOTmp.sortOrderSpecified = true;
                // A parent id that is null or 0 is sent as absent: null gives GetValueOrDefault 0,
                // so parentCategoryIdSpecified stays false; a value of 7 is sent with the flag
                // set.
                if (NewType[i].parentCategoryId.GetValueOrDefault() != 0)
                {
                    l_CategoryVOTmp.parentCategoryId = (int)NewType[i].parentCategoryId;
                    l_CategoryVOTmp.parentCategoryIdSpecified = true;
                }
                else
                {
                    l_CategoryVOTmp.parentCategoryIdSpecified = false;
                }
                l_CategoryVOTmp.Status = NewType[i].Status;
                l_CategoryVOTmp.parentCategoryName = NewType[i].parentCategoryName;
                l_CategoryVOTmp.updateDateSpecified = true;
                // Every row sent is stamped with today's date, at midnight, as its update date.
                l_CategoryVOTmp.updateDate = DateTime.Today;
                l_categoryVOlst[i] = l_CategoryVOTmp;
            }
            LogUtil.WriteLog("END GetCategoryVO", LogCategory.General, TraceEventType.Information);
            return l_categoryVOlst;
        }
        #endregion

        #region Key Up
        /// <summary>
        /// Only the Enter key does anything here; other keys just write the log entries.
        /// </summary>
        public void GridKeyUp(object sender, KeyEventArgs key)
        {
            LogUtil.WriteLog("BEGIN GridKeyUp", LogCategory.General, TraceEventType.Information);
            if (key.Key == Key.Return)
            {
                if (CategorySelected == null)
                    return;

                // Re-assigning the same row reruns the setter, which recomputes EnabledDelete and
                // EnabledRestore from its deleteFlag and the current permissions.
                CategorySelected = CategorySelected;
            }
            LogUtil.WriteLog("END GridKeyUp", LogCategory.General, TraceEventType.Information);
        }
        //method for close
        public void Close()
        {
            LogUtil.WriteLog("BEGIN Close", LogCategory.General, TraceEventType.Information);
            TryClose();
            LogUtil.WriteLog("END Close", LogCategory.General, TraceEventType.Information);
        }

        /// <summary>
        /// Rebuilds NewType from the service for the selected type, wiring each row's validation to
        /// OnValidate.
        /// </summary>
        public void OnSelectType()
        {
            LogUtil.WriteLog("BEGIN OnSelectType", LogCategory.General, TraceEventType.Information);
            // A new collection is assigned rather than the old one cleared, so the binding
            // receives a fresh list.
            NewType = new BindableCollection<CommonDataDTO>();
            // Changing type drops any keyword typed for the previous one.
            KeyWordString = "";
            // A type without a code leaves NewType empty and makes no service call; this is the
            // path the constructor's placeholder type takes.
            if (_typeSelected.code != null)
            {
                categoryVO[] _newTypeTmp = CALDAVIOUnityContainer.Current.GetInstance<ISSMMasterDataService>().GetCategoryByClass(_typeSelected.code);
                if (_newTypeTmp != null)
                {
                    foreach (categoryVO data in _newTypeTmp)
                    {
                        CommonDataDTO opcate = new CommonDataDTO();
                        opcate.categoryClass = data.categoryClass;
                        opcate.categoryCode = data.categoryCode;
                        opcate.categoryId = data.categoryId;
                        if (data.parentCategoryId != 0)
                        {
                            opcate.parentCategoryId = data.parentCategoryId;
                            opcate.parentCategoryIdSpecified = true;
                        }
                        else
                        {
                            opcate.parentCategoryIdSpecified = false;
                        }
                        // After these lines parentCategoryIdSpecified is true for every row,
                        // whatever the branch above chose.
                        opcate.parentCategoryIdSpecified = true;
                        opcate.categoryIdSpecified = data.categoryIdSpecified;
                        opcate.categoryName = data.categoryName;
                        opcate.deleteFlag = data.deleteFlag;
                        opcate.description = data.description;
                        opcate.parentCategoryCode = data.parentCategoryCode;
                        opcate.parentCategoryId = data.parentCategoryId;
                        opcate.parentCategoryName = data.parentCategoryName;
                        opcate.Status = data.Status;
                        opcate.updateDateSpecified = true;
                        opcate.updateDate = DateTime.Today;
                        opcate.SortOrder = data.sortOrder;
                        // Hooking OnValidate lets each row ask the view model for its name error.
                        opcate.OnGetError += new CommonDataDTO.GetErrorDelegate(OnValidate);
                        // The Status shown is derived from deleteFlag: true gives Deactive, false
                        // gives Active, replacing the value copied above.
                        if (data.deleteFlag)
                        {
                            opcate.Status = "Deactive";
                        }
                        else
                        {
                            opcate.Status = "Active";
                        }
                        NewType.Add(opcate);
                    }
                }
            }
            LogUtil.WriteLog("END OnSelectType", LogCategory.General, TraceEventType.Information);
        }

        /// <summary>
        /// Soft delete of the selected grid row after the permission check and a Yes answer.
        /// </summary>
        public void Delete()
        {
            LogUtil.WriteLog("BEGIN Delete", LogCategory.General, TraceEventType.Information);
            CheckPermission(ListOperationName_New.D_Common);

            if (DialogHelper.ShowMessage(LanguageResource.DeleteCommonMessage, LanguageResource.ConfirmMessage, MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
            {
                try
                {
                    if (CategorySelected != null)
                    {
                        CALDAVIOUnityContainer.Current.GetInstance<ISSMMasterDataService>().DeleteCategory(CategorySelected.categoryId);
                        NotifyOfPropertyChange(() => NewType);
                    }
                    // The list is reloaded from the service even when no row was selected, and the
                    // return skips the END log entry. Errors go to the UI Policy and are never
                    // rethrown here.
                    OnSelectType();
                    return;
                }
                catch (Exception ex)
                {
                    logWriter.Write("End delete Data", "General", 2);
                    ExceptionPolicy.HandleException(ex, "UI Policy");
                }
            }
            LogUtil.WriteLog("END Delete", LogCategory.General, TraceEventType.Information);
        }
        /// <summary>
        /// Restores the selected deleted row after the restore permission check and a Yes answer,
        /// then reloads the list; errors go to the General policy and are not rethrown.
        /// </summary>
        public void RestoreCommonData()
        {
            LogUtil.WriteLog("BEGIN RestoreCommonData", LogCategory.General, TraceEventType.Information);
            CheckPermission(ListOperationName_New.R_Common);

            if (DialogHelper.ShowMessage(LanguageResource.ConfirmRestore, LanguageResource.ConfirmMessage, MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
            {
                try
                {
                    if (CategorySelected != null)
                    {
                        CALDAVIOUnityContainer.Current.GetInstance<ISSMMasterDataService>().RestoreCategory(CategorySelected.categoryId);
                        NotifyOfPropertyChange(() => NewType);
                    }
                    OnSelectType();
                    return;
                }
                catch (Exception ex)
                {
                    ExceptionPolicy.HandleException(ex, "General");
                }
            }
            LogUtil.WriteLog("END RestoreCommonData", LogCategory.General, TraceEventType.Information);
        }
        #endregion
        /// <summary>
        /// Requests page 0 with the same keyword and page size to learn the page count. An empty
        /// result gives 0 pages.
        /// </summary>
        public long SearchTotalPages()
        {
            // Only page size, page 0 and the keyword are set on this request. The page count is
            // read from the first returned row and kept in total_pages for OnGetSourceData.
            categorySCO _searchData = new categorySCO();
            _searchData.maxResult = max_result;
            _searchData.currentPage = 0;
             _searchData.advancedSearchText = _searchCategory.advancedSearchText;
            DataList = CALDAVIOUnityContainer.Current.GetInstance<ISSMMasterDataService>().SearchCategory(_searchData);
            // An empty or null result leaves currentPage at 0, so the method returns 0 and
            // total_pages keeps its earlier value.
            if (DataList != null && DataList.Length > 0)
            {
                _searchData.currentPage = DataList[0].totalPages;
                total_pages = DataList[0].totalPages;
            }

            // With a first row whose totalPages is 3 this returns 3, and OnGetSourceData then
            // serves job numbers 0 through 3.
            return _searchData.currentPage;
        }
        #region Data Export

        /// <summary>
        /// Column descriptions for the export: every column uses the text format "@" except
        /// SortOrder, which uses the number format "0".
        /// </summary>
        private readonly Property[] colNames =
       {
                  new Property() { Name = "Type", ExcelNumberFormat = "@" },
                  new Property() { Name = "Parent", ExcelNumberFormat = "@" },
                  new Property() { Name = "Code", ExcelNumberFormat = "@" },
                  new Property() {Name="Name", ExcelNumberFormat = "@"  },                 
                  new Property() { Name = "Description", ExcelNumberFormat = "@" },
                  new Property() { Name = "SortOrder", ExcelNumberFormat = "0" }
              };
        private Property[] OnListExcelColumnNames()
        {

            return colNames;
        }
        /// <summary>
        /// Completion callback for the paged export; it does nothing.
        /// </summary>
        private void OnExportCompleted(uint Page)
        {
            return;
        }

        categoryVO[] _newTypeList = new categoryVO[0];
        CommonDataConstant constant = new CommonDataConstant();
        categoryVO[] AllType = new categoryVO[0];
        /// <summary>
        /// Supplies one page of categories per job number, with p_IsContinue true only when a
        /// non-null page came back. Jobs past total_pages, null pages and exceptions all return
        /// null.
        /// </summary>
        private IEnumerable<categoryVO> OnGetSourceData(out bool p_IsContinue, int JobNumber)
        {
            p_IsContinue = false;

            categorySCO _searchData = new categorySCO();
            _searchData.maxResult = max_result;
            _searchData.currentPage = JobNumber;
            // The keyword is taken from _searchCategory, so it matches the text last searched or
            // the one passed to the keyword constructor.
            _searchData.advancedSearchText = _searchCategory.advancedSearchText;


            if (_searchData.currentPage <= total_pages)
            {
                try
                {
                    categoryVO[] voucherTmps = null;
                    CurrentTaskStatus = LanguageResource.Processing;
                    voucherTmps = dataService.SearchCategory(_searchData);
                    if (voucherTmps != null)
                    {
                        CurrentTaskStatus = LanguageResource.Completed;
                        // A page came back, so the caller is told to ask for the next job.
                        p_IsContinue = true;
                        return voucherTmps;
                    }
                    else
                    {
                        CurrentTaskStatus = LanguageResource.Failed;
                    }
                }
                catch (Exception ex)
                {
                    // On failure the status shows Error and the exception goes to the Server
                    // Policy; the method then falls through and returns null.
                    CurrentTaskStatus = LanguageResource.Error;
                    ExceptionPolicy.HandleException(ex, "Server Policy");
                    FaultException<BriviRen.WSProxy.WcfMasterDataService.BusinessException> fe = ex as FaultException<BriviRen.WSProxy.WcfMasterDataService.BusinessException>;

                    if (fe != null)
                    {
                        LanguageResource.GetLanguage(WSErrorCode.TranslateErrorCode(fe.Detail.errorCode));
                    }
                    else if (ex.InnerException != null)
                    {
                        var innerMessage = ex.InnerException.Message;
                    }
                    else
                    {
                        var message = ex.Message;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Export to excel
        /// </summary>
        public void ExportToExcel()
        {
            // Asks for a target file, shows the busy indicator and starts the workbook build on a
            // new thread, so the UI stays responsive.
            LogUtil.WriteLog("BEGIN ExportToExcel", LogCategory.General, TraceEventType.Information);
            try
            {
                CheckPermission(ListOperationName_New.EXP_Common);

                SaveFileDialog save_dlg = new SaveFileDialog();
                save_dlg.DefaultExt = ".xlsx";
                save_dlg.Filter = "Excel Workbook (*.xlsx)|*.xlsx";
                Nullable<bool> l_dialog_result = DialogHelper.ShowSaveFileDialog(save_dlg);
                App._fpreset();
                // Only an explicit false cancels; a true or null dialog result goes on to the
                // export.
                if (l_dialog_result == false)
                {
                    return;
                }
                IsBusy = Visibility.Visible;
                PercentProgress = "0%";

                // The thread receives the dialog itself, which holds the chosen file name, and
                // builds and saves the workbook from there.
                ThreadStart newExportThreadStart = delegate
                {
                    DoExportSizeGroup(save_dlg);
                };
                newExportThread = new System.Threading.Thread(newExportThreadStart);
                newExportThread.Start();
            }
            catch (Exception ex)
            {
                logWriter.Write(string.Format("Exception when export size group to excel, exception{0}", ex.ToString()), "General", 1);
                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                    throw;
            }
            LogUtil.WriteLog("END ExportToExcel", LogCategory.General, TraceEventType.Information);
        }
        /// <summary>
        /// The export worker thread; a new one is created on each export.
        /// </summary>
        System.Threading.Thread newExportThread;

        private string percentProgress;
        public string PercentProgress
        {
            get { return percentProgress; }
            set
            {
                percentProgress = value;
                NotifyOfPropertyChange("PercentProgress");
            }
        }
        /// <summary>
        /// Runs on the export thread: it collects rows for every type, copies the template's title
        /// and info blocks into a new workbook, writes the rows and saves the file.
        /// </summary>
        public void DoExportSizeGroup(SaveFileDialog save_dlg)
        {
            LogUtil.WriteLog("BEGIN DoExportSizeGroup", LogCategory.General, TraceEventType.Information);
            try
            {
                DataTable sizeGroups = new DataTable();
                if (sizeGroups.Rows.Count == 0)
                {
                    // The table is new and empty, so this branch always runs and fills it from
                    // ConvertVoucherToTable over every type.
                    sizeGroups = ConvertVoucherToTable(TypeList, AllType);
                }
                else
                {
                    DataTable sizeGroupTmp = new DataTable();
                    sizeGroupTmp = ConvertVoucherToTable(TypeList, AllType);
                    for (int i = 0; i < sizeGroupTmp.Rows.Count; ++i)
                    {
                        sizeGroups.ImportRow(sizeGroupTmp.Rows[i]);
                    }
                }

                // The template is read from a FormatFiles folder next to the running assembly.
                String reportFilePath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location)
                                        + "\\FormatFiles\\TemplateExportCommonData.xlsx";
                //Load report excel
                IWorkbookSet reportWorkbookSet = Factory.GetWorkbookSet();
                IWorkbook reportWorkbook = reportWorkbookSet.Workbooks.Add();
                IWorkbook templateReportWorkbook = reportWorkbookSet.Workbooks.Open(reportFilePath);
                IWorksheet worksheet = reportWorkbook.Worksheets[0];

                //Copy Title
                IRange titleRange = templateReportWorkbook.Names["D_Title"].RefersToRange;
                int row = titleRange.RowCount;
                int column = titleRange.ColumnCount;
                int copyFromRow = 0;
                int copyFromCol = 0;

                // The title block is copied to the top-left cell at the same size as the
                // template's D_Title range, first with everything and then with column widths.
                IRange positionTitle = worksheet.Cells[copyFromRow, copyFromCol, copyFromRow + row - 1, copyFromCol + column - 1];

                LogUtil.WriteLog("Copy Range Title", LogCategory.General, TraceEventType.Verbose);
                titleRange.Copy(positionTitle, PasteType.All, PasteOperation.None, false, false);//Copy all
                titleRange.Copy(positionTitle, PasteType.ColumnWidths, PasteOperation.None, false, false);//Copy column with

                //Define worksheet Title
                IName nameAReportTitle = reportWorkbook.Names.Add("D_Title", "=" + positionTitle.Address);
                IRange titleReportRange = nameAReportTitle.RefersToRange;

                //Copy ReportInfo
                IRange reportInfoRange = templateReportWorkbook.Names["D_CommonDataInfo"].RefersToRange;
                int rowItemInfo = reportInfoRange.RowCount;
                int colItemInfo = reportInfoRange.ColumnCount;
                // The info block starts two rows below the title: a title of 3 rows at row 0 gives
                // fromRow = 0 + 3 + 2 = 5, leaving rows 3 and 4 blank.
                int fromRow = titleReportRange.Row + titleReportRange.RowCount + 2;
                int fromCol = 0;

                IRange position = worksheet.Cells[fromRow, fromCol, fromRow + rowItemInfo - 1, fromCol + colItemInfo - 1];

                reportInfoRange.Copy(position, PasteType.All, PasteOperation.None, false, false);
                reportInfoRange.Copy(position, PasteType.ColumnWidths, PasteOperation.None, false, false);
                //Define report report
                IName nameAReportInfo = reportWorkbook.Names.Add("D_CommonDataInfo", "=" + position.Address);
                IRange rangeReport = nameAReportInfo.RefersToRange;

                // Data rows are targeted at the cells just below the first row of the info block,
                // with no header row, overwriting what is there.
                worksheet.Cells[fromRow + 1, fromCol, fromRow + 2, fromCol].CopyFromDataTable(sizeGroups, SetDataFlags.NoColumnHeaders | SetDataFlags.OverwriteCells);

                // Messages are posted through UIDispatcher because this method runs off the UI
                // thread; 1 means saved, 0 means failed.
                int r = Save_Dialog(reportWorkbook, save_dlg);
                if (r == 1)
                {
                    Action show_InfoMessage = delegate
                    {
                        DialogHelper.ShowInformationMessage(LanguageResource.DataSavedSuccess);
                    };
                    UIDispatcher.BeginInvoke(DispatcherPriority.Normal, show_InfoMessage);                      
                }
                else if (r == 0)
                {
                    Action show_ErorMessage = delegate
                    {
                        DialogHelper.ShowInformationMessage(LanguageResource.DataSavedFail);
                    };
                    UIDispatcher.BeginInvoke(DispatcherPriority.Normal, show_ErorMessage);
                }
                // Progress and the busy indicator are reset after any save outcome that did not
                // throw.
                PercentProgress = "100%";
                IsBusy = Visibility.Hidden;
            }
            catch (Exception ex)
            {
                IsBusy = Visibility.Hidden;
                logWriter.Write(string.Format("Exception when  exporting size group to excel, exception{0}", ex.ToString()), "General", 1);
                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                    throw;
            }
            LogUtil.WriteLog("END DoExportSizeGroup", LogCategory.General, TraceEventType.Information);
        }
        public int Save_Dialog(IWorkbook reportWorkbook, SaveFileDialog save_dlg)
        {
            LogUtil.WriteLog("BEGIN Save_Dialog", LogCategory.General, TraceEventType.Information);
            try
            {
                // A ".xls" extension becomes ".xlsx", so "report.xls" is saved as "report.xlsx";
                // the file is always written in Open XML format.
                if (System.IO.Path.GetExtension(save_dlg.FileName) == ".xls")
                {
                    save_dlg.FileName = save_dlg.FileName.Replace(".xls", ".xlsx"); // ensure the application save as *.xlsx
                }

                reportWorkbook.SaveAs(save_dlg.FileName, FileFormat.OpenXMLWorkbook);



                // Success returns 1 here, before the END log entry; the failure path returns 0
                // unless the UI Policy rethrows.
                return 1;
            }
            catch (Exception ex)
            {
                IsBusy = Visibility.Hidden;
                XmlDataProvider l_xmlProvider = (XmlDataProvider)Application.Current.Resources["Language"];
                // Any save error is reported as the file being open, and the busy indicator is
                // hidden first.
                DialogHelper.ShowErrorMessage(LanguageResource.FileIsOpened);

                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                    throw;
            }
            LogUtil.WriteLog("END Save_Dialog", LogCategory.General, TraceEventType.Information);
            return 0;
        }
        /// <summary>
        /// Builds one row per category across all types, with columns Type, Code, Name, Description
        /// and SortOrder, making one service call per type.
        /// </summary>
        public DataTable ConvertVoucherToTable(typeVO[] typeList, categoryVO[] AllType)
        {
            LogUtil.WriteLog("BEGIN ConvertVoucherToTable", LogCategory.General, TraceEventType.Information);
            DataTable dtReturn = new DataTable();
            try
            {
                dtReturn.Columns.Add(constant.Type);
                dtReturn.Columns.Add(constant.Code);
                dtReturn.Columns.Add(constant.Name);
                dtReturn.Columns.Add(constant.Description);
                dtReturn.Columns.Add(constant.SortOrder);
                for (int j = 0; j < typeList.Length; j++)
                {
                    // A local holds the type, so the screen's selected type stays as the user
                    // left it.
                    typeVO l_type = typeList[j];
                    // The result replaces _newTypeList on each pass, so after the loop it holds
                    // only the last type's categories.
                    _newTypeList = CALDAVIOUnityContainer.Current.GetInstance<ISSMMasterDataService>().GetCategoryByClass(l_type.code);

                    // A type whose call returns null adds no rows.
                    if (_newTypeList != null)
                    {
                        for (int i = 0; i < _newTypeList.Length; i++)
                        {
                            DataRow newRow = dtReturn.NewRow();
                            // The Type column holds the type's display name, not its code.
                            newRow[constant.Type] = l_type.name;
                            newRow[constant.Code] = _newTypeList[i].categoryCode;
                            newRow[constant.Name] = _newTypeList[i].categoryName;
                            newRow[constant.Description] = _newTypeList[i].description;
                            newRow[constant.SortOrder] = _newTypeList[i].sortOrder;
                            dtReturn.Rows.Add(newRow);

                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // An error ends the loop early; it goes to the General policy and the rows
                // gathered so far are still returned.
                ExceptionPolicy.HandleException(ex, "General");
            }
            LogUtil.WriteLog("END ConvertVoucherToTable", LogCategory.General, TraceEventType.Information);
            return dtReturn;
        }
        private string _categoryName;
        public string CategoryName
        {
            get { return _categoryName; }
            set
            {
                _categoryName = value;
                NotifyOfPropertyChange(() => CategoryName);
            }
        }
        #endregion
        #region Add Common Data
        private CommonDataDTO _commonData;
        public CommonDataDTO CommonData { get { return _commonData; } set { _commonData = value; NotifyOfPropertyChange(() => CommonData); } }

       /// <summary>
       /// Validation callback for CommonDataDTO: only categoryName is checked, and only for null or
       /// empty, giving the ValidateNotEmpty message for "Name"; any other property or a filled
       /// name returns null.
       /// </summary>
       private string OnValidate(CommonDataDTO sender, string propertyName)
        {
            LogUtil.WriteLog("BEGIN OnValidate", LogCategory.General, TraceEventType.Information);
            string l_errorStr = null;

            if (propertyName == "categoryName")
            {
                if (string.IsNullOrEmpty(sender.categoryName))
                {
                    l_errorStr = ValidateUtils.ValidateNotEmpty("Name", sender.categoryName);
                }
            }
            LogUtil.WriteLog("END OnValidate", LogCategory.General, TraceEventType.Information);
            return l_errorStr;
        }
        #endregion
    }
}
