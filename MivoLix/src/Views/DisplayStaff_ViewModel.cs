/*
 * Runs a staff list tab. On first load it reads the user's permissions, fills the search filter
 * lists from master data, builds default criteria and asks a paging helper for staff records; the
 * helper's Change event then refills the grid. Edit, delete, restore and import all finish by
 * calling Search, which rebuilds the criteria from the bound filter properties and reloads from
 * page one. Export writes the records the service returns for the current filters into a copy of a
 * spreadsheet template. Import reads rows from a chosen workbook, serializes them to XML and sends
 * them to the user service on a queued job. InitView must run before the other actions, because it
 * creates the paging object, the criteria and the import dispatcher that they use.
 */
using Caliburn.Micro;
using DevExpress.Spreadsheet;
using DevExpress.Xpf.Grid;
using BriviRen.Common;
using BriviRen.Common.Report;
using BriviRen.Common.Utils;
using BriviRen.Framework;
using BriviRen.Language;
using BriviRen.ServicesInterface.MDITab;
using BriviRen.UserCtrls.Converter;
using BriviRen.UserCtrls.DialogHelper;
using BriviRen.WSProxy.WcfInventoryService;
using BriviRen.WSProxy.WcfMasterDataService;
using BriviRen.WSProxy.WcfUserService;
using dataFile = BriviRen.WSProxy.WcfUserService.dataFile;
using MivoLix.Models.Importer;
using MivoLix.Converter;
using MivoLix.Views.Common;
using MivoLix.Views.Staff.Infrastructure;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using Microsoft.Win32;
using SpreadsheetGear;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.ServiceModel;
using System.Text;
using System.Threading;
using System.Windows;

namespace MivoLix.Views
{
    public sealed class DisplayStaff_ViewModel : MDITabViewBase<BriviRen.Services.UserServices.IUserService>
    {
        #region Authorization

        /// <summary>
        /// Raw permission result cached by InitView. The bound Can* flags are what the view uses,
        /// and the delete flag is recomputed for each selection in OnContextMenuOpening.
        /// </summary>
        private bool AuthorizeAddStaff;

        private bool _CanViewStaffList;
        /// <summary>
        /// Set in the constructor from the V_Staff_L permission, before any other setup runs.
        /// </summary>
        public bool CanViewStaffList
        {
            get { return _CanViewStaffList; }
            set
            {
                _CanViewStaffList = value;
                NotifyOfPropertyChange(() => CanViewStaffList);
            }
        }

        private bool canAddStaff;
        public bool CanAddStaff
        {
            get { return canAddStaff; }
            set
            {
                canAddStaff = value;
                NotifyOfPropertyChange(() => CanAddStaff);
            }
        }

        private bool AuthorizeEditStaff;

        private bool canEditStaff;
        public bool CanEditStaff
        {
            get { return canEditStaff; }
            set
            {
                canEditStaff = value;
                NotifyOfPropertyChange(() => CanEditStaff);
            }
        }

        /// <summary>
        /// Unlike add and edit, this result is never copied straight into CanDeleteStaff.
        /// OnContextMenuOpening consults it only when every selected row is not deleted.
        /// </summary>
        private bool AuthorizeDeleteStaff;

        private bool canDeleteStaff;
        public bool CanDeleteStaff
        {
            get { return canDeleteStaff; }
            set
            {
                canDeleteStaff = value;
                NotifyOfPropertyChange(() => CanDeleteStaff);
            }
        }

        /// <summary>
        /// Set only by OnContextMenuOpening, from the deleted state of the current grid selection.
        /// </summary>
        private bool canRestoreStaff;
        public bool CanRestoreStaff
        {
            get { return canRestoreStaff; }
            set
            {
                canRestoreStaff = value;
                NotifyOfPropertyChange(() => CanRestoreStaff);
            }
        }

        /// <summary>
        /// Set from the EXP_Staff permission in InitView. ExportToFile also calls CheckPermission
        /// for the same operation before it opens the save dialog.
        /// </summary>
        private bool canExportToExcel;
        public bool CanExportToExcel
        {
            get { return canExportToExcel; }
            set
            {
                canExportToExcel = value;
                NotifyOfPropertyChange(() => CanExportToExcel);
            }
        }

        #endregion Authorization

        #region For Search

        /// <summary>
        /// The filter properties here are plain auto-properties that raise no change notification.
        /// Code that sets them from the view model (InitView, ClearAll) therefore calls
        /// NotifyOfPropertyChange itself. buildSearchCriteria reads them on each search and export.
        /// </summary>
        public string StaffID
        { get; set; }

        public string StaffName
        { get; set; }

        public string StaffLastName
        { get; set; }

        public string StaffTelephone
        { get; set; }

        /// <summary>
        /// Holds title codes as untyped items. buildSearchCriteria calls ToString on each one, and
        /// InitView seeds the list with two strings.
        /// </summary>
        public IList StaffTitle
        { get; set; }

        public string StaffEnglistName
        { get; set; }

        /// <summary>
        /// Items must be inventoryVO, because buildSearchCriteria casts each one and takes its
        /// inventoryCode. Any other item type makes Cast throw InvalidCastException.
        /// </summary>
        public IList Counters
        { get; set; }

        /// <summary>
        /// InitView picks the entry whose code is "1" as the default. The blank entry, whose code
        /// is empty, means no status filter.
        /// </summary>
        public typeVO SelectedStatus
        { get; set; }

        /// <summary>
        /// Filled by InitView from the master data categories whose categoryClass is STAFF_TITLE.
        /// It stays null when master data has no categories.
        /// </summary>
        private Caliburn.Micro.BindableCollection<categoryVO> titleList;

        public Caliburn.Micro.BindableCollection<categoryVO> TitleList
        {
            get { return titleList; }
            set
            {
                titleList = value;
                NotifyOfPropertyChange(() => TitleList);
            }
        }

        private Caliburn.Micro.BindableCollection<inventoryVO> counterList;

        public Caliburn.Micro.BindableCollection<inventoryVO> CounterList
        {
            get { return counterList; }
            set
            {
                counterList = value;
                NotifyOfPropertyChange(() => CounterList);
            }
        }

        private Caliburn.Micro.BindableCollection<typeVO> statusList;

