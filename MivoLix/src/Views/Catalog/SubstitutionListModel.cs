/*
 * Backs a tab that shows two paged grids: substitution requests and item substitutions. Each grid
 * has its own filter fields and its own status choices, and the filtered item substitutions can be
 * exported to an Excel workbook. The constructor reads permissions, wires two pagers whose Change
 * events refill the bound lists, and queues InitData, which loads both status lists and runs both
 * searches. Each search turns its filter fields into a search object and hands it to its pager.
 * The export reruns the item search page by page against the data service and writes every row
 * into a template sheet.
 */
#region

using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.ServiceProcess;
using System.Windows;
using System.Windows.Threading;
using Caliburn.Micro;
using BriviRen.Framework;
using BriviRen.ServicesInterface.MDITab;
using BriviRen.Services.CatalogServices;
using BriviRen.Services.MasterDataServices;
using BriviRen.UserCtrls.DialogHelper;
using BriviRen.WSProxy.WcfCatalogService;
using BriviRen.WSProxy.WcfMasterDataService;
using MivoLix.Views.Common;
using DevExpress.Spreadsheet;
using Microsoft.Win32;
using System.IO;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using searchNumberVO = BriviRen.WSProxy.WcfCatalogService.searchNumberVO;

#endregion

namespace MivoLix.Views.Catalog
{
    #region using

    #endregion using

    /// <summary>
    /// Tab view model bound to ICatalogService; dataService, securityService, logWriter, IsBusy,
    /// MainView and UIDispatcher are not declared here, so they come from MDITabViewBase.
    /// </summary>
    public class SubstitutionListModel : MDITabViewBase<ICatalogService>
    {
        #region Private Variables

        /// <summary>
        /// Three job queues. initDispatcher runs InitData once, subRequestDispatcher carries both
        /// search commands, and subItemDispatcher carries export jobs.
        /// </summary>
        private CALDAVIODispatcher initDispatcher;
        private CALDAVIODispatcher subRequestDispatcher;
        private CALDAVIODispatcher subItemDispatcher;

        /// <summary>
        /// Bound grid contents, replaced wholesale by the pager Change handlers rather than edited
        /// in place.
        /// </summary>
        private BindableCollection<substitutionRequestVO> subRequestList;
        private substitutionRequestVO subRequestSelected;
        /// <summary>
        /// The pagers own the current page and the search object; a page change on either raises
        /// Change with that page's rows.
        /// </summary>
        private PagingFunction<itemSubstitutionVO, ICatalogService, itemSubstitutionSCO> itemPagingObject;
        private BindableCollection<itemSubstitutionVO> subItemList;
        private PagingFunction<substitutionRequestVO, ICatalogService, substitutionRequestSCO> requestPagingObject;

        #endregion

        #region Search Creteria

        // Sub Request
        private string oldMaterialCode_SubReq;
        private string oldMaterialName_SubReq;
        private string newMaterialCode_SubReq;
        private string newMaterialName_SubReq;
        private DateTime? createdDateFrom_SubReq;
        private DateTime? createdDateTo_SubReq;
        private string requestNo_SubReq;
        /// <summary>
        /// Holds the entries picked from StatusList_SubReq; only typeVO entries are turned into
        /// status codes by GetSubRequestSearchCondition.
        /// </summary>
        private IList status_SubReq;

        // Sub Item
        private string oldMaterialCode_SubItem;
        private string oldMaterialName_SubItem;
        private string newMaterialCode_SubItem;
        private string newMaterialName_SubItem;
        private IList status_SubItem;

        /// <summary>
        /// Choices for the two status pickers, filled by InitData; each stays an empty collection
        /// if the master data lookup returns nothing.
        /// </summary>
        private BindableCollection<typeVO> statusList_SubItem;
        private BindableCollection<typeVO> statusList_SubReq;

        /// <summary>
        /// Raw delete permission from Authentication; the public CanDelete adds selection and
        /// status conditions on top of it.
        /// </summary>
        private bool canDelete;
        /// <summary>
        /// Set while an export is queued or running, so a second ExportToFile call returns at once;
        /// every exit of the export path clears it again.
        /// </summary>
        private bool exporting;

