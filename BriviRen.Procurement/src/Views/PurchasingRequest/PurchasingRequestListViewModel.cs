/*
 * Lists purchasing requests in a tab and runs the actions available on the selected rows. ViewLoad
 * starts InitASync on a worker thread, which creates the search header and the paging object once
 * and wires their events. When the header finishes initialising it searches, its BeginSearch hands
 * the criteria to the paging object, and each page arrives in PagingObject_Change. That handler
 * fills a flat ListItem on office terminals, or a program-grouped tree in ListGroupItem on counter
 * terminals. The selection in SelectedPurchasingRequest drives the button-enabled properties and
 * feeds the edit, approve, delete, convert, split and export actions. The convert and cost-split
 * actions read the group tree and nodeArray to find a header's child requests.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using BriviRen.ServicesInterface.MDITab;
using System.Threading;
using BriviRen.Language;
using BriviRen.Services.PromotionServices;
using BriviRen.Procurement.Views.Replenishment;
using BriviRen.UserCtrls.DialogHelper;
using Caliburn.Micro;
using System.Windows;
using BriviRen.ServicesInterface.Procurement;
using Omu.ValueInjecter;
using DevExpress.Xpf.Core;
using DevExpress.XtraSpreadsheet;
using BriviRen.Framework;
using DevExpress.Xpf.PivotGrid;
using BriviRen.UserCtrls;
using BriviRen.Procurement.Infrastructure.Utils;
using System.Collections;
using BriviRen.Procurement.Infrastructure.VO.PurchasingRequest;
using BriviRen.Services.PurchaseServices;
using DevExpress.Spreadsheet;
using BriviRen.Procurement.Services;
using System.Text.RegularExpressions;
using System.Windows.Controls;
using BriviRen.UserCtrls.Import;
using DevExpress.Xpf.Grid;
using BriviRen.WSProxy.WcfPurchaseService;
using BriviRen.Common;
using BriviRen.Transformer;
using BriviRen.Transformer.Procurement.Manager;
using MivoLix;

namespace BriviRen.Procurement.Views.PurchasingRequest
{
    /// <summary>
    /// MEF exports the class under the IPurchasingRequestList contract, so callers resolve it
    /// through that interface rather than the concrete type.
    /// </summary>
    [Export(typeof(BriviRen.ServicesInterface.Procurement.IPurchasingRequestList))]
    public class PurchasingRequestListViewModel : MDITabViewBase<IPurchaseService>, IPurchasingRequestList, IGenericInterface
    {
        /// <summary>
        /// Both members return the private action key, which is assigned only in its initializer,
        /// so the template and the toolbar share that one key.
        /// </summary>
        public string TemplateType => action;
        public string TaskToolbar => action;


        /// <summary>
        /// Filled from the R_Daily_Sales_All permission in InitASync. It reaches the search header
        /// only through the constructor, so a header that already exists keeps the value it was
        /// built with.
        /// </summary>
        private bool viewAllCounter = false;
        /// <summary>
        /// Default file names offered by the save dialogs of the FOC, Elredex and IDS exports.
        /// </summary>
        private const string FOC_TEMPLATE = "TemplateExportFOC.xlsx";
        private const string DISTRIBUTOR_TEMPLATE = "Distributor.xlsx";
        private const string IDS_TEMPLATE = "IDSTemplate.xlsx";

        private Visibility _unGroup;


        /// <summary>
        /// Group and UnGroup are paired visibilities. Counter terminals can swap them with
        /// GroupClick and UnGroupClick, while other terminals keep the values set in the
        /// constructor.
        /// </summary>
        public Visibility UnGroup
        {
            get { return _unGroup; }
            set
            {
                _unGroup = value;
                NotifyOfPropertyChange(() => UnGroup);
            }
        }

        public Visibility Group
        {
            get { return _group; }
            set
            {
                _group = value;
                NotifyOfPropertyChange(() => Group);
            }
        }

        /// <summary>
        /// Acts only on counter terminals. On any other client type the click leaves both
        /// visibilities unchanged.
        /// </summary>
        public void GroupClick()
        {
            if (Config.GetInstance.Terminal.ClientType == ClientType.Counter)
            {
                Group = Visibility.Visible;
                UnGroup = Visibility.Collapsed;
            }
        }

        public void UnGroupClick()
        {
            if (Config.GetInstance.Terminal.ClientType == ClientType.Counter)
            {
                UnGroup = Visibility.Visible;
                Group = Visibility.Collapsed;
            }
        }

        #region Properties , Fields
        /// <summary>
        /// Flat row source. On office terminals it holds the page's requests, and on counter
        /// terminals it holds the grouped children without the header nodes. Each page change swaps
        /// in a new collection, and the setter's notification rebinds the view.
        /// </summary>
        private BindableCollection<PRItemVO> _listItem;
        public BindableCollection<PRItemVO> ListItem
        {
            get
            {
                return _listItem;
            }
            set
            {
                _listItem = value;
                NotifyOfPropertyChange(() => ListItem);
            }
        }

        /// <summary>
        /// Tree source for counter terminals: one synthetic "All" root, then each program header
        /// followed by its requests, linked through ID and ParentID. ConvertToPOAsync and
        /// InputCostSuccess read it later to find a header's children.
        /// </summary>
        private BindableCollection<PRItemVO> _listGroupItem;

        public BindableCollection<PRItemVO> ListGroupItem
        {
            get
            {
                return _listGroupItem;
            }
            set
            {
                _listGroupItem = value;
                NotifyOfPropertyChange(() => ListGroupItem);
            }
        }
        /// <summary>
        /// IDs of the synthetic tree nodes (the root and the program headers). Lookups for a
        /// header's children exclude these IDs so only real requests are returned. It is rebuilt
        /// under locker on each counter page.
        /// </summary>
        private List<int> nodeArray = new List<int>();

        private string action = "PurchasingRequest_L";
        /// <summary>
        /// Every enablement getter reads this collection, so the setter raises change notifications
        /// for them. The constructor subscribes CollectionChanged only on the initial collection,
        /// and in-place adds and removes on it refresh CanConvertToPO through that handler.
        /// </summary>
        public BindableCollection<PRItemVO> SelectedPurchasingRequest
        {
            get
            {
                return _selected;
            }
            set
            {
                _selected = value;
                NotifyOfPropertyChange(() => SelectedPurchasingRequest);
                NotifyOfPropertyChange(() => PurchasingRequest_EDIT);
                NotifyOfPropertyChange(() => PurchasingRequest_APR);
                NotifyOfPropertyChange(() => PurchasingRequest_Multi_APR);
                NotifyOfPropertyChange(() => PurchasingRequest_EX_IDS);
                NotifyOfPropertyChange(() => PurchasingRequest_EX_IDS);
                NotifyOfPropertyChange(() => PurchasingRequest_EX_IDS);
                NotifyOfPropertyChange(() => PurchasingRequest_EX_DISTRIBUTOR);
                NotifyOfPropertyChange(() => PurchasingRequest_EX_FOC);
            }
        }
        /// <summary>
        /// Starts Collapsed. The constructor then sets it for counter and office terminals.
        /// </summary>
        private Visibility _group = Visibility.Collapsed;

        private BindableCollection<PRItemVO> _selected = new BindableCollection<PRItemVO>();

        /// <summary>
        /// Serialises the rebuild of nodeArray and ListGroupItem in PagingObject_Change, which runs
        /// from paging callbacks.
        /// </summary>
        private object locker = new object();

        private bool _canEdit = false;
        /// <summary>
        /// Holds the edit permission, loaded in InitASync. PurchasingRequest_EDIT combines it with
        /// the selection.
        /// </summary>
        public bool PurchasingRequest_E
        {
            get
            {
                return _canEdit;
            }
            set
            {
                _canEdit = value;
                NotifyOfPropertyChange(() => PurchasingRequest_E);
            }
        }

        /// <summary>
        /// True only with edit permission, exactly one selected row, and that row at status 0.
        /// Selecting two rows gives false whatever their statuses.
        /// </summary>
        public bool PurchasingRequest_EDIT
        {
            get
            {
                if (PurchasingRequest_E && SelectedPurchasingRequest != null && SelectedPurchasingRequest.Count == 1)
                {
                    return SelectedPurchasingRequest.All(x => x.status == 0);
                }
                return false;
            }
        }

        /// <summary>
        /// The single-approve button needs approval permission, exactly one selected row, and that
        /// row at status 1.
        /// </summary>
        public bool PurchasingRequest_APR
        {
            get
            {
                if (ApproveStockPermission && SelectedPurchasingRequest != null && SelectedPurchasingRequest.Count == 1)
                {
                    return SelectedPurchasingRequest.All(x => x.status == 1);
                }
                return false;
            }
        }

        /// <summary>
        /// The multi-approve button needs more than one selected row, all at status 1. For example,
        /// statuses 1, 1, 2 give false.
        /// </summary>
        public bool PurchasingRequest_Multi_APR
        {
            get
            {
                if (ApproveStockPermission && SelectedPurchasingRequest != null && SelectedPurchasingRequest.Count > 1)
                {
                    return SelectedPurchasingRequest.All(x => x.status == 1);
                }
                return false;
            }
        }

        private bool _canDelete = false;
        /// <summary>
        /// Holds the delete permission, loaded in InitASync.
        /// </summary>
        public bool PurchasingRequest_D
        {
            get
            {
                return _canDelete;
            }
            set
            {
                _canDelete = value;
                NotifyOfPropertyChange(() => PurchasingRequest_D);
            }
        }

        private bool _approveStockPermission = false;
        /// <summary>
        /// Loaded in the constructor and again in Construct. Besides gating the approve buttons,
        /// UpdatePurchaseRequestScreen reads it to decide whether a status-1 request opens
        /// read-only.
        /// </summary>
        public bool ApproveStockPermission
        {
            get
            {
                return _approveStockPermission;
            }
            set
            {
                _approveStockPermission = value;
                NotifyOfPropertyChange(() => ApproveStockPermission);
            }
        }

        #endregion

        #region Construct

        /// <summary>
        /// Re-reads the view, export, manual-split and approve permissions. CheckPermission runs
        /// first, for the view permission of this list.
        /// </summary>
        public void Construct()
        {
            CheckPermission(ListOperationName_New.V_Pur_Req_L);
            _export = HavePermission(ListOperationName_New.EXP_Pur_Req);
            havePermissionSplitPOManually = HavePermission(ListOperationName_New.Split_Manual_Pur_Req);

            ApproveStockPermission = HavePermission(ListOperationName_New.APP_Pur_Req);
        }
        
        /// <summary>
        /// Ignores its argument; the parameterless overload does the permission setup.
        /// </summary>
        public void Construct(object param)
        {

        }

        /// <summary>
        /// Hidden keeps the element's layout space, unlike the Collapsed used by the click
        /// handlers. For any other client type, Group stays Collapsed and UnGroup keeps the enum
        /// default, Visible. The handler is attached to the initial selection collection only.
        /// </summary>
        public PurchasingRequestListViewModel()
        {
            IconLogo = "../../../images/NavigatorIcon/NewIcon/pp_add.png";

            _selected.CollectionChanged += _selected_CollectionChanged;

            if(Config.GetInstance.Terminal.ClientType == ClientType.Counter)
            {
                Group = Visibility.Visible;
                UnGroup = Visibility.Hidden;
            }
            else if (Config.GetInstance.Terminal.ClientType == ClientType.Office)
            {
                Group = Visibility.Hidden;
                UnGroup = Visibility.Visible;
            }

            ApproveStockPermission = HavePermission(ListOperationName_New.APP_Pur_Req);
            havePermissionSplitPOManually = HavePermission(ListOperationName_New.Split_Manual_Pur_Req);
        }


        /// <summary>
        /// Recomputes CanConvertToPO whenever the selection is non-empty. For example, statuses 2
        /// and 3 give true, and statuses 2 and 1 give false. It then re-notifies the enablement
        /// getters, which read the same collection.
        /// </summary>
        private void _selected_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if(_selected != null && _selected.Count > 0)
            {
                CanConvertToPO = _selected.All(x => x.status == 2 || x.status == 3);
                NotifyOfPropertyChange(() => PurchasingRequest_EDIT);
                NotifyOfPropertyChange(() => PurchasingRequest_APR);
                NotifyOfPropertyChange(() => PurchasingRequest_Multi_APR);
                NotifyOfPropertyChange(() => PurchasingRequest_EX_IDS);
                NotifyOfPropertyChange(() => PurchasingRequest_EX_IDS);
                NotifyOfPropertyChange(() => PurchasingRequest_EX_IDS);
                NotifyOfPropertyChange(() => PurchasingRequest_EX_DISTRIBUTOR);
                NotifyOfPropertyChange(() => PurchasingRequest_EX_FOC);
            }
        }

        #endregion

        #region Busy

        /// <summary>
        /// Maps the flag onto IsBusy. The paging object raises it as an event, and the
        /// worker-thread actions call it directly.
        /// </summary>
        void BusyChange(bool isVisible)
        {
            if (isVisible) IsBusy = Visibility.Visible;
            else IsBusy = Visibility.Collapsed;
        }
        #endregion

        #region Convert to PO
        private bool _canConvertToPO = false;

        /// <summary>
        /// CanSplitPOManually is derived from this value, so the setter notifies both.
        /// </summary>
        public bool CanConvertToPO
        {
            get
            {
                return _canConvertToPO;
            }
            set
            {
                _canConvertToPO = value;
                NotifyOfPropertyChange(() => CanConvertToPO);
                NotifyOfPropertyChange(() => CanSplitPOManually);
            }
        }

        private bool havePermissionSplitPOManually = false;
        /// <summary>
        /// Both conditions are needed. For example, with the split permission but a selection that
        /// includes a status-0 row, this is false.
        /// </summary>
        public bool CanSplitPOManually => havePermissionSplitPOManually && CanConvertToPO;
        #endregion

        #region Export PR
        /// <summary>
        /// Holds the export permission, loaded in Construct and InitASync. The three export getters
        /// read it.
        /// </summary>
        private bool _export = false;
        /// <summary>
        /// The IDS export needs at least one selected row with orderType "YOR". For example, one
        /// "YOR" row plus one other row enables IDS but not the distributor export.
        /// </summary>
        public bool PurchasingRequest_EX_IDS
        {
            get
            {
                if (_export && SelectedPurchasingRequest != null
                    && SelectedPurchasingRequest.Any())
                {
                    return SelectedPurchasingRequest.Any(x => x.orderType == "YOR");
                }

                return false;
            }
        }

        /// <summary>
        /// Unlike the IDS export, every selected row must have orderType "YOR".
        /// </summary>
        public bool PurchasingRequest_EX_DISTRIBUTOR
        {
            get
            {
                if (_export && SelectedPurchasingRequest != null
                    && SelectedPurchasingRequest.Any())
                {
                    return SelectedPurchasingRequest.All(x => x.orderType == "YOR");
                }

                return false;
            }
        }

        /// <summary>
        /// Requires exactly one selected row, and its orderType must not be "YOR". Any multi-row
        /// selection disables it.
        /// </summary>
        public bool PurchasingRequest_EX_FOC
        {
            get
            {
                if (_export && SelectedPurchasingRequest != null
                    && SelectedPurchasingRequest.Count() == 1)
                {
                    return SelectedPurchasingRequest.All(x => x.orderType != "YOR");
                }

                return false;
            }
        }
        #endregion

        #region IGeneric

        /// <summary>
        /// Clearing HasData makes the next ViewLoad start InitASync again, which reloads
        /// permissions and triggers a new search.
        /// </summary>
        public void ClearAllData()
        {
            HasData = false;
        }

        public string GetName()
        {
            return string.Empty;
        }

        /// <summary>
        /// The view reference is kept so PagingObject_Change can expand the tree later.
        /// Initialisation runs on a new thread so the permission and service calls stay off the UI
        /// thread.
        /// </summary>
        public void ViewLoad(object obj)
        {
            ViewPage = obj as PurchasingRequestListView;
            if (!HasData)
            {
                new Thread(delegate ()
                {
                    InitASync();
                }).Start();
            }
        }

        private void InitASync()
        {
            // The busy state set here is not reversed in this method.
            BusyChange(true);
            HasData = true;
            this.DisplayName = LanguageManager.GetResource("PurchasingRequest_L");
            CheckPermission(ListOperationName_New.V_Pur_Req_L);
            PurchasingRequest_E = HavePermission(ListOperationName_New.E_Pur_Req);
            PurchasingRequest_D = HavePermission(ListOperationName_New.D_Pur_Req);
            viewAllCounter = HavePermission(ListOperationName_New.R_Daily_Sales_All);
            // The paging object is built once, with the page size and the names of the service's
            // search and count operations. A later load reuses it.
            if (PagingObject == null)
            {
                PagingObject = new PagingFunction<poRequestVO, IPurchaseService, poRequestSCO>(Constant.MAX_ITEM_PER_PAGE, "searchPoRequest", "countPoRequest");
                NotifyOfPropertyChange(() => PagingObject);
            }

            // These handlers are removed before they are attached, so each is attached once even
            // on loads where the paging object already existed.
            PagingObject.BusyChange -= BusyChange;
            PagingObject.BusyChange += BusyChange;
            PagingObject.Change -= PagingObject_Change;
            PagingObject.Change += PagingObject_Change;

            // The header is built only when missing. viewAllCounter is passed to its constructor,
            // so it applies to new headers only.
            if (HeaderObject == null)
            {
                HeaderObject = new SearchPRPresenter(viewAllCounter);
                NotifyOfPropertyChange(() => HeaderObject);
            }
            HeaderObject.BeginSearch -= SearchObject_BeginSearch;
            HeaderObject.BeginSearch += SearchObject_BeginSearch;
            // Clears the header's date filter on every load, including loads where the header
            // already existed.
            HeaderObject.Date = null;
            _export = HavePermission(ListOperationName_New.EXP_Pur_Req);

            // The first search is started from the header's InitSuccess rather than here, so data
            // loads only after the header has finished initialising.
            HeaderObject.InitSuccess -= HeaderObject_InitSuccess;
            HeaderObject.InitSuccess += HeaderObject_InitSuccess;
        }

        /// <summary>
        /// Runs the header's search once it reports it is ready. The results arrive through
        /// BeginSearch and then PagingObject_Change.
        /// </summary>
        private void HeaderObject_InitSuccess(object sender, object e)
        {
            HeaderObject.Search();
        }

        /// <summary>
        /// Drops both helpers before closing. A later InitASync, which ViewLoad starts only when
        /// HasData is false, creates new ones.
        /// </summary>
        public override void CanClose(Action<bool> callback)
        {
            if (HeaderObject != null)
            {
                HeaderObject = null;
            }
            if (PagingObject != null)
            {
                PagingObject = null;
            }
            base.CanClose(callback);
        }

        /// <summary>
        /// Set in InitASync and cleared by ClearAllData. ViewLoad reads it to decide whether to
        /// initialise.
        /// </summary>
        public bool HasData
        {
            get;
            set;
        }

        /// <summary>
        /// Rebuilds both collections for each delivered page. A null list turns the busy state off
        /// and shows the no-data message.
        /// </summary>
        void PagingObject_Change(IList list)
        {
            ListItem = new BindableCollection<PRItemVO>();
            ListGroupItem = new BindableCollection<PRItemVO>();
            if (list != null)
            {
                // Each poRequestVO is converted into a list row. The query is deferred and is
                // enumerated once by whichever branch below consumes it.
                var lst = list.Cast<poRequestVO>()
                                                .Select(x =>
                                                              {
                                                                  return ObjectTransformManager<GenericTransformManager>.Instance.TransformPR(x);

                                                              });

                if (Config.GetInstance.Terminal.ClientType == ClientType.Office)
                {
                    ListItem.AddRange(lst);
                }
                else if (Config.GetInstance.Terminal.ClientType == ClientType.Counter)
                {
                    lock (locker)
                    {
                        // Worked example: requests A and B with program P1, and C with P2. The
                        // root gets ID 0. Header P1 gets ID 1, with A as ID 2 and B as ID 3, both
                        // ParentID 1. Header P2 gets ID 4, with C as ID 5. nodeArray then holds 0,
                        // 0, 1 and 4.
                        var group = lst.GroupBy(x => x.programId);
                        nodeArray.Clear();
                        var tmp = new PRItemVO();
                        tmp.ID = 0;
                        if (!nodeArray.Contains(tmp.ID))
                            nodeArray.Add(tmp.ID);

                        nodeArray.Add(0);
                        tmp.requestedDate = null;
                        tmp.poResquestNumber = "All";
                        tmp.counterCode = "All";
                        tmp.requesterCode = "All";
                        tmp.reviewerCode = "All";
                        tmp.orderType = "All";
                        tmp.approverCode = "All";
                        // The "All" root is always the first tree node, and program headers hang
                        // under it through ParentID 0.
                        ListGroupItem.Add(tmp);
                        var i = 1;
                        foreach (var t in group)
                        {

                            var groupHeader = new PRItemVO();
                            // Headers get status 6, which none of the edit, approve or convert
                            // checks accept, so selecting a header alone leaves those actions
                            // disabled.
                            groupHeader.ID = i;
                            groupHeader.requestedDate = t.ElementAt(0).requestedDate;
                            groupHeader.poResquestNumber = t.ElementAt(0).poResquestNumber;
                            groupHeader.status = 6;
                            if (!nodeArray.Contains(groupHeader.ID))
                                nodeArray.Add(groupHeader.ID);
                            groupHeader.ParentID = 0;
                            // The request number copied from the first child is replaced by the
                            // program key, so the header row shows the program.
                            groupHeader.poResquestNumber = t.Key;
                            // j starts at the header's ID and increments before each assignment,
                            // so children take the IDs right after their header. i then skips past
                            // them, making the IDs unique across the page.
                            int j = i;
                            foreach (var qq in t)
                            {
                                qq.ParentID = i;
                                j = j + 1;
                                qq.ID = j;
                            }
                            // A non-empty ids array marks a row as a header. The delete, convert
                            // and cost-split actions check it to act on all of the header's
                            // requests.
                            groupHeader.ids = t.Select(x => x.poRequestId).ToArray();
                            i = j + 1;
                            ListGroupItem.Add(groupHeader);
                            // The same child instances go into both collections, so the ID and
                            // ParentID set above are visible through either one.
                            ListGroupItem.AddRange(t.ToArray());
                            ListItem.AddRange(t.ToArray());
                        }
                    }

                    // The tree is expanded on the UI thread because this handler can run on a
                    // worker thread. ViewPage is null until ViewLoad has run.
                    if (ViewPage != null)
                        Execute.OnUIThread(() => ViewPage.treeListView1.ExpandAllNodes());
                }
            }
            else
            {
                BusyChange(false);
                DialogHelper.ShowInformationMessage(LanguageManager.GetResource(LanguageKeys.DataNotFound));
            }
        }

        /// <summary>
        /// Forwards the header's criteria to the paging object. Results come back through
        /// PagingObject_Change.
        /// </summary>
        private void SearchObject_BeginSearch(object sco)
        {
            var pamram = sco as poRequestSCO;
            PagingObject.LoadData(pamram);
        }

        private SearchPRPresenter _headerObject;

        public SearchPRPresenter HeaderObject
        {
            get
            {
                return _headerObject;
            }
            set
            {
                _headerObject = value;
                NotifyOfPropertyChange(() => HeaderObject);
            }
        }

        /// <summary>
        /// ViewPage is set by ViewLoad, and PagingObject is created by InitASync and nulled by
        /// CanClose.
        /// </summary>
        public PurchasingRequestListView ViewPage { get; set; }
        public PagingFunction<poRequestVO, IPurchaseService, poRequestSCO> PagingObject { get; set; }
        #endregion

        /// <summary>
        /// Opens the first selected request in an edit or approve tab. Status 1 chooses the approve
        /// title, and any other status the edit title. An open tab with that title is reused, and
        /// otherwise a new PurchasingRequestViewModel is created.
        /// </summary>
        public void MouseDBClick()
        {
            if (SelectedPurchasingRequest != null && SelectedPurchasingRequest.Count > 0)
            {
                IScreen model = null;
                var item = SelectedPurchasingRequest.FirstOrDefault();
                var l_strTitle = LanguageManager.GetResource("PurchasingRequest_E");
                if (item != null && item.status == 1)
                {
                    l_strTitle = LanguageManager.GetResource("PurchasingRequest_APR");
                }
                (MainView.GetChildren() as IEnumerable<IScreen>).Apply(x =>
                {
                    if (x.DisplayName.Equals(l_strTitle))
                    {
                        model = x;
                    }
                });
                if (model == null)
                {
                    model = new PurchasingRequestViewModel();
                }
                // The request is loaded and transformed on a worker thread, and the screen is
                // configured before Construct and activation.
                new Thread(delegate ()
                {
                    BusyChange(true);
                    ((model as IPurchasingRequest)).EditSuccess += model_EditSuccess;
                    if (model != null)
                    {

                        (model as IGenericInterface).ClearAllData();
                        (model as IPurchasingRequest).IsShowProposedQty = true;
                        (model as IPurchasingRequest).isEdit = true;
                        
                        (model as IPurchasingRequest).EditSuccess += PurchasingRequestListViewModel_EditSuccess;
                        // Fetches the full request by the first selected row's ID. The list row
                        // carries only summary fields.
                        var poRequestVO = dataService.GetPurchasingRequest(this.SelectedPurchasingRequest[0].poRequestId);

                        if (poRequestVO != null)
                        {
                            var dto = ObjectTransformManager<GenericTransformManager>.Instance.TransformPRFull(poRequestVO);
                            var departmentStore = ProcurementUtils.GetDistributor(poRequestVO.counterCode);
                            if (dto.details != null)
                                dto.details.Apply(
                                                    y =>
                                                    {
                                                        y.counterAbb = dto.counterAbb;
                                                        dto.departmentStore = departmentStore;
                                                        // For status-1 requests, only lines with no approved
                                                        // quantity and no approval comment are prefilled.
                                                        // For example, requestQty 12 with approvedQty 0 and
                                                        // a null comment gets approvedQty 12, while a line
                                                        // with a comment keeps 0.
                                                        if (dto.status == 1 && y.approvedQty == 0 && y.approveComment == null)
                                                        {
                                                            y.approvedQty = y.requestQty;
                                                            y.departmentStore = departmentStore;
                                                        }
                                                        // The line's barcode field is filled from its UPC.
                                                        y.barcode = y.upc;
                                                    });
                            // Sets the screen's title, action and read-only state from the request
                            // status. It must run before Construct, because the -1 branch rewrites
                            // dto.status.
                            UpdatePurchaseRequestScreen(dto, model as PurchasingRequestViewModel);

                            (model as IPurchasingRequest).Construct(dto);
                            MainView.ActivateItem(model);
                        }

                    }
                    BusyChange(false);
                }).Start();
            }
        }

        /// <summary>
        /// Reruns the header's search so the list reloads after the opened screen reports a save.
        /// </summary>
        private void PurchasingRequestListViewModel_EditSuccess(object sender, EventArgs ent)
        {
            if (HeaderObject != null)
            {
               HeaderObject.Search();
            }
        }

        /// <summary>
        /// Replaces the matching row (found by request number) in place with the updated row from
        /// the sender, at the same index. For example, a row at index 3 is reinserted at index 3.
        /// The updated row then becomes the only selection. A sender that is not a PRItemVO, or a
        /// number not on the page, changes nothing.
        /// </summary>
        private void model_EditSuccess(object sender, EventArgs ent)
        {
            var dtoNew = sender as PRItemVO;
            if(dtoNew != null)
            {
                var ins = ListItem.Where(x => x.poResquestNumber.Equals(dtoNew.poResquestNumber)).FirstOrDefault();
                var indexX = ListItem.IndexOf(ins);
                if (ins != null)
                {
                    ListItem.Remove(ins);
                    ListItem.Insert(indexX, dtoNew);
                    SelectedPurchasingRequest.Clear();
                    SelectedPurchasingRequest.Add(dtoNew);
                    NotifyOfPropertyChange(() => ListItem);
                    NotifyOfPropertyChange(() => SelectedPurchasingRequest);
                }
            }
        }

        /// <summary>
        /// Editing follows the same path as a double click.
        /// </summary>
        public void EditPurchasingRequest()
        {
            MouseDBClick();
        }

        /// <summary>
        /// Each counter code may appear only once in the selection. For example, two rows with the
        /// same counter show MSG_PUR_011. An empty selection yields no groups, so the check passes,
        /// but ApprovePRAsync then finds no IDs and opens nothing.
        /// </summary>
        public void ApprovePurchasingRequest()
        {
            if (SelectedPurchasingRequest.GroupBy(x => x.counterCode).All(x => x.Count() == 1))
            {
                new Thread(() => ApprovePRAsync()).Start();
            }
            else
            {
                DialogHelper.ShowErrorMessage(LanguageManager.GetResource(LanguageKeys.MSG_PUR_011));
            }
        }

        /// <summary>
        /// Merges all selected requests into one approval document and opens it in the approve tab,
        /// reusing an open tab with that title.
        /// </summary>
        private void ApprovePRAsync()
        {
            IScreen model = null;
            var title = LanguageManager.GetResource("PurchasingRequest_APR");
            (MainView.GetChildren() as IEnumerable<IScreen>).Apply(x =>
            {
                if (x.DisplayName.Equals(title))
                {
                    model = x;
                }
            });
            if (model == null)
            {
                model = new PurchasingRequestViewModel();
            }
            new Thread(delegate ()
            {
                BusyChange(true);
                ((model as IPurchasingRequest)).EditSuccess += model_EditSuccess;
                if (model != null)
                {

                    (model as IHaveDisplayName).DisplayName = title;
                    (model as IGenericInterface).ClearAllData();

                    (model as IPurchasingRequest).IsShowProposedQty = true;
                    (model as IPurchasingRequest).isEdit = true;

                    (model as IPurchasingRequest).EditSuccess += PurchasingRequestListViewModel_EditSuccess;
                    // The IDs are taken from the selection before the per-request fetches run.
                    var ids = SelectedPurchasingRequest.Select(x => x.poRequestId)
                                                       .ToArray();
                    if (ids != null && ids.Any())
                    {
                        PRItemVO dto = null;
                        string departmentStore = string.Empty;
                        var details = new List<PRItemDetailVO>();
                        Array.ForEach(ids, t =>
                        {
                            var poRequestVO = dataService.GetPurchasingRequest(t);
                            var rx = ObjectTransformManager<GenericTransformManager>.Instance.TransformPRFull(poRequestVO);
                            ProcurementUtils.PutCounterDictionary(rx);
                            if (poRequestVO != null)
                            {
                                // The first request supplies every header field through a
                                // same-name property copy. Later requests only add their sale-out
                                // target, SIT value and final SIT. For example, sitValue 100 and
                                // 50 give 150.
                                if(dto == null)
                                {
                                    dto = new PRItemVO();
                                    dto.InjectFrom(poRequestVO);
                                }
                                else
                                {
                                    dto.saleOutTarget += poRequestVO.saleOutTarget;
                                    dto.sitValue += poRequestVO.sitValue;
                                    dto.finalSit += poRequestVO.finalSit;
                                }

                                // The department store is looked up per request from its own
                                // counter, so lines from different counters carry their own store.
                                departmentStore = ProcurementUtils.GetDistributor(poRequestVO.counterCode);
                                dto.departmentStore = departmentStore;
                                // Lines are collected only when both dto.details and rx.details
                                // are non-null.
                                if (dto.details != null && rx.details != null)
                                {
                                    rx.details.Apply(y =>
                                         {
                                             // The copy from rx overwrites same-named line
                                             // properties, so the line's own note is saved first
                                             // and restored afterwards.
                                             var note = y.note;
                                             y.InjectFrom(rx);
                                             y.note = note;
                                             // Untouched lines are prefilled with the requested
                                             // quantity, as in MouseDBClick, but here without
                                             // checking the request status.
                                             if (y.approvedQty == 0 && y.approveComment == null)
                                             {
                                                 y.approvedQty = y.requestQty;
                                             }
                                             y.departmentStore = departmentStore;
                                             y.barcode = y.upc;
                                         });
                                    details.AddRange(rx.details);
                                }
                                departmentStore = string.Empty;
                            }
                        });
                        // The merged lines replace whatever details the copied header carried.
                        dto.details = details;
                        BusyChange(false);
                        (model as PurchasingRequestViewModel).action = "None";
                        (model as PurchasingRequestViewModel).EditPR = Visibility.Visible;
                        (model as PurchasingRequestViewModel).ClickNormalButton();
                        (model as PurchasingRequestViewModel).VisibilityAddPRTextBox = Visibility.Collapsed;

                        // The tab is activated before Construct(dto, true) receives the merged
                        // document, the reverse of the order used in MouseDBClick.
                        MainView.ActivateItem(model);
                        (model as IPurchasingRequest).Construct(dto, true);
                    }
                    BusyChange(false);
                }
            }).Start();
        }

        /// <summary>
        /// Configures the detail screen from dto.status. Status 1 opens in approve mode, with an
        /// action that depends on the client type and read-only when approval permission is
        /// missing. Status 0 opens in edit/create mode. Statuses 2 and 3, and 4 and 5, open
        /// read-only. Status -1 opens as a new request. Any other status only gets the pivot view
        /// and the visible add textbox.
        /// </summary>
        private void UpdatePurchaseRequestScreen(PRItemVO dto, PurchasingRequestViewModel view)
        {
            // Every status starts from the pivot view with the add textbox visible, and the
            // branches below hide the textbox where needed.
            view.ClickPivotButton();
            view.VisibilityAddPRTextBox = Visibility.Visible;
            if (dto.status == 1)
            {
                view.DisplayName = LanguageManager.GetResource("PurchasingRequest_APR");
                view.EditPR = Visibility.Visible;
                view.CreatePR = Visibility.Collapsed;
                view.VisibilityAddPRTextBox = Visibility.Collapsed;
                if (Config.GetInstance.Terminal.ClientType == ClientType.Office)
                {
                    view.action = "PurchasingRequest_EW";
                }
                else if (Config.GetInstance.Terminal.ClientType == ClientType.Counter)
                {
                    view.action = "PurchasingRequest_EWHO";
                }

                view.IsShowProposedQty = dto.details != null && dto.details.Any(x => x.suggestedQty != 0);
                // Without approval permission, the action key set above is overridden with the
                // read-only one.
                if (!ApproveStockPermission)
                {
                    view.action = "PurchasingRequest_EC";
                }
                view.ReadOnlyAll = !ApproveStockPermission;
                view.WaitingForApproved = true;
            }
            else if (dto.status == 0)
            {
                view.DisplayName = LanguageManager.GetResource("PurchasingRequest_E");
                view.EditPR = Visibility.Collapsed;
                view.CreatePR = Visibility.Visible;
                view.IsShowProposedQty = dto.details != null && dto.details.Any(x => x.suggestedQty != 0);
                // The S_Pur_Req permission selects the action key that includes submitting. The
                // other key is the same screen without submit.
                if (HavePermission(ListOperationName_New.S_Pur_Req))
                {
                    view.action = "PurchasingRequest_AO";
                }
                else
                {
                    view.action = "PurchasingRequest_AO_WO_SUBMIT";
                }
                view.ReadOnlyAll = false;
                view.WaitingForApproved = false;
            }
            else if (dto.status == 2 || dto.status == 3)
            {
                view.DisplayName = LanguageManager.GetResource("PurchasingRequest_APR");
                view.action = "PurchasingRequest_E";
                view.VisibilityAddPRTextBox = Visibility.Collapsed;
                view.ReadOnlyAll = true;
                view.IsShowProposedQty = dto.details != null && dto.details.Any(x => x.suggestedQty != 0);
                view.EditPR = Visibility.Visible;
                view.CreatePR = Visibility.Collapsed;
                view.WaitingForApproved = true;
            }
            else if (dto.status == 4 || dto.status == 5)
            {
                view.DisplayName = LanguageManager.GetResource("PurchasingRequest_APR");
                view.action = "PurchasingRequest_EC";
                view.VisibilityAddPRTextBox = Visibility.Collapsed;
                view.IsShowProposedQty = dto.details != null && dto.details.Any(x => x.suggestedQty != 0);
                view.ReadOnlyAll = true;
                view.EditPR = Visibility.Visible;
                view.CreatePR = Visibility.Collapsed;
                view.WaitingForApproved = true;
            }

            else if (dto.status == -1)
            {
                view.DisplayName = LanguageManager.GetResource("PurchasingRequest_A");
                // The new-request branch does not set IsShowProposedQty, so it keeps the value the
                // caller set beforehand.
                if (HavePermission(ListOperationName_New.S_Pur_Req))
                {
                    view.action = "PurchasingRequest_A";
                }
                else
                {
                    view.action = "PurchasingRequest_A_WO_SUBMIT";
                }
                view.EditPR = Visibility.Collapsed;
                view.CreatePR = Visibility.Visible;
                view.ReadOnlyAll = false;
                view.WaitingForApproved = false;
                // The request is handed to the screen as status 0, so later status checks treat it
                // like an ordinary editable request.
                dto.status = 0;
            }
        }

        /// <summary>
        /// Runs only after the user confirms and with a non-empty selection. Office terminals
        /// delete all selected IDs in one call. Counter terminals delete each plain row by its own
        /// ID and each header by its children's IDs. The current page is then reloaded.
        /// </summary>
        public void DeletePurchasingRequest()
        {
            if (this.SelectedPurchasingRequest != null && this.SelectedPurchasingRequest.Count > 0 && DialogHelper.ShowConfirmMessage(LanguageManager.GetResource(LanguageKeys.DELETE_PR_CONFIRM)) == MessageBoxResult.Yes)
            {
                if (Config.GetInstance.Terminal.ClientType == ClientType.Office)
                {
                    dataService.deletePoRequests(this.SelectedPurchasingRequest.Select(x => x.poRequestId).ToArray());
                }
                else
                {
                    this.SelectedPurchasingRequest.Apply(x =>
                    {
                        if (x.ids == null || !x.ids.Any())
                        {
                            dataService.deletePoRequest(x.poRequestId);
                        }
                        else
                        {
                            dataService.deletePoRequests(x.ids);
                        }

                    });
                }

                PagingObject.LoadData();
            }
        }

        /// <summary>
        /// The conversion runs on a new thread, so the service calls do not block the UI.
        /// </summary>
        public void ConvertToPO()
        {
            new Thread(delegate ()
            {
                ConvertToPOAsync();
            }).Start();

        }

        /// <summary>
        /// Converts each selected request to a purchase order. A header converts its children: rows
        /// in ListGroupItem whose ParentID equals the header's ID, minus synthetic nodes. For
        /// example, header ID 1 converts rows 2 and 3. On success it opens the PO list tab, and it
        /// reloads the list either way.
        /// </summary>
        public void ConvertToPOAsync()
        {
            try
            {
                BusyChange(true);
                if (this.SelectedPurchasingRequest != null && this.SelectedPurchasingRequest.Count > 0)
                {
                    this.SelectedPurchasingRequest.Apply(x =>
                    {
                        if (x.ids == null || !x.ids.Any())
                        {
                            var po = dataService.GetPurchasingRequest(x.poRequestId);
                            dataService.convertToPO(po);
                        }
                        else
                        {
                            // nodeArray excludes synthetic nodes from the children. The "All" root
                            // (ID 0) has ParentID 0 itself, so without this filter it would be
                            // picked up as a child of nothing useful.
                            var itemList = ListGroupItem.Where(y => y.ParentID == x.ID && !nodeArray.Contains(y.ID)).ToArray();
                            if (itemList != null && itemList.Any())
                            {
                                itemList.Apply(t =>
                                {
                                    var po = dataService.GetPurchasingRequest(t.poRequestId);
                                    dataService.convertToPO(po);
                                });
                            }
                            else
                            {
                                var po = dataService.GetPurchasingRequest(x.poRequestId);
                                dataService.convertToPO(po);
                            }
                        }


                    });
                }
                BusyChange(false);
                DialogHelper.ShowInformationMessage(LanguageManager.GetResource(LanguageKeys.DataSavedSuccess));
                var view = Caliburn.Micro.IoC.Get<IPurchasingOrderList>();
                if (view != null)
                {
                    view.ClearAllData();
                    MainView.ActivateItem(view as IScreen);
                }
                PagingObject.LoadData();
            }
            catch (Exception ex)
            {
                logWriter.Write(ex, "Procurement");
                BusyChange(false);
                DialogHelper.ShowErrorMessage(ex.Message);
                PagingObject.LoadData();
            }
        }

        #region Split PO
        /// <summary>
        /// Opens the cost import dialog. The entered cost comes back through InputCostSuccess,
        /// which does the actual split.
        /// </summary>
        public void SplitMultiPO()
        {
            new Thread(delegate ()
            {
                SplitMultiPOAsync();
            }).Start();
        }
        public void SplitMultiPOAsync()
        {
            Execute.OnUIThread(() =>
            {
                // The dialog is created on the UI thread, and its CostEvent is the only link to
                // the split step.
                var importCost = new ImportCost();
                importCost.CostEvent += InputCostSuccess;
                DialogHelper.ShowImportDialog(importCost);
            });
        }
        #endregion

        #region Split PO Manually
        public void SplitPOManually()
        {
            new Thread(delegate ()
            {
                SplitPOManuallyAsync();
            }).Start();

        }

        /// <summary>
        /// Validate split PO manually :
        /// - Each counter may appear only once
        /// </summary>
        private bool ValidateSplitPOManually(List<PRItemVO> dtos)
        {
            // For example, counters X, Y and X make group X count 2, so this returns false. An
            // empty list has no groups and returns true.
            return dtos.GroupBy(x => x.counterCode).All(x => x.Count() == 1);
        }

        /// <summary>
        /// Builds one document per selected request, keeping only lines with a non-zero approved
        /// quantity. For example, lines approved 5, 0 and 3 keep two lines. If every counter
        /// appears once, it opens SplitPRViewModel as a modal dialog.
        /// </summary>
        private void SplitPOManuallyAsync()
        {
            BusyChange(true);
            var ids = SelectedPurchasingRequest.Select(x => x.poRequestId)
                                               .ToArray();
            List<PRItemVO> dtos = new List<PRItemVO>();
            if (ids != null && ids.Any())
            {
                var departmentStore = string.Empty;
                Array.ForEach(ids, t =>
                {
                    var dto = new PRItemVO();
                    var poRequestVO = dataService.GetPurchasingRequest(t);
                    var rx = ObjectTransformManager<GenericTransformManager>.Instance.TransformPRFull(poRequestVO);
                    // Header fields are copied from the service object by property name, and the
                    // lines come from the transformed copy rx.
                    dto.InjectFrom(poRequestVO);
                    departmentStore = ProcurementUtils.GetDistributor(poRequestVO.counterCode);
                    dto.departmentStore = departmentStore;
                    if (rx.details != null)
                    {
                        rx.details.Apply(y =>
                        {
                            if (y.approvedQty != 0)
                            {
                                var note = y.note;
                                // Same note-preserving copy as in ApprovePRAsync: header values go
                                // onto the line, and the line's note is restored.
                                y.InjectFrom(rx);
                                y.note = note;
                                y.departmentStore = departmentStore;
                                y.barcode = y.upc;
                                dto.details.Add(y);
                            }
                        });
                    }

                    dtos.Add(dto);
                    departmentStore = string.Empty;
                });

                BusyChange(false);
                if (ValidateSplitPOManually(dtos))
                {
                    // The split dialog is built and given its data on the worker thread. Only
                    // setting Parent and showing it happen on the UI thread. Its EditSuccess
                    // triggers a list re-search.
                    var item = new SplitPRViewModel();
                    item.EditSuccess += PurchasingRequestListViewModel_EditSuccess;
                    item.Construct(dtos);
                    Execute.OnUIThread(() =>
                    {
                        item.Parent = this;
                        Caliburn.Micro.IoC.Get<IWindowManager>()
                               .ShowDialog(item);
                    });
                }
                else
                {
                    DialogHelper.ShowErrorMessage(LanguageManager.GetResource(LanguageKeys.MSG_PUR_011));
                }
            }
            BusyChange(false);
        }
        #endregion

        /// <summary>
        /// A null cost is ignored. Otherwise each selected row, or each child of a selected header
        /// found the same way as in ConvertToPOAsync, is split into purchase orders using the
        /// entered cost.
        /// </summary>
        private void InputCostSuccess(decimal? cost)
        {
            if (cost != null && cost.HasValue)
            {
                new Thread(delegate ()
            {
                try
                {
                    BusyChange(true);
                    if (this.SelectedPurchasingRequest != null && this.SelectedPurchasingRequest.Count > 0)
                    {
                            this.SelectedPurchasingRequest.Apply(y =>
                            {
                                var itemList = ListGroupItem.Where(x => x.ParentID == y.ID && !nodeArray.Contains(x.ID)).ToArray();
                                if (itemList != null && itemList.Any())
                                {
                                    itemList.Apply(t =>
                                    {
                                        var po = dataService.GetPurchasingRequest(t.poRequestId);
                                        dataService.splitToMultiPO(po, cost.Value);
                                    });
                                }
                                else
                                {
                                    var po = dataService.GetPurchasingRequest(y.poRequestId);
                                    dataService.splitToMultiPO(po, cost.Value);
                                }
                            });

                    }
                    BusyChange(false);
                    DialogHelper.ShowInformationMessage(LanguageManager.GetResource(LanguageKeys.DataSavedSuccess));
                    var view = Caliburn.Micro.IoC.Get<IPurchasingOrderList>();
                    if (view != null)
                    {
                        // The PO list is re-constructed and cleared before activation, so it
                        // reloads its permissions and data when shown.
                        view.Construct();
                        view.ClearAllData();
                        MainView.ActivateItem(view as IScreen);
                    }
                }
                catch (Exception ex)
                {
                    logWriter.Write(ex, "Procurement");
                    BusyChange(false);
                    DialogHelper.ShowErrorMessage(ex.Message);
                }
                    // The reload sits outside the try/catch, so the list refreshes after both
                    // success and failure.
                    this.PagingObject.LoadData();
                }).Start();
            }
        }

        #region Export
        /// <summary>
        /// Exports the selected requests through the export service registered as
        /// "PRExportFOCService". Nothing happens when no file name is chosen, and a missing service
        /// shows a notice instead.
        /// </summary>
        public void ExportToFOC()
        {
            if (ViewPage != null)
            {
                if (SelectedPurchasingRequest != null && SelectedPurchasingRequest.Count > 0)
                {
                    string result = string.Empty;
                    if (!string.IsNullOrEmpty(result = DialogHelper.ShowSaveExcelFileDialog(FOC_TEMPLATE)))
                    {
                        var exportService = IoC.Get<IExportService>("PRExportFOCService");
                        if(exportService != null)
                        {
                            // Handlers are added on every export. ExportSuccess removes them once
                            // the export succeeds.
                            exportService.OnError += ExportUtils.ShowIOViolation;
                            exportService.OnSuccess += ExportSuccess;

                            BusyChange(true);
                            // Both queries are deferred. Any() fetches only the first request
                            // here, and the full fetch and transform happen when ToList runs on
                            // the worker thread.
                            IEnumerable<poRequestVO> convert = SelectedPurchasingRequest.Select(x => dataService.GetPurchasingRequest(x.poRequestId));
                            if (convert != null && convert.Any())
                            {
                                var convert_new = convert.Select(x => ObjectTransformManager<GenericTransformManager>.Instance.TransformPRFull(x));
                                if (convert_new != null)
                                {
                                    new Thread(delegate ()
                                    {
                                        // The export's completion callback clears the busy state
                                        // set before the thread started.
                                        exportService.ExportData(convert_new.ToList(), result, () =>
                                        {
                                            BusyChange(false);
                                        });
                                    }).Start();
                                }
                            }
                        }
                        else
                        {
                            DialogHelper.ShowInformationMessage("Under constructor. This feature export to FOC will comming soon. :D");
                        }

                    }
                }
            }

        }

        /// <summary>
        /// Before asking for a file, all selected counters must share one distributor (MSG_PUR_006)
        /// and must pass the Elredex template check (MSG_PUR_007). The service is chosen from the
        /// first row's counter, and a null service ends the export silently.
        /// </summary>
        public void ExportToElredex()
        {
            if (ViewPage != null)
            {
                if (SelectedPurchasingRequest != null && SelectedPurchasingRequest.Any())
                {
                    string result = string.Empty;
                    var counters = SelectedPurchasingRequest.Select(x => x.counterCode).ToList();

                    if (!ProcurementUtils.ValidateSameDistributor(counters))
                    {
                        DialogHelper.ShowErrorMessage(LanguageManager.GetResource("MSG_PUR_006"));
                        return;
                    }
                    if (!ProcurementUtils.ValidateElredexTemplate(counters))
                    {
                        DialogHelper.ShowErrorMessage(LanguageManager.GetResource("MSG_PUR_007"));
                        return;
                    }
                    var exportService = ProcurementUtils.GetExportServiceByDistributor(SelectedPurchasingRequest.ElementAt(0).counterCode);
                    if (exportService == null)
                        return;

                    if (!string.IsNullOrEmpty(result = DialogHelper.ShowSaveExcelFileDialog(DISTRIBUTOR_TEMPLATE)))
                    {
                        exportService.OnError += ExportUtils.ShowIOViolation;
                        exportService.OnSuccess += ExportSuccess;
                        new Thread(delegate ()
                        {
                            BusyChange(true);
                            // Unlike the FOC and IDS exports, the fetch and transform run entirely
                            // on the worker thread.
                            IEnumerable<poRequestVO> convert = SelectedPurchasingRequest.Select(x => dataService.GetPurchasingRequest(x.poRequestId));
                            if (convert != null && convert.Any())
                            {
                                var convert_new = convert.Select(x => ObjectTransformManager<GenericTransformManager>.Instance.TransformPRFull(x));
                                if (convert_new != null)
                                {
                                    exportService.ExportData(convert_new.ToList(), result, () =>
                                    {
                                        BusyChange(false);
                                    });
                                }
                            }
                            BusyChange(false);
                        }).Start();
                    }
                }
            }
        }
        /// <summary>
        /// Same flow as the FOC export, using the export service registered under the name "IDS"
        /// and the IDS default file name.
        /// </summary>
        public void ExportToIDS()
        {
            if (ViewPage != null)
            {
                if (SelectedPurchasingRequest != null && SelectedPurchasingRequest.Any())
                {
                    string result = string.Empty;

                    if (!string.IsNullOrEmpty(result = DialogHelper.ShowSaveExcelFileDialog(IDS_TEMPLATE)))
                    {

                        var exportService = IoC.Get<IExportService>("IDS");
                        if(exportService != null)
                        {
                            exportService.OnError += ExportUtils.ShowIOViolation;
                            exportService.OnSuccess += ExportSuccess;

                            BusyChange(true);
                            IEnumerable<poRequestVO> convert = SelectedPurchasingRequest.Select(x => dataService.GetPurchasingRequest(x.poRequestId));
                            if (convert != null && convert.Any())
                            {
                                var convert_new = convert.Select(x => ObjectTransformManager<GenericTransformManager>.Instance.TransformPRFull(x));
                                if (convert_new != null)
                                {
                                    new Thread(delegate ()
                                    {
                                        exportService.ExportData(convert_new.ToList(), result, () =>
                                        {
                                            BusyChange(false);
                                        });
                                    }).Start();
                                }
                            }
                        }
                        else
                        {
                            DialogHelper.ShowInformationMessage("Under constructor. This feature export to IDS will comming soon. :D");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Unsubscribes both handlers from the service that raised the event, so the subscriptions
        /// added by the next export do not stack. It then shows the saved message.
        /// </summary>
        public void ExportSuccess(object sender, EventArgs e)
        {
            var exportService = sender as IExportService;
            if (exportService != null)
            {
                exportService.OnError -= ExportUtils.ShowIOViolation;
                exportService.OnSuccess -= ExportSuccess;
            }
            DialogHelper.ShowInformationMessage(LanguageManager.GetResource(LanguageKeys.DataSavedSuccess));
        }
        #endregion

        /// <summary>
        /// Empty; nothing in this class depends on the type value.
        /// </summary>
        public void SetType(int type)
        {

        }

        /// <summary>
        /// Empty params overload. Setup happens in the parameterless Construct.
        /// </summary>
        public void Construct(params object[] param)
        {

        }
    }
}