        public Caliburn.Micro.BindableCollection<typeVO> StatusList
        {
            get { return statusList; }
            set
            {
                statusList = value;
                NotifyOfPropertyChange(() => StatusList);
            }
        }

        /// <summary>
        /// Fixed three-entry list. A blank code means no delete filter, "1" asks for deleted staff
        /// only, and "0" asks for staff that are not deleted.
        /// </summary>
        private Caliburn.Micro.BindableCollection<typeVO> deleteStatusList;

        public Caliburn.Micro.BindableCollection<typeVO> DeleteStatusList
        {
            get { return deleteStatusList; }
            set
            {
                deleteStatusList = value;
                NotifyOfPropertyChange(() => DeleteStatusList);
            }
        }

        private typeVO selectedDeleteStatus;

        public typeVO SelectedDeleteStatus
        {
            get { return selectedDeleteStatus; }
            set
            {
                selectedDeleteStatus = value;
                NotifyOfPropertyChange(() => SelectedDeleteStatus);
            }
        }

        #endregion For Search

        #region List

        /// <summary>
        /// Replaced as a whole for each page that arrives. It is never edited in place, so the grid
        /// rebinds on each load.
        /// </summary>
        private Caliburn.Micro.BindableCollection<StaffDTO> staffList;

        public Caliburn.Micro.BindableCollection<StaffDTO> StaffList
        {
            get { return staffList; }
            set
            {
                staffList = value;
                NotifyOfPropertyChange(() => StaffList);
            }
        }

        #endregion List

        /// <summary>
        /// Created in InitView. LoadData sends a criteria object to it, its Change event hands each
        /// loaded page to PagingObject_Change, and its BusyChange event drives IsBusy.
        /// </summary>
        public PagingFunction<staffVO, BriviRen.Services.UserServices.IUserService, BriviRen.WSProxy.WcfUserService.staffSCO> _pagingObject;

        public PagingFunction<staffVO, BriviRen.Services.UserServices.IUserService, BriviRen.WSProxy.WcfUserService.staffSCO> PagingObject
        {
            get { return _pagingObject; }
            set
            {
                _pagingObject = value;
                NotifyOfPropertyChange(() => PagingObject);
            }
        }

        /// <summary>
        /// Maps the paging helper's busy flag to the overlay's visibility: true shows it and false
        /// hides it.
        /// </summary>
        private void BusyChanged(bool isVisible)
        {
            if (isVisible)
            {
                this.IsBusy = Visibility.Visible;
            }
            else
            {
                this.IsBusy = Visibility.Hidden;
            }
        }

        /// <summary>
        /// Does only cheap work here: the tab title and the view permission. The rest of the setup
        /// is in InitView, which ViewLoad starts on a background thread.
        /// </summary>
        public DisplayStaff_ViewModel()
        {
            DisplayName = LanguageManager.GetResource("StaffList");
            CanViewStaffList = HavePermission(ListOperationName_New.V_Staff_L);
        }

        /// <summary>
        /// importDispatcher is created at the end of InitView and receives import jobs through
        /// AddJob. loadingDispatcher is created lazily by the first Search.
        /// </summary>
        private CALDAVIODispatcher importDispatcher;
        private CALDAVIODispatcher loadingDispatcher;

        /// <summary>
        /// Stays false until InitView begins, so ViewLoad starts InitView only once for each
        /// instance.
        /// </summary>
        public bool HasData = false;
        /// <summary>
        /// First worksheet row that import reads. Rows above it are skipped.
        /// </summary>
        private int BEGIN_GET_DATA_VALUE = 2;
        /// <summary>
        /// Formatted with a row number: row 5 gives "COUNTA(A5:X5)", the count of non-empty cells
        /// in columns A to X. A result of 0 ends the import scan.
        /// </summary>
        private string RANGE_CHECK_EMPTY_VALUE = "COUNTA(A{0}:X{0})";
        /// <summary>
        /// Matched case-insensitively by getStatus, after the caller trims the cell text.
        /// </summary>
        private string STATUS_ACTIVE = "Active";
        private string STATUS_DEACTIVE = "Deactive";

        /// <summary>
        /// Set by ViewLoad. EditStaff, DeleteStaff, RestoreStaff, OnContextMenuOpening and ClearAll
        /// read the grid or the status combo box from it, so they rely on ViewLoad having run.
        /// </summary>
        public DisplayStaff_View ViewPage
        { get; set; }

        /// <summary>
        /// The criteria last handed to the paging helper. InitView builds a default one, and Search
        /// replaces it with a fresh object from buildSearchCriteria.
        /// </summary>
        public staffSCO staffSearch
        { get; set; }