        #endregion

        #region Properties

        // Sub Request
        public BindableCollection<substitutionRequestVO> SubRequestList
        {
            get { return subRequestList; }
            set
            {
                subRequestList = value;
                NotifyOfPropertyChange(() => SubRequestList);
            }
        }

        /// <summary>
        /// Changing the selection also raises CanDelete, because CanDelete reads the selected
        /// request's status.
        /// </summary>
        public substitutionRequestVO SubRequestSelected
        {
            get { return subRequestSelected; }
            set
            {
                subRequestSelected = value;
                NotifyOfPropertyChange(() => SubRequestSelected);
                // Without this notification the delete command would keep the enabled state of the
                // previous selection.
                NotifyOfPropertyChange(() => CanDelete);
            }
        }

        /// <summary>
        /// Pager for the item grid; ItemPagingObject_Change copies each page it loads into
        /// SubItemList.
        /// </summary>
        public PagingFunction<itemSubstitutionVO, ICatalogService, itemSubstitutionSCO> ItemPagingObject
        {
            get { return itemPagingObject; }
            set
            {
                itemPagingObject = value;
                NotifyOfPropertyChange(() => ItemPagingObject);
            }
        }

        // Sub Item
        public BindableCollection<itemSubstitutionVO> SubItemList
        {
            get { return subItemList; }
            set
            {
                subItemList = value;
                NotifyOfPropertyChange(() => SubItemList);
            }
        }

        /// <summary>
        /// Pager for the request grid; RequestPagingObject_Change copies each page it loads into
        /// SubRequestList.
        /// </summary>
        public PagingFunction<substitutionRequestVO, ICatalogService, substitutionRequestSCO> RequestPagingObject
        {
            get { return requestPagingObject; }
            set
            {
                requestPagingObject = value;
                NotifyOfPropertyChange(() => RequestPagingObject);
            }
        }

        // Sub Request
        public string OldMaterialCode_SubReq
        {
            get { return oldMaterialCode_SubReq; }
            set
            {
                oldMaterialCode_SubReq = value;
                NotifyOfPropertyChange(() => OldMaterialCode_SubReq);
            }
        }

        public string OldMaterialName_SubReq
        {
            get { return oldMaterialName_SubReq; }
            set
            {
                oldMaterialName_SubReq = value;
                NotifyOfPropertyChange(() => OldMaterialName_SubReq);
            }
        }

        public string NewMaterialCode_SubReq
        {
            get { return newMaterialCode_SubReq; }
            set
            {
                newMaterialCode_SubReq = value;
                NotifyOfPropertyChange(() => NewMaterialCode_SubReq);
            }
        }

        public string NewMaterialName_SubReq
        {
            get { return newMaterialName_SubReq; }
            set
            {
                newMaterialName_SubReq = value;
                NotifyOfPropertyChange(() => NewMaterialName_SubReq);
            }
        }

        public DateTime? CreatedDateFrom_SubReq
        {
            get { return createdDateFrom_SubReq; }
            set
            {
                createdDateFrom_SubReq = value;
                NotifyOfPropertyChange(() => CreatedDateFrom_SubReq);
            }
        }

        public DateTime? CreatedDateTo_SubReq
        {
            get { return createdDateTo_SubReq; }
            set
            {
                createdDateTo_SubReq = value;
                NotifyOfPropertyChange(() => CreatedDateTo_SubReq);
            }
        }

        public string RequestNo_SubReq
        {
            get { return requestNo_SubReq; }
            set
            {
                requestNo_SubReq = value;
                NotifyOfPropertyChange(() => RequestNo_SubReq);
            }
        }

        /// <summary>
        /// Bound to a multi-select control; null or empty means no status filter.
        /// </summary>
        public IList Status_SubReq
        {
            get { return status_SubReq; }
            set
            {
                status_SubReq = value;
                NotifyOfPropertyChange(() => Status_SubReq);
            }
        }

        // Sub Item
        public string OldMaterialCode_SubItem
        {
            get { return oldMaterialCode_SubItem; }
            set
            {
                oldMaterialCode_SubItem = value;
                NotifyOfPropertyChange(() => OldMaterialCode_SubItem);
            }
        }

