/*
 * Lists purchase orders in an MDI tab and runs the view, delete and export actions on the orders
 * the user selects. On the first ViewLoad, a background thread checks permissions, creates the
 * paging helper and the search header, wires their events and starts a search. The header's
 * BeginSearch event passes its criteria to PagingObject, whose Change event delivers a page of
 * purchaseOrderVO; each page is sorted by id descending and turned into POItemVO rows in ListItem.
 * SelectedPOrder drives the export flags and the detail and export actions, which fetch full
 * orders by id from dataService. ClearAllData detaches the handlers and resets HasData so the next
 * ViewLoad initializes again.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using Caliburn.Micro;
using BriviRen.Language;
using System.Threading;
using BriviRen.Services.PurchaseServices;
using BriviRen.ServicesInterface.MDITab;
using BriviRen.ServicesInterface.Procurement;
using BriviRen.Procurement.Infrastructure.VO.PurchasingOrder;
using BriviRen.WSProxy.WcfPurchaseService;
using System.Collections.Generic;
using BriviRen.Common;
using BriviRen.UserCtrls.DialogHelper;
using System.Windows;
using BriviRen.Transformer;
using BriviRen.Transformer.Procurement;
using BriviRen.Transformer.Procurement.Manager;
using BriviRen.Procurement.Infrastructure.Utils;
using System.Collections;
using BriviRen.Procurement.Infrastructure.VO;
using BriviRen.Procurement.Services;
using BriviRen.Procurement.Infrastructure;
using DevExpress.Xpf.PivotGrid;
using BriviRen.Procurement.Infrastructure.VO.PurchasingOrder;
using BriviRen.Procurement.Infrastructure.Utils;
using BriviRen.Procurement.Infrastructure.VO;
using BriviRen.Procurement.Views.Replenishment;

#endregion

namespace BriviRen.Procurement.Views.PurchasingOrder
{
    /// <summary>
    /// Purchasing Order List View Model
    /// </summary>
    [Export(typeof(IPurchasingOrderList))]
    public class PurchasingOrderListViewModel : BriviRen.ServicesInterface.MDITab.MDITabViewBase<IPurchaseService>, IPurchasingOrderList, IGenericInterface
    {
        #region Flexsible Component Manipulation

        /// <summary>
        /// Gets the type of the template.
        /// </summary>
        /// <value>The type of the template.</value>
        public string TemplateType
        {
            // Returns the action string, which the constructor sets to "PurchasingOrder_L".
            get
            {
                return this.action;
            }
        }

        /// <summary>
        /// Returns the same action string as TemplateType.
        /// </summary>
        public string TaskToolbar
        {
            get
            {
                return this.action;
            }
        }




        /// <summary>
        /// Set in InitASync from the R_Daily_Sales_All permission and handed to
        /// HeaderObject.ViewData4AllCounter before its counters are initialized.
        /// </summary>
        private bool viewAllCounter;


        #region operation permission

        /// <summary>
        /// Permission to view object detail
        /// </summary>
        private bool _viewDetail;
        /// <summary>
        /// Gets or sets a value indicating whether the detail may be viewed.
        /// </summary>
        /// <value><c>true</c> if the detail may be viewed; otherwise, <c>false</c>.</value>
        public bool PurchasingOrder_V
        {
            get
            {
                return this._viewDetail;
            }

            set
            {
                this._viewDetail = value;
                // Raising the change matters because InitASync assigns this flag after the view
                // has loaded, so bindings must be told of the new value.
                NotifyOfPropertyChange(() => PurchasingOrder_V);
            }
        }

        /// <summary>
        /// Permission to delete 
        /// </summary>
        private bool _delete;
        /// <summary>
        /// Gets or sets a value indicating whether deleting is allowed.
        /// </summary>
        /// <value><c>true</c> if deleting is allowed; otherwise, <c>false</c>.</value>
        public bool PurchasingOrder_D
        {
            get
            {
                return this._delete;
            }

            set
            {
                this._delete = value;
                NotifyOfPropertyChange(() => PurchasingOrder_D);
            }
        }

        /// <summary>
        /// Permission to export 
        /// </summary>
        private bool _export;
        /// <summary>
        /// Gets a value indicating whether export to IDS is allowed.
        /// </summary>
        /// <value><c>true</c> if export to IDS is allowed; otherwise, <c>false</c>.</value>
        public bool PurchasingOrder_EX_IDS
        {
            get
            {
                // True only with export permission and at least one selected order of type "YOR";
                // for example, a selection holding one YOR and one other order gives true here but
                // false for PurchasingOrder_EX_DISTRIBUTOR.
                if (_export && SelectedPOrder != null && SelectedPOrder.Any())
                {
                    return SelectedPOrder.Any(x => x.orderType == "YOR");                   
                }
                return false;
            }
        }

        public bool PurchasingOrder_EX_DISTRIBUTOR
        {
            get
            {
                if (_export && SelectedPOrder != null && SelectedPOrder.Any())
                {
                    // Stricter than the IDS flag: every selected order must be of type "YOR".
                    return SelectedPOrder.All(x => x.orderType == "YOR");
                }
                return false;
            }
        }

        public bool PurchasingOrder_EX_FOC
        {
            get
            {
                // Requires exactly one selected order, and that order must not be "YOR"; the empty
                // collection created in the constructor gives a count of zero and so false.
                if (_export && (SelectedPOrder.Count() == 1))
                {
                    return SelectedPOrder.All(x => x.orderType != "YOR");
                }
                return false;
            }
        }

        /// <summary>
        /// Maps a flag to the IsBusy visibility; the same method is also subscribed to
        /// PagingObject.BusyChange so paging can show and hide the indicator.
        /// </summary>
        private void BusyChange(bool isVisible)
        {
            if (isVisible)
            {
                this.IsBusy = Visibility.Visible;
            }
            else
            {
                this.IsBusy = Visibility.Collapsed;
            }
        }

        #endregion

        #endregion
        public PurchasingOrderListViewModel()
        {
            // action feeds TemplateType and TaskToolbar; the selection starts as an empty
            // collection so the export flags can be read before any selection; locker guards the
            // ListItem rebuild in PagingObject_Change.
            action = "PurchasingOrder_L";
            _selectedPO = new BindableCollection<POItemVO>();
            locker = new Object();
            IconLogo = "../../../images/NavigatorIcon/NewIcon/PO_list.png";
            DisplayName = LanguageManager.GetResource(LanguageKeys.PurchasingOrder_L);
        }

        private string action;

        private BindableCollection<POItemVO> _selectedPO;

        public bool HasData { get; set; }

        
        /// <summary>
        /// Clear all data to release RAM.
        /// </summary>
        public void ClearAllData()
        {
            // Resetting HasData makes the next ViewLoad run InitASync again, and InitASync adds
            // the handlers removed here, so detaching them first keeps each handler attached once.
            HasData = false;
            if (HeaderObject != null)
            {
                HeaderObject.BeginSearch -= new SearchEvent(SearchObject_BeginSearch);
            }

            if (PagingObject != null)
            {
                PagingObject.BusyChange -= new BusyChange(this.BusyChange);
                PagingObject.Change -= new SizeChange(PagingObject_Change);
            }
        }

        /// <summary>
        /// Get name of view
        /// </summary>
        /// <returns>view name</returns>
        public string GetName()
        {
            return string.Empty;
        }

        /// <summary>
        /// construct view
        /// </summary>
        public void Construct()
        {
        }

        public void Construct(object param)
        {
        }

        /// <summary>
        /// Perform co-action when view displayed
        /// </summary>
        /// <param name="obj">UI component of view</param>
        public void ViewLoad(object obj)
        {
           
            // ViewPage must be non-null for any of the three export methods to do anything.
            ViewPage = obj as PurchasingOrderListView;
            // Initialization runs on a new thread and only while HasData is false; InitASync sets
            // HasData itself.
            if (!HasData)
                (new Thread(() => InitASync())).Start();
        }

        /// <summary>
        /// View detail of POR
        /// </summary>
        public void ViewDetail()
        {
            this.OnDoubleClick();
        }

        public void DeletePO ()
        {
            if (this.SelectedPOrder != null)
            {
                // After confirmation, all selected ids are sent in one delete call, then the
                // paging object is asked to load data again to refresh the list.
                if (DialogHelper.ShowQuestionMessage(LanguageManager.GetResource(LanguageKeys.DELETE_PO_CONFIRM)) == MessageBoxResult.Yes)
                {
                    this.dataService.deletePurchaseOrders(this.SelectedPOrder.Cast<POItemVO> ().Select (x => x.purchaseOrderId).ToArray());
                    this.PagingObject.LoadData();
                }
            }
        }

        /// <summary>
        /// Initialize for set of visual element
        /// </summary>
        private void InitASync()
        {
            // HasData is set at once so that ViewLoad calls made while this thread runs do not
            // start another initialization.
            this.BusyChange(true);
            this.HasData = true;
            //Check authorize
            this.CheckPermission(MivoLix.ListOperationName_New.V_Pur_Ord_L);
            this.PurchasingOrder_V = this.HavePermission(MivoLix.ListOperationName_New.V_Pur_Ord);
            this.PurchasingOrder_D = this.HavePermission(MivoLix.ListOperationName_New.D_Pur_Ord);
            // _export is written to the field, not a property, so the export flags are not
            // notified here; they are recomputed when SelectedPOrder is next assigned.
            this._export = this.HavePermission(MivoLix.ListOperationName_New.EXP_Pur_Ord);
            this.viewAllCounter = this.HavePermission(MivoLix.ListOperationName_New.R_Daily_Sales_All);

            //Paging
            if (this.PagingObject == null)
            {
                // Created once, with the page size constant and the names of the service methods
                // used to search and to count; an existing instance is reused, but its handlers
                // are added again on each run.
                this.PagingObject = new PagingFunction<purchaseOrderVO, IPurchaseService, purchaseOrderSCO>
                                                (Constant.MAX_ITEM_PER_PAGE, "searchPurchaseOrder", "countPurchaseOrder");
                NotifyOfPropertyChange(() => PagingObject);
            }
                PagingObject.BusyChange += new BusyChange(this.BusyChange);
                PagingObject.Change += new SizeChange(PagingObject_Change);

                //Header
                if (this.HeaderObject == null)
                {
                    this.HeaderObject = new SearchPOPresenter();
                    NotifyOfPropertyChange(() => HeaderObject);
                }
                // BeginSearch is subscribed before Search is called so the first search reaches
                // PagingObject, and ViewData4AllCounter is set before InitCounters uses it.
                HeaderObject.BeginSearch += new SearchEvent(SearchObject_BeginSearch);
                HeaderObject.ViewData4AllCounter = viewAllCounter;
                HeaderObject.InitCounters();
                HeaderObject.Search();
            
        }

        /// <summary>
        /// Dispose view when quit
        /// </summary>
        /// <param name="callback">parameter for dispose operation</param>
        public override void CanClose(Action<bool> callback)
        {
            // Only drops the references to the header and paging objects; the base implementation
            // then decides closing through the callback.
            if (this.HeaderObject != null)
            {
                this.HeaderObject = null;
            }

            if (this.PagingObject != null)
            {
                this.PagingObject = null;
            }

            base.CanClose(callback);
        }

        /// <summary>
        /// Sets the type.
        /// </summary>
        /// <param name="type">The type.</param>
        public void SetType(int type)
        {
        }

        public BindableCollection<POItemVO> SelectedPOrder
        {
            get
            {
                return this._selectedPO;
            }

            set
            {
                // The three export flags are computed from the selection, so assigning a new
                // collection raises their changes; adding or removing items in the existing
                // collection does not run this setter.
                this._selectedPO = value;
                NotifyOfPropertyChange(() => SelectedPOrder);
                NotifyOfPropertyChange(() => PurchasingOrder_EX_DISTRIBUTOR);
                NotifyOfPropertyChange(() => PurchasingOrder_EX_IDS);
                NotifyOfPropertyChange(() => PurchasingOrder_EX_FOC);
            }
        }

        private Object locker;
        /// <summary>
        /// Each delivered page replaces ListItem with a new collection: for a page with ids 3, 7, 5
        /// the rows become 7, 5, 3, each converted by TransformPO. A null list instead shows the
        /// DataNotFound message.
        /// </summary>
        private void PagingObject_Change(IList list)
        {
            this.BusyChange(true);
            // Serializes rebuilds so that two pages arriving on different threads cannot fill the
            // same ListItem at once.
            lock (this.locker)
            {
                this.ListItem = new BindableCollection<POItemVO>();
                if (list != null)
                {
                    foreach (var item in list.Cast<purchaseOrderVO>().OrderByDescending(x => x.purchaseOrderId))
                    {
                        ListItem.Add(ObjectTransformManager<GenericTransformManager>.Instance.TransformPO(item));
                        this.BusyChange(false);
                    }
                }
                else
                {
                    this.BusyChange(false);
                    DialogHelper.ShowInformationMessage(LanguageManager.GetResource(LanguageKeys.DataNotFound));
                }
            }
            
        }

        private SearchPOPresenter _headerObj;
        /// <summary>
        /// Search header; its BeginSearch event is the entry point for every search after
        /// initialization.
        /// </summary>
        public SearchPOPresenter HeaderObject
        {
            get
            {
                return this._headerObj;
            }

            set
            {
                this._headerObj = value;
                NotifyOfPropertyChange(() => HeaderObject);
            }
        }

        /// <summary>
        /// The argument is cast with "as", so anything other than a purchaseOrderSCO reaches
        /// LoadData as null.
        /// </summary>
        private void SearchObject_BeginSearch(object sco)
        {
            var _sco = sco as purchaseOrderSCO;
            this.PagingObject.LoadData(_sco);
        }

        private BindableCollection<POItemVO> _listItem;
        /// <summary>
        /// Rows shown in the grid; PagingObject_Change replaces the whole collection for each page
        /// rather than clearing it.
        /// </summary>
        public BindableCollection<POItemVO> ListItem
        {
            get
            {
                return this._listItem;
            }

            set
            {
                this._listItem = value;
                this.NotifyOfPropertyChange(() => this.ListItem);
            }
        }

        /// <summary>
        /// gets or sets View Page
        /// </summary>
        public PurchasingOrderListView ViewPage { get; set; }

        /// <summary>
        /// Paging helper created in InitASync and released in CanClose; DeletePO and
        /// SearchObject_BeginSearch call LoadData on it.
        /// </summary>
        private PagingFunction<purchaseOrderVO, IPurchaseService, purchaseOrderSCO> _pagingObject;
        public PagingFunction<purchaseOrderVO, IPurchaseService, purchaseOrderSCO> PagingObject
        {
            get
            {
                return this._pagingObject;
            }

            set
            {
                this._pagingObject = value;
                NotifyOfPropertyChange(()=>PagingObject);
            }
        }

        /// <summary>
        /// on DOUBLE CLICK on PO list that will view DETAIL corresponding PO ID
        /// </summary>
        public void OnDoubleClick()
        {
            // Only the first selected order is opened: the "POModel" screen is activated in
            // MainView, the full order is fetched by id, the screen's data is cleared, and it is
            // rebuilt from the transformed full order.
            if (this.SelectedPOrder != null && this.SelectedPOrder.Count > 0)
            {
                var screen = IoC.Get<IPurchasingOrder> ("POModel");
                ((dynamic)this.MainView).ActivateItem(screen as IScreen);

                if (screen != null)
                {
                    // Get Purchase order object
                    var vo = base.dataService.GetPurchaseOrder(this.SelectedPOrder[0].purchaseOrderId);
                    screen.ClearAllData();
                    screen.Construct(ObjectTransformManager<GenericTransformManager>.Instance.TransformPOFull(vo));
                }
            }
        }

        /// <summary>
        /// Asks for a save path, resolves the "PRExportFOCService" export service, attaches the
        /// shared error and success handlers, and exports the full form of every selected order on
        /// a new thread. The busy indicator is cleared by the callback passed to ExportData.
        /// </summary>
        public void ExportToFOC()
        {
            if (this.ViewPage != null && this.SelectedPOrder != null && SelectedPOrder.Count > 0)
            {
                string result = string.Empty;
                if (!string.IsNullOrEmpty(result = DialogHelper.ShowSaveExcelFileDialog("TemplateExportFOC.xlsx")))
                {
                    IExportService exportService = IoC.Get<IExportService>("PRExportFOCService");
                    if (exportService != null)
                    {
                        exportService.OnError += ExportUtils.ShowIOViolation;
                        exportService.OnSuccess += ExportUtils.ExportSuccess;

                        this.BusyChange(true);
                        // The query is deferred: Any() fetches only the first order, and ToList()
                        // on the export thread runs GetPurchaseOrder again for every selected
                        // order.
                        var datasource = from x in SelectedPOrder
                                         select this.dataService.GetPurchaseOrder(x.purchaseOrderId);
                        if (datasource != null && datasource.Any())
                        {
                            var convert = from x in datasource
                                          select ObjectTransformManager<GenericTransformManager>.Instance.TransformPOFull(x);
                            if (convert != null)
                            {
                                (new Thread(() => exportService.ExportData(convert.ToList(),
                                    result, () => this.BusyChange(false), FieldSortOrder.Ascending))).Start();
                            }
                        }
                    }
                    else
                    {
                        // Reached when no export service is registered under that key.
                        DialogHelper.ShowInformationMessage("Under constructor. This feature export to FOC will comming soon. :D");
                    }
                }
            }
        }

        public void ExportToElredex()
        {
            if (this.ViewPage != null && this.SelectedPOrder != null && SelectedPOrder.Count > 0)
            {
                string result = string.Empty;
                // All selected orders must share one counterCode, and that distributor must pass
                // the template check; otherwise an error message is shown and nothing is exported.
                List<string> distributors = SelectedPOrder.Select(x => x.counterCode).ToList();
                if (!ProcurementUtils.ValidateSameDistributor(distributors))
                {
                    DialogHelper.ShowErrorMessage(LanguageManager.GetResource("MSG_PUR_008"));
                    return;
                }

                if (!ProcurementUtils.ValidateElredexTemplate(distributors))
                {
                    DialogHelper.ShowErrorMessage(LanguageManager.GetResource("MSG_PUR_009"));
                    return;
                }

                // The service is chosen from the first order's counterCode, which the check above
                // has made the same for every order; when no service is found, the method returns
                // before asking for a file.
                IExportService exportService = ProcurementUtils.GetExportServiceByDistributor(SelectedPOrder.ElementAt(0).counterCode);
                if (exportService == null)
                {
                    this.BusyChange(false);
                    return;
                }

                if (!string.IsNullOrEmpty(result = DialogHelper.ShowSaveExcelFileDialog("Distributor.xlsx")))
                {
                    exportService.OnError += ExportUtils.ShowIOViolation;
                    exportService.OnSuccess += ExportUtils.ExportSuccess;
                    (new Thread(() =>
                    {
                        this.BusyChange(true);
                        var datasource = from x in SelectedPOrder
                                         select this.dataService.GetPurchaseOrder(x.purchaseOrderId);

                        if (datasource != null && datasource.Any())
                        {
                            var convert = from x in datasource
                                          select ObjectTransformManager<GenericTransformManager>.Instance.TransformPOFull(x);
                            if (convert != null)
                            {
                                exportService.ExportData(convert.ToList(),
                                    result, () => this.BusyChange(false),FieldSortOrder.Ascending);
                            }
                        }
                    })).Start();
                }
            }
        }

        public void ExportToIDS()
        {
            if (this.ViewPage != null && this.SelectedPOrder != null && this.SelectedPOrder.Any())
            {
                string result = string.Empty;

                // Only YOR orders are exported
                if (!string.IsNullOrEmpty(result = DialogHelper.ShowSaveExcelFileDialog("IDSTemplate.xlsx")))
                {
                    // Resolved by the "IDS" key; the where clause drops non-YOR orders, so if none
                    // are YOR, Any() is false and ExportData is never called.
                    IExportService exportService = IoC.Get<IExportService>("IDS");
                    if (exportService != null)
                    {
                        exportService.OnError += ExportUtils.ShowIOViolation;
                        exportService.OnSuccess += ExportUtils.ExportSuccess;

                        this.BusyChange(true);
                        // Deferred as in the FOC export: Any() fetches the first YOR order, and
                        // ToList() on the export thread fetches all of them again.
                        var datasource = from x in SelectedPOrder
                                         where x.orderType == "YOR"
                                         select this.dataService.GetPurchaseOrder(x.purchaseOrderId);

                        if (datasource != null && datasource.Any())
                        {
                            var convert = from x in datasource
                                          select ObjectTransformManager<GenericTransformManager>.Instance.TransformPOFull(x);
                            if (convert != null)
                            {
                                (new Thread(() => exportService.ExportData(convert.ToList(),
                                    result, () => this.BusyChange(false),FieldSortOrder.Ascending))).Start();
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

        /// <summary>
        /// Like the other Construct overloads and SetType, this overload ignores its arguments.
        /// </summary>
        public void Construct(params object[] param)
        {
        }
    }
}