        /// <summary>
        /// The steps run in a set order. Create the paging object, read permissions, load master
        /// data into the filter lists, build default criteria, subscribe to the paging events, then
        /// call LoadData. The import dispatcher is created last.
        /// </summary>
        public void InitView()
        {
            // The page size comes from a shared constant. The two strings are the service method
            // names the paging helper is given for fetching a page and for counting records.
            PagingObject = new PagingFunction<staffVO, BriviRen.Services.UserServices.IUserService, BriviRen.WSProxy.WcfUserService.staffSCO>(BriviRen.Common.Constant.MAX_ITEM_PER_PAGE, "searchStaff", "countStaff");
            PagingObject.isCheckDeleteFlag = false;
            PagingObject.BusyChange += BusyChanged;

            // When securityService is null this block is skipped. CanAddStaff, CanEditStaff,
            // CanExportToExcel and AuthorizeDeleteStaff then keep their default of false.
            if (securityService != null)
            {
                #region Authorization

                AuthorizeAddStaff = HavePermission(ListOperationName_New.A_Staff);
                CanAddStaff = AuthorizeAddStaff;

                AuthorizeEditStaff = HavePermission(ListOperationName_New.E_Staff);
                CanEditStaff = AuthorizeEditStaff;

                AuthorizeDeleteStaff = HavePermission(ListOperationName_New.D_Staff);

                CanExportToExcel = HavePermission(ListOperationName_New.EXP_Staff);
                bool CanViewListUser = HavePermission(ListOperationName_New.V_Staff_L);

                #endregion Authorization
            }

            // Set before the slow work starts, so another ViewLoad during loading does not start a
            // second InitView.
            HasData = true;
            staffSearch = new staffSCO();

            // Asks the master data service for records whose deleteFlag is false and whose
            // inventoryType equals 1. The Categories, Inventories and Types it returns feed the
            // title, counter and status lists.
            masterData = BriviRen.Framework.CALDAVIOUnityContainer.Current.GetInstance<BriviRen.Services.MasterDataServices.ISSMMasterDataService>().GetMasterData(new BriviRen.WSProxy.WcfMasterDataService.inventorySCO()
            {
                deleteFlag = false,
                deleteFlagSpecified = true,
                inventoryType = new BriviRen.WSProxy.WcfMasterDataService.searchNumberVO()
                {
                    eq = 1,
                    eqSpecified = true
                }
            });

            if (masterData.Categories != null && masterData.Categories.Count() > 0)
            {
                // ToList never returns null, so the inner check always passes. TitleList is set
                // even when no category matches, in which case it is empty.
                var tempCategories = masterData.Categories.Where(x => x.categoryClass.Equals(Staff.Infrastructure.Constants.STAFF_TITLE)).ToList();
                if (tempCategories != null)
                {
                    TitleList = new Caliburn.Micro.BindableCollection<categoryVO>(tempCategories);
                }
            }
            if (masterData.Inventories != null && masterData.Inventories.Count() > 0)
            {
                CounterList = new Caliburn.Micro.BindableCollection<inventoryVO>(masterData.Inventories);
            }

            StatusList = new Caliburn.Micro.BindableCollection<typeVO>();
            // The blank first entry lets the user pick no status filter. It has an empty code,
            // which the status checks treat as no filter.
            StatusList.Add(new typeVO() { code = string.Empty, name = string.Empty });

            if (masterData.Types != null && masterData.Types.Count() > 0)
            {
                var tempTypes = masterData.Types.Where(x => x.typeClass.Equals(Staff.Infrastructure.Constants.STATUS)).ToList();
                if (tempTypes != null)
                {
                    StatusList.AddRange(tempTypes);
                    // When no type has code "1", FirstOrDefault returns null. The check below is
                    // then skipped and the initial load has no status filter.
                    SelectedStatus = StatusList.FirstOrDefault(x => x.code.Equals("1"));
                    NotifyOfPropertyChange(() => SelectedStatus);
                }
            }
            // The code must parse as an int to become an equality filter. A non-numeric code
            // leaves statusCode unset.
            if (SelectedStatus != null && !SelectedStatus.code.Equals(string.Empty))
            {
                int valueStatus = 0;
                if (int.TryParse(SelectedStatus.code, out valueStatus))
                {
                    staffSearch.statusCode = new BriviRen.WSProxy.WcfUserService.searchNumberVO()
                    {
                        eq = valueStatus,
                        eqSpecified = true
                    };
                }
            }
            DeleteStatusList = new Caliburn.Micro.BindableCollection<typeVO>();
            DeleteStatusList.Add(new typeVO() { code = string.Empty, name = string.Empty });
            DeleteStatusList.Add(new typeVO() { code = "1", name = "True" });
            DeleteStatusList.Add(new typeVO() { code = "0", name = "False" });
            // Defaults the delete filter to "0", which matches the deleteFlag false set on the
            // criteria just below.
            SelectedDeleteStatus = DeleteStatusList.FirstOrDefault(x => x.code.Equals("0"));
            // deleteFlagSpecified must be true for the false value to count. Under the
            // XmlSerializer "Specified" pattern used by generated service proxies, a member whose
            // Specified flag is false is left out of the request.
            staffSearch.deleteFlag = false;
            staffSearch.deleteFlagSpecified = true;

            // The default title filter. The same values stay in StaffTitle, so later searches keep
            // filtering by them until ClearAll sets StaffTitle to null.
            string[] titles = { "CM", "BA" };
            StaffTitle = new ArrayList(titles);
            NotifyOfPropertyChange(() => StaffTitle);

            staffSearch.titleCodes = new BriviRen.WSProxy.WcfUserService.searchTextVO()
            {
                @in = StaffTitle.Cast<String>().ToArray()
            };
            // A second handler on the same BusyChange event. BusyChanged was subscribed at the top
            // of this method and does the same mapping.
            PagingObject.BusyChange += BusyChange;

            // Subscribed before LoadData, so the first page reaches PagingObject_Change.
            PagingObject.Change += PagingObject_Change;
            BusyChange(true);
            PagingObject.LoadData(staffSearch);
            // ImportStaff queues its work on this dispatcher, so import depends on InitView having
            // reached this line.
            importDispatcher = new CALDAVIODispatcher(true);
        }

        /// <summary>
        /// Receives each page from the paging helper as a non-generic IList of staffVO.
        /// </summary>
        private void PagingObject_Change(IList list)
        {
            // Cleared first, so an empty result leaves the grid empty instead of showing the
            // previous page.
            StaffList = null;
            if (list != null && list.Count > 0)
            {
                var result = list.Cast<staffVO>();
                // Sorts only the rows of the page received, by descending staffId: ids 3, 7, 5
                // come out as 7, 5, 3. Each row is then converted to a StaffDTO for binding.
                StaffList = new Caliburn.Micro.BindableCollection<StaffDTO>(result.OrderByDescending(x => x.staffId).Select(x => StaffDTO.TransformToDTO(x)));
                NotifyOfPropertyChange(() => StaffList);
            }
            else
            {
                // Hides the busy overlay before the modal "data not found" message, which covers
                // both a null list and an empty one.
                BusyChange(false);
                DialogHelper.ShowInformationMessage(LanguageManager.GetResource(LanguageKeys.DataNotFound));
            }
        }

        /// <summary>
        /// Same visibility mapping as BusyChanged, used by InitView directly and as a second
        /// BusyChange handler.
        /// </summary>
        private void BusyChange(bool isVisible)
        {
            if (isVisible)
            {
                this.IsBusy = Visibility.Visible;
            }
            else
            {
                this.IsBusy = Visibility.Hidden;
            }
        }

        /// <summary>
        /// The view passes itself in on load. Setup runs on a new thread, so the UI stays
        /// responsive while master data and the first page load.
        /// </summary>
        public void ViewLoad(object obj)
        {
            ViewPage = obj as DisplayStaff_View;
            if (!HasData)
            {
                Thread loadThread = new Thread(InitView);
                loadThread.Start();
            }
        }