        public string OldMaterialName_SubItem
        {
            get { return oldMaterialName_SubItem; }
            set
            {
                oldMaterialName_SubItem = value;
                NotifyOfPropertyChange(() => OldMaterialName_SubItem);
            }
        }

        public string NewMaterialCode_SubItem
        {
            get { return newMaterialCode_SubItem; }
            set
            {
                newMaterialCode_SubItem = value;
                NotifyOfPropertyChange(() => NewMaterialCode_SubItem);
            }
        }

        public string NewMaterialName_SubItem
        {
            get { return newMaterialName_SubItem; }
            set
            {
                newMaterialName_SubItem = value;
                NotifyOfPropertyChange(() => NewMaterialName_SubItem);
            }
        }

        /// <summary>
        /// Same role as Status_SubReq for the item grid; null or empty means no status filter.
        /// </summary>
        public IList Status_SubItem
        {
            get { return status_SubItem; }
            set
            {
                status_SubItem = value;
                NotifyOfPropertyChange(() => Status_SubItem);
            }
        }

        public BindableCollection<typeVO> StatusList_SubItem
        {
            get { return statusList_SubItem; }
            set
            {
                statusList_SubItem = value;
                NotifyOfPropertyChange(() => StatusList_SubItem);
            }
        }

        public BindableCollection<typeVO> StatusList_SubReq
        {
            get { return statusList_SubReq; }
            set
            {
                statusList_SubReq = value;
                NotifyOfPropertyChange(() => StatusList_SubReq);
            }
        }

        /// <summary>
        /// Plain auto-properties raise no change event by themselves, so Authentication raises it
        /// for them after assigning.
        /// </summary>
        public bool CanAdd { get; set; }

        public bool CanEdit { get; set; }