        /// <summary>
        /// Edits the single row the grid reports as selected. Without a selection it does nothing.
        /// </summary>
        public void EditStaff()
        {
            var selectedStaff = ViewPage.m_dtGridStaffList.SelectedItem as StaffDTO;
            if (selectedStaff != null)
            {
                OnSelectedStaff(selectedStaff);
            }
        }

        /// <summary>
        /// Opens the edit tab for a StaffDTO, but only when the user may edit. Deleted staff are
        /// refused with an error message.
        /// </summary>
        public void OnSelectedStaff(object obj)
        {
            StaffDTO selectedStaff = obj as StaffDTO;
            if (CanEditStaff && selectedStaff != null)
            {
                if (!selectedStaff.deleteFlag)
                {
                    // Reuses an open tab with the localized "EditStaff" title when one exists,
                    // otherwise gets a new AddStaff_ViewModel. The edit screen's EditSuccess event
                    // is wired to StaffEditSuccess, so a saved edit reloads this list.
                    var objView = GetView("EditStaff");
                    if (objView != null)
                    {
                        (objView as AddStaff_ViewModel).IsEdit = true;
                        (objView as AddStaff_ViewModel).EditSuccess += new BriviRen.ServicesInterface.Promotion.CustomEvent.RefreshAfterEdit(StaffEditSuccess);
                        // The tab is activated first. HasData is then reset and Constructor fills
                        // the screen with the chosen staff.
                        MainView.ActivateItem(objView);
                        (objView as AddStaff_ViewModel).HasData = false;
                        (objView as AddStaff_ViewModel).Constructor(selectedStaff);
                    }
                }
                else
                {
                    // The message template is formatted with the staff code of the deleted row.
                    DialogHelper.ShowErrorMessage(string.Format(LanguageResource.GetLanguage("MSG_STA_001"), selectedStaff.staffCode));
                }
            }
        }

        /// <summary>
        /// Sets the delete and restore menu states from the selection. All not-deleted rows enables
        /// delete if permitted and disables restore. All deleted rows enables restore. A mix
        /// disables both. For example, two active rows and no deleted row give countRestore 0, so
        /// delete follows AuthorizeDeleteStaff.
        /// </summary>
        public void OnContextMenuOpening()
        {
            var selectedItems = ViewPage.m_dtGridStaffList.SelectedItems;
            int countDelete = selectedItems.Cast<StaffDTO>().Where(x => !x.deleteFlag).Count();
            int countRestore = selectedItems.Cast<StaffDTO>().Where(x => x.deleteFlag).Count();

            // An empty selection also lands here, because countDelete is 0, so restore is enabled
            // with nothing selected.
            if (countDelete == 0)
            {
                CanDeleteStaff = false;
                CanRestoreStaff = true;
            }
            else if (countRestore == 0)
            {
                CanRestoreStaff = false;
                if (AuthorizeDeleteStaff)
                {
                    CanDeleteStaff = true;
                }
                else
                {
                    CanDeleteStaff = false;
                }
            }
            else
            {
                CanDeleteStaff = false;
                CanRestoreStaff = false;
            }
        }

        /// <summary>
        /// Called by the edit screen's EditSuccess event, and reloads the list from page one with
        /// the current filters.
        /// </summary>
        private void StaffEditSuccess(object sender, EventArgs ent)
        {
            Search();
        }

        private BriviRen.Transformer.MasterData.MasterDTO masterData;

        /// <summary>
        /// Looks through the open child screens for one whose DisplayName equals the localized
        /// title. Each match overwrites objView, so the last match wins. A newly created view is
        /// only returned here; the caller activates it.
        /// </summary>
        private Caliburn.Micro.IScreen GetView(string title)
        {
            Caliburn.Micro.IScreen objView = null;
            string l_strTitle = LanguageResource.GetLanguage(title);

            (MainView.GetChildren() as IEnumerable<Caliburn.Micro.IScreen>).Apply(x =>
            {
                if (((Caliburn.Micro.IHaveDisplayName)x).DisplayName.Equals(l_strTitle))
                {
                    objView = x;
                }
            });

            if (objView == null)
            {
                AddStaff_ViewModel view = new AddStaff_ViewModel();
                view.DisplayName = l_strTitle;
                if (view != null)
                {
                    objView = view;
                }
            }
            return objView;
        }

        /// <summary>
        /// Opening the add screen is handed to the main view.
        /// </summary>
        public void AddStaff()
        {
            MainView.Open_AddStaff();
        }

        /// <summary>
        /// Restores every selected row after the user confirms. An empty selection shows the
        /// MSG_DAT_006_R error instead.
        /// </summary>
        public void RestoreStaff()
        {
            IList selectedItems = ViewPage.m_dtGridStaffList.SelectedItems;
            if (selectedItems != null && selectedItems.Count > 0)
            {
                if (DialogHelper.ShowConfirmMessage(LanguageManager.GetResource("StaffRestoreConfirm")) == MessageBoxResult.Yes)
                {
                    try
                    {
                        // Sends staffID, not the staffCode shown in the grid. The service restores
                        // all of the ids in one call.
                        var staffIDs = selectedItems.Cast<StaffDTO>().Select(x => x.staffID);
                        dataService.restoreStaffs(staffIDs.ToArray());

                        // Reloads only after the service call returns without an exception, so a
                        // failure leaves the grid as it was.
                        Search();
                    }
                    catch (Exception ex)
                    {
                        // Business faults from the service are shown as translated error messages.
                        // Any other exception goes to the "Server Policy" exception handling
                        // policy.
                        FaultException<BriviRen.WSProxy.WcfUserService.BusinessException> fex = ex as FaultException<BriviRen.WSProxy.WcfUserService.BusinessException>;
                        if (fex != null)
                        {
                            DialogHelper.ShowErrorMessage(LanguageResource.GetLanguage(WSErrorCode.TranslateErrorCode(fex.Detail.errorCode)));
                        }
                        else if (fex == null)
                        {
                            ExceptionPolicy.HandleException(ex, "Server Policy");
                        }
                    }
                }
            }
            else
            {
                DialogHelper.ShowErrorMessage(LanguageManager.GetResource("MSG_DAT_006_R"));
            }
        }

        /// <summary>
        /// Mirrors RestoreStaff, with deleteStaffs, a different confirmation key and MSG_DAT_006
        /// for an empty selection.
        /// </summary>
        public void DeleteStaff()
        {
            IList selectedItems = ViewPage.m_dtGridStaffList.SelectedItems;
            if (selectedItems != null && selectedItems.Count > 0)
            {
                if (DialogHelper.ShowConfirmMessage(LanguageManager.GetResource("StaffDeleteConfirm")) == MessageBoxResult.Yes)
                {
                    try
                    {
                        var staffIDs = selectedItems.Cast<StaffDTO>().Select(x => x.staffID);
                        dataService.deleteStaffs(staffIDs.ToArray());

                        Search();
                    }
                    catch (Exception ex)
                    {
                        FaultException<BriviRen.WSProxy.WcfUserService.BusinessException> fex = ex as FaultException<BriviRen.WSProxy.WcfUserService.BusinessException>;
                        if (fex != null)
                        {
                            DialogHelper.ShowErrorMessage(LanguageResource.GetLanguage(WSErrorCode.TranslateErrorCode(fex.Detail.errorCode)));
                        }
                        else if (fex == null)
                        {
                            ExceptionPolicy.HandleException(ex, "Server Policy");
                        }
                    }
                }
            }
            else
            {
                DialogHelper.ShowErrorMessage(LanguageManager.GetResource("MSG_DAT_006"));
            }
        }

        /// <summary>
        /// Rebuilds the criteria from the current filter properties and forces page 1, so a new
        /// search never keeps the page the user was on.
        /// </summary>
        public void Search()
        {
            staffSearch = buildSearchCriteria();
            staffSearch.currentPage = 1;
            // Created on first use and reused afterwards. LoadData is queued as a job on it rather
            // than called on the caller's thread.
            if (loadingDispatcher == null)
            {
                loadingDispatcher = new CALDAVIODispatcher(true);
            }
            loadingDispatcher.AddJob(new JobWithoutParam(() =>
            {
                PagingObject.LoadData(staffSearch);
            }));
        }

        /// <summary>
        /// Returns a new criteria object each time, so any field not set keeps its default. Staff
        /// ID matches with "like"; first name, last name, telephone and nickname match with "eq".
        /// Each text is trimmed, and null or whitespace-only input leaves that filter null.
        /// </summary>
        private BriviRen.WSProxy.WcfUserService.staffSCO buildSearchCriteria()
        {
            BriviRen.WSProxy.WcfUserService.staffSCO staffSearch = new staffSCO();
            // Staff ID
            if (StaffID != null && StaffID.Trim().Length > 0)
                staffSearch.staffCode = new BriviRen.WSProxy.WcfUserService.searchTextVO() { like = StaffID.Trim() };
            else
                staffSearch.staffCode = null;

            // Counters
            if (Counters != null)
                staffSearch.counterCodes = Counters.Cast<inventoryVO>().Select(x => x.inventoryCode).ToArray();
            else
                staffSearch.counterCodes = null;

            // First name
            if (StaffName != null && StaffName.Trim().Length > 0)
                staffSearch.firstName = new BriviRen.WSProxy.WcfUserService.searchTextVO() { eq = StaffName.Trim() };
            else
                staffSearch.firstName = null;

            // Last name
            if (StaffLastName != null && StaffLastName.Trim().Length > 0)
                staffSearch.lastName = new BriviRen.WSProxy.WcfUserService.searchTextVO() { eq = StaffLastName.Trim() };
            else
                staffSearch.lastName = null;

            // Telephone
            if (StaffTelephone != null && StaffTelephone.Trim().Length > 0)
                staffSearch.telephone = new BriviRen.WSProxy.WcfUserService.searchTextVO() { eq = StaffTelephone.Trim() };
            else
                staffSearch.telephone = null;

            // Title (IN)
            if (StaffTitle != null && StaffTitle.Count > 0)
            {
                // Joins the items with ";", drops the trailing separator, then splits again:
                // ["CM","BA"] becomes "CM;BA;", then "CM;BA", then ["CM","BA"]. A code that itself
                // contains ";" would be split into several codes.
                string titleBuilder = "";
                for (int i = 0; i < StaffTitle.Count; i++)
                {
                    var temp = StaffTitle[i];
                    titleBuilder = titleBuilder + temp.ToString() + ";";
                }
                titleBuilder = titleBuilder.Substring(0, titleBuilder.Length - 1);
                staffSearch.titleCodes = new BriviRen.WSProxy.WcfUserService.searchTextVO() { @in = titleBuilder.Split(';') };
            }
            else
                staffSearch.titleCodes = null;

            // Nickname
            if (StaffEnglistName != null && StaffEnglistName.Trim().Length > 0)
                staffSearch.nickname = new BriviRen.WSProxy.WcfUserService.searchTextVO() { eq = StaffEnglistName.Trim() };
            else
                staffSearch.nickname = null;

            // Status
            if (SelectedStatus != null && !SelectedStatus.code.Equals(string.Empty))
            {
                // A non-numeric status code fails TryParse, and statusCode then stays null.
                int valueStatus = 0;
                if (int.TryParse(SelectedStatus.code, out valueStatus))
                {
                    staffSearch.statusCode = new BriviRen.WSProxy.WcfUserService.searchNumberVO()
                    {
                        eq = valueStatus,
                        eqSpecified = true
                    };
                }
            }
            else
            {
                staffSearch.statusCode = null;
            }

            // Delete status
            if (SelectedDeleteStatus != null && !SelectedDeleteStatus.code.Equals(string.Empty))
            {
                // A blank selection or a null one sets neither field. deleteFlagSpecified then
                // stays false, and the delete flag is left out of the request.
                if (selectedDeleteStatus.code.Equals("1"))
                {
                    staffSearch.deleteFlag = true;
                    staffSearch.deleteFlagSpecified = true;
                }
                else if (selectedDeleteStatus.code.Equals("0"))
                {
                    staffSearch.deleteFlag = false;
                    staffSearch.deleteFlagSpecified = true;
                }
            }

            return staffSearch;
        }