        /// <summary>
        /// True only when the user holds delete permission, a request is selected and that request
        /// has status code 1. For example, a permitted user who selects a request with status 2
        /// gets false.
        /// </summary>
        public bool CanDelete
        {
            get
            {
                // The null test reads the property but the status test reads the field; both hold
                // the same value because the setter assigns the field first.
                if (canDelete && SubRequestSelected != null && subRequestSelected.requestStatus == 1)
                {
                    return true;
                }

                return false;
            }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Order matters here. Permissions are read first, then the pagers and empty collections
        /// are built, and only then is InitData queued, so the Change handlers never call Clear on
        /// a null list.
        /// </summary>
        public SubstitutionListModel()
        {
            Authentication();
          
            // The two strings name the service operations the pager calls to fetch a page and to
            // count rows. They match the item-side operations that DoGetDataToExport calls
            // directly.
            this.RequestPagingObject = new PagingFunction<substitutionRequestVO, ICatalogService, substitutionRequestSCO>(Constants.MAX_RECORD, "SearchSubstitutionRequest", "CountSubstitutionRequest");
            this.RequestPagingObject.isCheckDeleteFlag = true;
            // Change delivers each loaded page and BusyChange toggles the shared busy indicator.
            RequestPagingObject.Change += RequestPagingObject_Change;
            RequestPagingObject.BusyChange += BusyChanged;

            this.ItemPagingObject = new PagingFunction<itemSubstitutionVO, ICatalogService, itemSubstitutionSCO>(Constants.MAX_RECORD, "SearchItemSubstitution", "CountItemSubstitution");
            this.ItemPagingObject.isCheckDeleteFlag = true;
            ItemPagingObject.Change += ItemPagingObject_Change;
            ItemPagingObject.BusyChange += BusyChanged;

            // The true argument is passed to all three dispatchers alike; ExportToFile recreates
            // subItemDispatcher the same way if it is null.
            subRequestDispatcher = new CALDAVIODispatcher(true);
            subItemDispatcher = new CALDAVIODispatcher(true);
            initDispatcher = new CALDAVIODispatcher(true);

            this.StatusList_SubItem = new BindableCollection<typeVO>();
            this.StatusList_SubReq = new BindableCollection<typeVO>();
            this.SubItemList = new BindableCollection<itemSubstitutionVO>();
            this.SubRequestList = new BindableCollection<substitutionRequestVO>();

            // Queued last, so the status lists and the first page of both grids load after
            // construction has finished.
            this.initDispatcher.AddJob(new JobWithoutParam(this.InitData));
        }

        #endregion

        /// <summary>
        /// Maps the pager's busy flag onto the base class's Visibility-typed IsBusy, collapsing
        /// rather than hiding so the indicator takes no layout space.
        /// </summary>
        private void BusyChanged(bool isVisible)
        {
            if (isVisible)
            {
                IsBusy = Visibility.Visible;
            }
            else
            {
                IsBusy = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Reads the four substitution permissions once, at construction; a later permission change
        /// is not picked up by this view.
        /// </summary>
        private void Authentication()
        {
            CanAdd = securityService.Authorize(ListOperationName_New.A_Substitution);
            CanEdit = securityService.Authorize(ListOperationName_New.E_Substitution);
            canDelete = securityService.Authorize(ListOperationName_New.D_Substitution);
            CanExport = securityService.Authorize(ListOperationName_New.EXP_Substitution);
            NotifyOfPropertyChange(() => CanAdd);
            NotifyOfPropertyChange(() => CanEdit);
            // CanDelete has no setter, so this only asks bindings to re-read its computed value.
            NotifyOfPropertyChange(() => CanDelete);
            NotifyOfPropertyChange(() => CanExport);
        }

        #region Methods for Sub Request

        /// <summary>
        /// If subRequestDispatcher is still busy, the request is dropped silently rather than
        /// queued. A click during a running search therefore does nothing.
        /// </summary>
        public void SearchSubRequest()
        {
            if (!this.subRequestDispatcher.IsRunning)
            {
                this.subRequestDispatcher.AddJob(
                    new JobWithoutParam(
                        () =>
                            {
                                // Busy is set around the call, while the pager also raises
                                // BusyChange for its own loading.
                                this.IsBusy = Visibility.Visible;
                                this.GetSubRequestData();
                                this.IsBusy = Visibility.Collapsed;
                            }
                        )
                    );
            }
        }

        /// <summary>
        /// Queues on subRequestDispatcher, the same dispatcher as SearchSubRequest. While either
        /// search runs, the other command is ignored.
        /// </summary>
        public void SearchSubItem()
        {
            if (!this.subRequestDispatcher.IsRunning)
            {
                this.subRequestDispatcher.AddJob(
                    new JobWithoutParam(
                        () =>
                            {
                                this.IsBusy = Visibility.Visible;
                                this.GetSubItemData();
                                this.IsBusy = Visibility.Collapsed;
                            }
                        )
                    );
            }
        }

        /// <summary>
        /// Only resets the fields; the grid keeps its rows until the next SearchSubRequest.
        /// </summary>
        public void ClearSubRequestSearchCondition()
        {
            this.OldMaterialCode_SubReq = string.Empty;
            this.OldMaterialName_SubReq = string.Empty;
            this.NewMaterialCode_SubReq = string.Empty;
            this.NewMaterialName_SubReq = string.Empty;
            // Null, not an empty list, so the status test in GetSubRequestSearchCondition skips
            // the filter.
            this.Status_SubReq = null;
            this.RequestNo_SubReq = string.Empty;
            this.CreatedDateFrom_SubReq = null;
            this.CreatedDateTo_SubReq = null;
        }

        /// <summary>
        /// Only resets the item filter fields; the item grid keeps its rows until the next search.
        /// </summary>
        public void ClearSubItemSearchCondition()
        {
            this.OldMaterialCode_SubItem = string.Empty;
            this.OldMaterialName_SubItem = string.Empty;
            this.NewMaterialCode_SubItem = string.Empty;
            this.NewMaterialName_SubItem = string.Empty;
            this.Status_SubItem = null;
        }

        /// <summary>
        /// OnSelectedRequest
        /// </summary>
        public void OnSelectedRequest()
        {
            // Opening a request for editing needs edit permission; without it the double click
            // does nothing.
            if (!this.CanEdit)
            {
                return;
            }
            try
            {
                if (this.SubRequestSelected != null)
                {
                    // Opens a new editor tab for the selected request through
                    // MainView.ActivateItem.
                    var view = new CreateSubstitutionServiceViewModel();
                    view.InitRequest(this.subRequestSelected);
                    MainView.ActivateItem(view);
                }
            }
            catch (Exception ex)
            {
                // Logs the full exception text to the General category before rethrowing it to the
                // caller.
                this.logWriter.Write(string.Format("Exception when doubleclick on substitution request, exception{0}", ex.ToString()), "General", 1);
                throw ex;
            }
        }

        /// <summary>
        /// DeleteSubRequest
        /// </summary>
        public void DeleteSubRequest()
        {
            // CanDelete already requires a selection with status code 1, so the null check below
            // only guards a change between the two reads.
            if (!this.CanDelete)
            {
                return;
            }

            try
            {
                if (this.subRequestSelected != null)
                {
                    // The service call runs only after the user answers Yes to the confirmation.
                    var dialogResult = DialogHelper.ShowConfirmMessage(LanguageResource.GetLanguage("DeleteCommonMessage"));
                    if (dialogResult == MessageBoxResult.Yes)
                    {
                        // Deletes by id on the calling thread, then reloads the grid. If a search
                        // is already running, SearchSubRequest drops the refresh and the deleted
                        // row stays visible until the next search.
                        this.dataService.DeleteSubstitutionRequest(this.subRequestSelected.substitutionRequestId);
                        this.SearchSubRequest();
                    }
                }
            }
            catch (Exception ex)
            {
                this.logWriter.Write(string.Format("Exception when delete substitution request, exception{0}", ex.ToString()), "General", 1);
                throw ex;
            }
        }

        #endregion

        #region Init Data

        /// <summary>
        /// Runs once on initDispatcher. It loads both status pickers from master data, then fills
        /// both grids with unfiltered searches, because all filter fields are still unset at this
        /// point.
        /// </summary>
        private void InitData()
        {
            this.IsBusy = Visibility.Visible;

            var masterData = CALDAVIOUnityContainer.Current.GetInstance<ISSMMasterDataService>();
            typeVO[] status = masterData.GetTypeByClass("SUB_REQUEST_STATUS");

            // A null or empty result leaves the empty collection created in the constructor, so
            // the picker simply shows no choices.
            if (status != null && status.Count() > 0)
            {
                this.StatusList_SubReq = new BindableCollection<typeVO>(status);
            }

            typeVO[] subStatus = masterData.GetTypeByClass(Constants.STATUS);

            if (subStatus != null && subStatus.Count() > 0)
            {
                this.StatusList_SubItem = new BindableCollection<typeVO>(subStatus);
            }

            // Request grid first, then item grid, one after the other. Each empty result shows its
            // own no-data message, so a fresh install can show two in a row.
            this.GetSubRequestData();

            this.GetSubItemData();

            this.IsBusy = Visibility.Collapsed;
        }

        #endregion

        #region for Sub Request

        /// <summary>
        /// Pager callback: the current list is cleared first, so an empty result leaves the grid
        /// empty. Rows are swapped in as a new collection, which raises SubRequestList change once
        /// instead of once per row.
        /// </summary>
        private void RequestPagingObject_Change(IList list)
        {
            this.SubRequestList.Clear();
            if (list != null && list.Count > 0)
            {
                var newList = list.Cast<substitutionRequestVO>();
                this.SubRequestList = new BindableCollection<substitutionRequestVO>(newList);
            }
            else
            {
                // Show messagebox
                DialogHelper.ShowInformationMessage(LanguageResource.GetLanguage("MSG_DAT_001"));
            }
        }

        /// <summary>
        /// Builds the search object from the current fields and hands it to the pager, which
        /// fetches and raises Change.
        /// </summary>
        private void GetSubRequestData()
        {
            var searchCondition = this.GetSubRequestSearchCondition();
            this.RequestPagingObject.LoadData(searchCondition);
        }

        /// <summary>
        /// Translates filled filter fields into a substitutionRequestSCO. Unfilled criteria stay
        /// null. Null, empty or whitespace-only text is skipped.
        /// </summary>
        private substitutionRequestSCO GetSubRequestSearchCondition()
        {
            var searchCondition = new substitutionRequestSCO();

            // Material codes match exactly through eq, while names and the request number go
            // through like.
            if (!string.IsNullOrWhiteSpace(this.oldMaterialCode_SubReq))
            {
                searchCondition.sku = new searchTextVO();
                searchCondition.sku.eq = this.oldMaterialCode_SubReq;
            }

            if (!string.IsNullOrWhiteSpace(this.newMaterialCode_SubReq))
            {
                searchCondition.substitutionSku = new searchTextVO();
                searchCondition.substitutionSku.eq = this.newMaterialCode_SubReq;
            }

            if (!string.IsNullOrWhiteSpace(this.oldMaterialName_SubReq))
            {
                searchCondition.itemName = new searchTextVO();
                searchCondition.itemName.like = this.oldMaterialName_SubReq;
            }

            if (!string.IsNullOrWhiteSpace(this.newMaterialName_SubReq))
            {
                searchCondition.substitutionName = new searchTextVO();
                searchCondition.substitutionName.like = this.newMaterialName_SubReq;
            }

            // Each selected typeVO's code is parsed as an integer and sent as a double? in an "in"
            // list. For example, picks with codes "1" and "3" give in = {1, 3}. A code that is not
            // an integer string makes int.Parse throw.
            if (this.status_SubReq != null && this.status_SubReq.Count > 0)
            {
                var statusList = new List<double?>();
                (this.status_SubReq as IList<object>).Apply(
                    x =>
                    {
                        typeVO type = x as typeVO;
                        if (type != null)
                        {
                            statusList.Add(int.Parse(type.code));
                        }
                    });
                searchCondition.status = new searchNumberVO();
                searchCondition.status.@in = statusList.ToArray();
            }

            // The Specified flags must be set alongside each value, or the bound is left out of
            // the request.
            if (this.createdDateFrom_SubReq.HasValue)
            {
                searchCondition.createDate = new searchDateVO();
                searchCondition.createDate.ge = this.createdDateFrom_SubReq.Value;
                searchCondition.createDate.geSpecified = true;
            }

            // Reuses the createDate object from the From bound when there is one. If only To is
            // set, a fresh object carries just le, giving an open-ended range.
            if (this.createdDateTo_SubReq.HasValue)
            {
                if (searchCondition.createDate == null)
                {
                    searchCondition.createDate = new searchDateVO();
                }

                searchCondition.createDate.le = this.createdDateTo_SubReq.Value;
                searchCondition.createDate.leSpecified = true;
            }

            if (!string.IsNullOrWhiteSpace(this.requestNo_SubReq))
            {
                searchCondition.requestNumber = new searchTextVO();
                searchCondition.requestNumber.like = this.requestNo_SubReq;
            }

            return searchCondition;
        }

        #endregion

        #region for Sub Item

        /// <summary>
        /// Same replace-or-message behavior as RequestPagingObject_Change, applied to the item
        /// grid.
        /// </summary>
        private void ItemPagingObject_Change(IList list)
        {
            this.SubItemList.Clear();
            if (list != null && list.Count > 0)
            {
                var newList = list.Cast<itemSubstitutionVO>();
                this.SubItemList = new BindableCollection<itemSubstitutionVO>(newList);
            }
            else
            {
                // Show messagebox
                DialogHelper.ShowInformationMessage(LanguageResource.GetLanguage("MSG_DAT_001"));
            }
        }

        /// <summary>
        /// Passes the current item filter to the item pager, which loads a page and raises Change.
        /// </summary>
        private void GetSubItemData()
        {
            var searchCondition = this.GetSubItemSearchCondition();
            this.ItemPagingObject.LoadData(searchCondition);
        }

        /// <summary>
        /// Builds the item filter with the same rules as GetSubRequestSearchCondition, minus the
        /// date and request-number criteria. DoGetDataToExport also reuses it.
        /// </summary>
        private itemSubstitutionSCO GetSubItemSearchCondition()
        {
            var searchCondition = new itemSubstitutionSCO();

            if (!string.IsNullOrWhiteSpace(this.oldMaterialCode_SubItem))
            {
                searchCondition.sku = new searchTextVO();
                searchCondition.sku.eq = this.oldMaterialCode_SubItem;
            }

            if (!string.IsNullOrWhiteSpace(this.newMaterialCode_SubItem))
            {
                searchCondition.substitutionSku = new searchTextVO();
                searchCondition.substitutionSku.eq = this.newMaterialCode_SubItem;
            }

            if (!string.IsNullOrWhiteSpace(this.oldMaterialName_SubItem))
            {
                searchCondition.itemName = new searchTextVO();
                searchCondition.itemName.like = this.oldMaterialName_SubItem;
            }

            if (!string.IsNullOrWhiteSpace(this.newMaterialName_SubItem))
            {
                searchCondition.substitutionName = new searchTextVO();
                searchCondition.substitutionName.like = this.newMaterialName_SubItem;
            }

            if (this.status_SubItem != null && this.status_SubItem.Count > 0)
            {
                var statusList = new List<double?>();
                (this.status_SubItem as IList<object>).Apply(
                    x =>
                        {
                            typeVO type = x as typeVO;
                            if (type != null)
                            {
                                statusList.Add(int.Parse(type.code));
                            }
                        });
                searchCondition.status = new searchNumberVO();
                searchCondition.status.@in = statusList.ToArray();
            }

            return searchCondition;
        }

        #endregion

        #region Export

        /// <summary>
        /// Set by Authentication from the export permission and notified there, like CanAdd and
        /// CanEdit.
        /// </summary>
        public bool CanExport { get; set; }

        /// <summary>
        /// Runs on the caller. It checks permission, refuses a second export while one is active,
        /// requires the grid to have at least one row, then asks for a target file. Only after that
        /// does it queue the slow work on subItemDispatcher.
        /// </summary>
        public void ExportToFile()
        {
            // Called before the try block, so whatever CheckPermission does on refusal is not
            // caught here.
            base.CheckPermission(ListOperationName_New.EXP_Substitution);
            try
            {
                if (this.exporting) return;

                // Tests only the rows currently shown. The export itself re-queries every page, so
                // it can write more rows than the grid holds.
                if (this.SubItemList == null || this.subItemList.Count == 0)
                {
                    DialogHelper.ShowErrorMessage(LanguageResource.DataNotFound);
                    return;
                }

                SaveFileDialog dlg = new SaveFileDialog();
                dlg.DefaultExt = ".xlsx";
                dlg.Filter = "Excel Workbook (*.xlsx)|*.xlsx";

                bool? dlgResult = DialogHelper.ShowSaveFileDialog(dlg);
                App._fpreset();
                // A cancelled or closed dialog returns before busy or exporting is set, so nothing
                // needs resetting.
                if (dlgResult != true)
                    return;

                this.IsBusy = Visibility.Visible;
                // Set before the job is queued, so a second click during the wait returns at the
                // exporting check.
                this.exporting = true;
                if (this.subItemDispatcher == null)
                {
                    this.subItemDispatcher = new CALDAVIODispatcher(true);
                }

                // The dialog is passed along so the job can read FileName when saving.
                this.subItemDispatcher.AddJob(
                    new JobWithoutParam(
                        () =>
                            {
                                this.DoGetDataToExport(dlg);
                            }
                        )
                    );
            }
            catch (Exception ex)
            {
                // Undoes the busy and exporting state set above, so a failure while queuing does
                // not block later exports.
                this.IsBusy = Visibility.Collapsed;
                this.exporting = false;

                ExceptionPolicy.HandleException(ex, "UI Policy");

                DialogHelper.ShowErrorMessage(LanguageResource.GetLanguage("MSG_EXP_001"));
            }
        }

        /// <summary>
        /// Counts the matching rows, then fetches every page into one list and writes it into the
        /// template's first sheet. The filter is read from the fields when the job runs, not when
        /// the user clicked.
        /// </summary>
        public void DoGetDataToExport(SaveFileDialog save_dlg)
        {
            try
            {
                var workbook = new Workbook();
                
                // init searchCondition
                var searchCondition = this.GetSubItemSearchCondition();
                // Paging starts at page 1 with the same page size as the grids. Rows flagged
                // deleted are excluded, and deleteFlagSpecified makes that criterion take effect.
                searchCondition.currentPage = 1;
                searchCondition.maxResult = Constants.MAX_RECORD;
                searchCondition.deleteFlag = false;
                searchCondition.deleteFlagSpecified = true;

                // Count rows
                var countRows = (int)this.dataService.CountItemSubstitution(searchCondition);
                // Ceiling division. With a page size of 100, 250 rows give (249 / 100) + 1 = 3
                // pages. With 0 rows and a page size above 1, -1 / size truncates to 0, so one
                // page is requested and its empty result ends in the no-data warning.
                var totalPage = (countRows - 1) / Constants.MAX_RECORD + 1;
                
                List<itemSubstitutionVO> TotalTable = new List<itemSubstitutionVO>();

                // currentPage only advances on a non-empty page, so each loop either moves forward
                // or exits.
                while (searchCondition.currentPage <= totalPage)
                {
                    // Get data
                    var listChunk = this.dataService.SearchItemSubstitution(searchCondition);
                    // An empty page before the last one aborts the whole export. Rows already
                    // collected are discarded and no file is written.
                    if (listChunk != null && listChunk.Length > 0)
                    {
                        listChunk.Apply(x =>
                        {
                            TotalTable.Add(x);
                        });

                        searchCondition.currentPage++;
                    }
                    else
                    {
                        this.IsBusy = Visibility.Collapsed;
                        this.exporting = false;

                        // Show message
                        Action action = new Action(() =>
                        {
                            DialogHelper.ShowWarningMessage(LanguageResource.DataNotFound);
                        });

                        // The warning is queued on UIDispatcher, and the method returns at once
                        // after resetting busy and exporting.
                        this.UIDispatcher.BeginInvoke(DispatcherPriority.Normal, action);
                        return;
                    }
                }

                // Fill data to file excels and export.
                workbook.LoadDocument(Directory.GetCurrentDirectory() + "/FormatFiles/TemplateExportSubstitutionItem.xlsx");
                this.AddDataToSheet(workbook.Worksheets[0], TotalTable);

                // Overwrites or creates the file chosen in the dialog; busy and exporting are
                // cleared only after the save succeeds.
                workbook.SaveDocument(save_dlg.FileName);

                this.IsBusy = Visibility.Collapsed;
                this.exporting = false;

                DialogHelper.ShowInformationMessage(LanguageResource.DataSavedSuccess);

            }
            catch (Exception ex)
            {
                // Any failure in counting, fetching, loading or saving resets busy and exporting,
                // so a later export can start again.
                this.IsBusy = Visibility.Collapsed;
                this.exporting = false;

                ExceptionPolicy.HandleException(ex, "UI Policy");

                DialogHelper.ShowErrorMessage(LanguageResource.GetLanguage("MSG_EXP_001"));
            }
        }

        /// <summary>
        /// Writes one row per item from row 2 down, leaving row 1 as the template has it. For
        /// example, the third item lands in A4 through H4. Columns A to H take code, name,
        /// substitute code, substitute name, valid-from, valid-to, sort order and status name.
        /// </summary>
        private void AddDataToSheet(Worksheet worksheet, List<itemSubstitutionVO> data)
        {
            int i = 2;
            foreach (itemSubstitutionVO dto in data)
            {
                worksheet.Cells["A" + i].Value = dto.sku;
                worksheet.Cells["B" + i].Value = dto.itemName;
                worksheet.Cells["C" + i].Value = dto.substitutionSku;
                worksheet.Cells["D" + i].Value = dto.substitutionItemName;
                // Dates are written as dd/MM/yyyy text, not date cells.
                worksheet.Cells["E" + i].Value = dto.validFrom.ToString("dd/MM/yyyy");
                worksheet.Cells["F" + i].Value = dto.validTo.ToString("dd/MM/yyyy");
                worksheet.Cells["G" + i].Value = dto.sortOrder;
                worksheet.Cells["H" + i].Value = dto.statusName;
                i++;
            }
        }

        #endregion

    }
}