        /// <summary>
        /// Resets every filter to null, so the next Search sends no criteria at all, including no
        /// default title or status filter.
        /// </summary>
        public void ClearAll()
        {
            StaffID = null;
            StaffName = null;
            StaffLastName = null;
            StaffTelephone = null;
            StaffTitle = null;
            StaffEnglistName = null;
            Counters = null;
            SelectedStatus = null;
            SelectedDeleteStatus = null;
            // SelectedStatus raises no change notification, so the status combo box is cleared
            // directly on the UI thread.
            Execute.OnUIThread(() =>
            {
                ViewPage.cbStatus.SelectedItem = null;
            });

            // SelectedDeleteStatus raised its own notification through its setter. These calls
            // cover the auto-properties that cannot.
            NotifyOfPropertyChange(() => StaffID);
            NotifyOfPropertyChange(() => StaffName);
            NotifyOfPropertyChange(() => StaffLastName);
            NotifyOfPropertyChange(() => StaffTelephone);
            NotifyOfPropertyChange(() => StaffTitle);
            NotifyOfPropertyChange(() => StaffEnglistName);
            NotifyOfPropertyChange(() => Counters);
        }

        private string percentExport;

        public string PercentExport
        {
            get { return percentExport; }
            set
            {
                percentExport = value;
                NotifyOfPropertyChange("PercentExport");
            }
        }

        /// <summary>
        /// Checks the export permission, asks for a target file name, and runs Export on a new
        /// thread. A cancelled dialog returns an empty name and nothing happens.
        /// </summary>
        public void ExportToFile()
        {
            CheckPermission(ListOperationName_New.EXP_Staff);
            string fileName = DialogHelper.ShowSaveExcelFileDialog("StaffList");
            if (!string.IsNullOrEmpty(fileName))
            {
                Thread exportThread = new Thread(Export);
                exportThread.Start(fileName);
            }
        }

        /// <summary>
        /// Background export. Any exception hides the busy overlay and goes to the "General"
        /// exception policy instead of reaching the thread.
        /// </summary>
        public void Export(object obj)
        {
            IsBusy = Visibility.Visible;
            try
            {
            var strFileName = obj as string;
            Workbook workbook = new Workbook();
            // The template path is built from the process's current directory, so export depends
            // on that directory when it runs.
            string path = System.IO.Directory.GetCurrentDirectory() + "/ReportTemplate/Staff Report.xlsx";
            workbook.LoadDocument(path);

            // Uses the filter properties as they are now, not the staffSearch of the last Search,
            // so filters changed since the last search still apply.
            staffSCO criteria = buildSearchCriteria();

            // The grid's value converters are taken from application resources and reused for the
            // Gender, Marital and Status columns. They are called with null target type, parameter
            // and culture.
            GenderConverter genderConvert = Application.Current.FindResource("genderConverter") as GenderConverter;
            MaritalStatusConverter maritalConverter = Application.Current.FindResource("maritalConverter") as MaritalStatusConverter;
            StatusConverter statusConverter = Application.Current.FindResource("statusConverter") as StatusConverter;

            // Writes into a copy of the template sheet. The original is removed before saving, so
            // the output keeps the template's layout without changing the template file.
            Worksheet templateSheet = workbook.Worksheets[0];
            Worksheet sheet = workbook.Worksheets.Add();
            sheet.CopyFrom(templateSheet);

            staffVO[] staffList = dataService.searchStaff(criteria);
            // Row 1 holds the template's header, so data starts at row 2 and startIndex moves down
            // one row per staff.
            int startIndex = 2;
            staffList.Apply(x =>
            {
                StaffDTO staffDTO = StaffDTO.TransformToDTO(x);

                sheet.Cells["A" + startIndex].SetValue(staffDTO.staffCode);
                sheet.Cells["B" + startIndex].SetValue(staffDTO.lastName);
                sheet.Cells["C" + startIndex].SetValue(staffDTO.firstName);
                sheet.Cells["D" + startIndex].SetValue(staffDTO.nickname);

                // Years before 1900 cannot be held as a spreadsheet date serial. Such dates are
                // written as right-aligned "dd/MM" text, without a year; later dates are stored as
                // dates with a "dd/MM/yyyy" format.
                if (staffDTO.birthday != null)
                {
                    if (staffDTO.birthday.Value.Year < 1900)
                    {
                        sheet.Cells["E" + startIndex].SetValue(String.Format("{0}/{1}", staffDTO.birthday.Value.Day.ToString().PadLeft(2, '0'), staffDTO.birthday.Value.Month.ToString().PadLeft(2, '0')));
                        sheet.Cells["E" + startIndex].Alignment.Horizontal = SpreadsheetHorizontalAlignment.Right;
                    }
                    else
                    {
                        sheet.Cells["E" + startIndex].SetValue(staffDTO.birthday);
                        sheet.Cells["E" + startIndex].NumberFormat = "dd/MM/yyyy";
                    }
                }
                sheet.Cells["F" + startIndex].SetValue(genderConvert.Convert(staffDTO.gender, null, null, null).ToString());
                sheet.Cells["G" + startIndex].SetValue(staffDTO.nationality);
                sheet.Cells["H" + startIndex].SetValue(maritalConverter.Convert(staffDTO.maritalStatus, null, null, null).ToString());
                sheet.Cells["I" + startIndex].SetValue(staffDTO.pid);
                sheet.Cells["J" + startIndex].SetValue(staffDTO.pidIssuedBy);
                if (staffDTO.pidIssuedDate != null)
                {
                    if (staffDTO.pidIssuedDate.Value.Year < 1900)
                    {
                        sheet.Cells["K" + startIndex].SetValue(String.Format("{0}/{1}", staffDTO.pidIssuedDate.Value.Day.ToString().PadLeft(2, '0'), staffDTO.pidIssuedDate.Value.Month.ToString().PadLeft(2, '0')));
                        sheet.Cells["K" + startIndex].Alignment.Horizontal = SpreadsheetHorizontalAlignment.Right;
                    }
                    else
                    {
                        sheet.Cells["K" + startIndex].SetValue(staffDTO.pidIssuedDate);
                        sheet.Cells["K" + startIndex].NumberFormat = "dd/MM/yyyy";
                    }
                }

                sheet.Cells["L" + startIndex].SetValue(staffDTO.address1);
                sheet.Cells["M" + startIndex].SetValue(staffDTO.address2);
                sheet.Cells["N" + startIndex].SetValue(staffDTO.tel1);
                sheet.Cells["O" + startIndex].SetValue(staffDTO.tel2);
                sheet.Cells["P" + startIndex].SetValue(staffDTO.tel3);
                sheet.Cells["Q" + startIndex].SetValue(staffDTO.email1);
                sheet.Cells["R" + startIndex].SetValue(staffDTO.email2);
                sheet.Cells["S" + startIndex].SetValue(staffDTO.title);
                sheet.Cells["T" + startIndex].SetValue(staffDTO.brand);
                // Column Y is left empty. Import reads a password from that column, but export
                // never writes one.
                sheet.Cells["U" + startIndex].SetValue(staffDTO.counterCodes);
                sheet.Cells["V" + startIndex].SetValue(staffDTO.managerCode);
                sheet.Cells["W" + startIndex].SetValue(staffDTO.joinDate);
                sheet.Cells["W" + startIndex].NumberFormat = "dd/MM/yyyy";
                sheet.Cells["X" + startIndex].SetValue(staffDTO.userName);

                // Role names are joined with "; ": ["A","B","C"] becomes "A; B; C". An empty or
                // null list leaves Z blank.
                var roleName = staffDTO.roleNames;
                if (roleName != null && roleName.Count() > 0)
                {
                    sheet.Cells["Z" + startIndex].SetValue(roleName.Aggregate((y, z) => string.Format("{0}; {1}", y, z)));
                }
                sheet.Cells["AA" + startIndex].SetValue(statusConverter.Convert(staffDTO.accountStatus, null, null, null).ToString());

                // The update date is written only for staff whose status is 0. Other rows leave AB
                // blank.
                if (staffDTO.status == 0)
                {
                    sheet.Cells["AB" + startIndex].SetValue(staffDTO.updateDate);
                    sheet.Cells["AB" + startIndex].NumberFormat = "dd/MM/yyyy";
                }

                startIndex++;
            });

            // Borders the filled block: three staff fill rows 2 to 4, startIndex ends at 5, and
            // the range is "A2:AB4".
            string rangeValue = string.Format("A2:AB{0}", startIndex - 1);
            ReportUtils.DecoratorRange(sheet, new string[] { rangeValue }, System.Drawing.Color.WhiteSmoke, BorderLineStyle.Thin);

            // Autofit column with
            sheet.Columns["B"].AutoFitColumns();
            sheet.Columns["E"].AutoFitColumns();
            sheet.Columns["L"].AutoFitColumns();
            sheet.Columns["Q"].AutoFitColumns();
            sheet.Columns["R"].AutoFitColumns();

            // Drops the original template sheet at index 0, so the saved file holds only the
            // filled copy.
            workbook.Worksheets.RemoveAt(0);
            workbook.SaveDocument(strFileName);
            // The busy flag is cleared on this worker thread. The completion message is marshalled
            // to the UI thread, because dialogs must be shown there.
            IsBusy = Visibility.Hidden;
            Execute.OnUIThread(() =>
            {
                DialogHelper.ShowInformationMessage(LanguageResource.GetLanguage("MSG_EXP_002"));
            });
            }
            catch (Exception ex)
            {
                IsBusy = Visibility.Hidden;
                ExceptionPolicy.HandleException(ex, "General");
            }
        }

        /// <summary>
        /// The user picks a workbook and a validation code is checked. Parsing and the service call
        /// then run as a job on importDispatcher, while the busy overlay stays up.
        /// </summary>
        public void ImportStaff()
        {
            try
            {
                OpenFileDialog openFileDlg = new OpenFileDialog();
                openFileDlg.DefaultExt = ".xlsx;.xls";
                openFileDlg.Filter = "Excel files (*.xls; *.xlsx)|*.xls;*xlsx";
                bool? res = DialogHelper.ShowOpenFileDialog(openFileDlg);

                if (res.HasValue && res.Value)
                {
                    // Result 0 shows a file-not-found error and 1 shows MSG_IMP_003; both stop
                    // here. Any other value goes ahead with the import.
                    int valueImport = ValidateUtils.ValidateExcelFileImport(openFileDlg);
                    if (valueImport == 0)
                    {
                        DialogHelper.ShowErrorMessage(LanguageResource.FileNotFound);

                        return;
                    }
                    else if (valueImport == 1)
                    {
                        DialogHelper.ShowErrorMessage(LanguageResource.MSG_IMP_003);

                        return;
                    }

                    this.IsBusy = Visibility.Visible;
                    importDispatcher.AddJob(new JobWithoutParam(() =>
                    {
                        try
                        {
                            // Only the first worksheet of the chosen file is read, through the
                            // SpreadsheetGear factory.
                            IWorksheet rangeStates = Factory.GetWorkbook(openFileDlg.FileName).Worksheets[0];
                            var staffImport = new StaffImportModel();

                            staffImport.staffRuleImportList = getListStaffRuleFromWordsheet(BEGIN_GET_DATA_VALUE, rangeStates);

                            // The import model is sent as UTF-8 bytes of its XML form, wrapped in
                            // a dataFile together with a job id from the master data service.
                            string xmlSerializer = XMLUtil.SerializeToXml(staffImport);
                            byte[] bData = System.Text.Encoding.UTF8.GetBytes(xmlSerializer);
                            dataFile dtFile = new dataFile();
                            dtFile.file = bData;
                            long jobId = BriviRen.Framework.CALDAVIOUnityContainer.Current.GetInstance<BriviRen.Services.MasterDataServices.ISSMMasterDataService>().addJob();
                            importStaff staff = new importStaff();
                            staff.arg0 = dtFile;
                            staff.arg1 = jobId;

                            var dataServiceImportStaff = BriviRen.Framework.CALDAVIOUnityContainer.Current.GetInstance<BriviRen.Services.UserServices.IUserService>();
                            // A non-empty result is a list of row errors. These are shown in a
                            // dialog on the UI dispatcher, and the list is not reloaded.
                            var errorList = dataServiceImportStaff.importStaff(staff);
                            if (errorList != null && errorList.Count() > 0)
                            {
                                System.Action showDLgErr = () =>
                                {
                                    MainView.WindowManager.ShowDialog(new ErrorImportDlgModel(errorList));
                                };
                                UIDispatcher.BeginInvoke(showDLgErr);
                                IsBusy = Visibility.Hidden;

                                return;
                            }

                            IsBusy = Visibility.Hidden;
                            Execute.OnUIThread(() =>
                            {
                                DialogHelper.ShowInformationMessage(LanguageResource.MSG_IMP_005);
                            });

                            // Reloads the grid only after an import with no errors.
                            Search();
                        }
                        catch (Exception ex)
                        {
                            // Parsing or service failures inside the job are logged through the
                            // "General" policy, and the user sees MSG_IMP_006 on the UI thread.
                            IsBusy = Visibility.Hidden;
                            ExceptionPolicy.HandleException(ex, "General");
                            Execute.OnUIThread(() =>
                            {
                                DialogHelper.ShowErrorMessage(LanguageResource.MSG_IMP_006);
                            });
                        }
                    }));
                }
            }
            catch (Exception ex)
            {
                // Catches failures while choosing or validating the file, which run on the calling
                // thread, before any job is queued.
                IsBusy = Visibility.Hidden;
                ExceptionPolicy.HandleException(ex, "General");
                DialogHelper.ShowErrorMessage(LanguageResource.MSG_IMP_006);
            }
        }

        /// <summary>
        /// Reads rows from the given index until the COUNTA formula finds no value in columns A to
        /// X. A row that has values only in Y to AA therefore counts as empty and ends the scan.
        /// Each row becomes one StaffRuleImportModel, with its cells read as strings.
        /// </summary>
        private List<StaffRuleImportModel> getListStaffRuleFromWordsheet(int index, IWorksheet staffReader)
        {
            List<StaffRuleImportModel> StaffRuleImportList = new List<StaffRuleImportModel>();
            StaffRuleImportModel staffRule;
            string strRangeCheck = string.Empty;

            do
            {
                strRangeCheck = String.Format(RANGE_CHECK_EMPTY_VALUE, index);
                // EvaluateValue returns the formula result as an object holding a number, which is
                // cast to double and compared with 0.
                if ((double)staffReader.EvaluateValue(strRangeCheck) == 0)
                {
                    break;
                }
                staffRule = new StaffRuleImportModel();
                staffRule.staffId = getStringValueFromCell(staffReader, "A" + index);
                staffRule.lastNMiddleName = getStringValueFromCell(staffReader, "B" + index);
                staffRule.firstName = getStringValueFromCell(staffReader, "C" + index);
                staffRule.englishName = getStringValueFromCell(staffReader, "D" + index);
                // Date columns E, K and W go through getDateStringValueFromCell, so they reach the
                // service as "dd/MM/yyyy" text.
                staffRule.DOB = getDateStringValueFromCell(staffReader, "E" + index);
                staffRule.gender = getStringValueFromCell(staffReader, "F" + index);
                staffRule.nationality = getStringValueFromCell(staffReader, "G" + index);
                staffRule.marialStatus = getStringValueFromCell(staffReader, "H" + index);
                staffRule.pid = getStringValueFromCell(staffReader, "I" + index);
                staffRule.pidIssuedBy = getStringValueFromCell(staffReader, "J" + index);
                staffRule.pidIssuedDate = getDateStringValueFromCell(staffReader, "K" + index);
                staffRule.permanentAddress = getStringValueFromCell(staffReader, "L" + index);
                staffRule.temporaryAddress = getStringValueFromCell(staffReader, "M" + index);
                staffRule.homeTel = getStringValueFromCell(staffReader, "N" + index);
                staffRule.mobile = getStringValueFromCell(staffReader, "O" + index);
                staffRule.mobile2 = getStringValueFromCell(staffReader, "P" + index);
                staffRule.personalEmail = getStringValueFromCell(staffReader, "Q" + index);
                staffRule.officeEmail = getStringValueFromCell(staffReader, "R" + index);
                staffRule.title = getStringValueFromCell(staffReader, "S" + index);
                staffRule.brands = getStringValueFromCell(staffReader, "T" + index);
                staffRule.counters = getStringValueFromCell(staffReader, "U" + index);
                staffRule.lineManager = getStringValueFromCell(staffReader, "V" + index);
                staffRule.joinDate = getDateStringValueFromCell(staffReader, "W" + index);
                staffRule.userName = getStringValueFromCell(staffReader, "X" + index);
                staffRule.password = getStringValueFromCell(staffReader, "Y" + index);
                staffRule.userRole = getStringValueFromCell(staffReader, "Z" + index);

                // An empty cell yields an empty string, which getStatus maps to -1.
                string statusText = getStringValueFromCell(staffReader, "AA" + index);
                staffRule.status = getStatus(statusText.Trim());
                StaffRuleImportList.Add(staffRule);
                index++;
            } while (true);

            return StaffRuleImportList;
        }

        /// <summary>
        /// A non-empty cell whose value parses as a double is read as an OLE automation date and
        /// formatted as "dd/MM/yyyy". Text such as "abc" fails the parse and gives an empty string.
        /// </summary>
        private string getDateStringValueFromCell(IWorksheet staffReader, string key)
        {
            string returnVal = string.Empty;
            double valueTime;
            if (!String.IsNullOrEmpty(getStringValueFromCell(staffReader, key)) && double.TryParse(staffReader.Cells[key].Value.ToString(), out valueTime))
            {
                returnVal = DateTime.FromOADate(valueTime).ToString("dd/MM/yyyy");
            }
            return returnVal;
        }

        /// <summary>
        /// Returns the cell value's ToString form, or an empty string when the cell is empty. The
        /// result is never null.
        /// </summary>
        private string getStringValueFromCell(IWorksheet staffReader, string key)
        {
            string returnVal = string.Empty;
            if (staffReader.Cells[key].Value != null)
            {
                returnVal = staffReader.Cells[key].Value.ToString();
            }
            return returnVal;
        }

        /// <summary>
        /// Case-insensitive match: "active" gives 1 and "DEACTIVE" gives 0. Any other text,
        /// including an empty string, gives -1.
        /// </summary>
        private int getStatus(string status)
        {
            int returnValue = -1;
            if (string.Compare(status, STATUS_ACTIVE, true) == 0)
            {
                returnValue = 1;
            }
            else if (string.Compare(status, STATUS_DEACTIVE, true) == 0)
            {
                returnValue = 0;
            }
            return returnValue;
        }
    }
}
