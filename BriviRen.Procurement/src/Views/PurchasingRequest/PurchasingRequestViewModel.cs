using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using DevExpress.Spreadsheet;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.PivotGrid;
using DevExpress.XtraSpreadsheet;
using BriviRen.Common;
using BriviRen.Common.Report;
using BriviRen.Language;
using BriviRen.Procurement.Infrastructure;
using BriviRen.Procurement.Infrastructure.Utils;
using BriviRen.Procurement.Infrastructure.VO;
using BriviRen.Procurement.Infrastructure.VO.PurchasingRequest;
using BriviRen.Procurement.Services;
using BriviRen.Security;
using BriviRen.ServicesInterface.MDITab;
using BriviRen.ServicesInterface.Procurement;
using BriviRen.ServicesInterface.Promotion.CustomEvent;
using BriviRen.Transformer;
using BriviRen.Transformer.Procurement.Manager;
using BriviRen.UserCtrls.DialogHelper;
using BriviRen.UserCtrls.Import;
using BriviRen.WSProxy.WcfCatalogService;
using BriviRen.WSProxy.WcfPurchaseService;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using Omu.ValueInjecter;
using Caliburn.Micro;

namespace BriviRen.Procurement.Views.PurchasingRequest
{
    /// <summary>
    /// Create Purchase Request View Model Class
    /// </summary>
    [Export(typeof (IPurchasingRequest))]
    public class PurchasingRequestViewModel : MDITabViewBase<BriviRen.Services.PurchaseServices.IPurchaseService>,IDataErrorInfo,IPurchasingRequest,IGenericInterface
    {
        /// <summary>
        /// Set from the R_Daily_Sales_All permission in ConstructAsync and passed to the
        /// PRPresenter constructor; nothing else in this class reads it.
        /// </summary>
        private bool viewAllCounter;
        /// <summary>
        /// Defaults to "PurchasingRequest_A"; any value other than NONE keeps the flow where all
        /// rows are saved as one request under the header's counter.
        /// </summary>
        private string _action = "PurchasingRequest_A";
        public string action
        {
            get { return _action; }
            // TaskToolbar and TemplateType are both computed from this value, so the setter raises
            // their change notifications; no notification is raised for action itself.
            set
            {
                _action = value;
                NotifyOfPropertyChange(() => TaskToolbar);
                NotifyOfPropertyChange(() => TemplateType);
            }
        }
        
        public string TemplateType
        {
            get { return action; }
        }

        public string TaskToolbar
        {
            get { return action; }
        }

        /// <summary>
        /// Passed as the argument of the open and save Excel dialogs used by Export and
        /// UploadStock.
        /// </summary>
        private const string VALIDATE_ORDER = "Validate Order";
        /// <summary>
        /// Compared with action, and with TaskToolbar, which returns the same value, to select the
        /// per-counter flow: grouping by counterAbb on save, the spreadsheet control for export and
        /// upload, and a spreadsheet import before each save.
        /// </summary>
        private const string NONE = "None";

        /// <summary>
        /// Filled from the APP_Pur_Req permission during construction; OnSave derives status 2, 3
        /// or 4 for the header only when this is true.
        /// </summary>
        private bool _approveStockPermission;
        public bool ApproveStockPermission
        {
            get { return _approveStockPermission; }
            set
            {
                _approveStockPermission = value;
                NotifyOfPropertyChange(() => ApproveStockPermission);
            }
        }

        private Visibility _visibilityAddPRTextBox;
        public Visibility VisibilityAddPRTextBox
        {
            get { return _visibilityAddPRTextBox; }
            set
            {
                _visibilityAddPRTextBox = value;
                NotifyOfPropertyChange(() => VisibilityAddPRTextBox);
            }
        }
        
        private Visibility _normalGrid;
        public Visibility NormalGrid
        {
            get { return _normalGrid; }
            set
            {
                _normalGrid = value;
                NotifyOfPropertyChange(() => NormalGrid);
            }
        }

        private Visibility _pivotGrid = Visibility.Collapsed;

        public Visibility PivotGrid
        {
            get { return _pivotGrid; }
            set
            {
                _pivotGrid = value;
                NotifyOfPropertyChange(() => PivotGrid);
            }
        }

        public void ClickNormalButton()
        {
            PivotGrid = Visibility.Visible;
            NormalGrid = Visibility.Collapsed;
        }

        public void ClickPivotButton()
        {
            PivotGrid = Visibility.Collapsed;
            NormalGrid = Visibility.Visible;
        }
        private PRPresenter _header;
        public PRPresenter HeaderObject
        {
            get { return _header; }
            set
            {
                _header = value;
                NotifyOfPropertyChange(() => HeaderObject);
            }
        }
        /// <summary>
        /// Read from the header presenter on every access, so it follows the counter currently
        /// chosen there; AddItem stamps it on new rows and the save paths compare it with the rows'
        /// counterCode.
        /// </summary>
        public string SelectedCounter
        {
            get { return HeaderObject.GetDTO().counterCode; }
        }

        private string _sku;
        public string SKU
        {
            get { return _sku; }
            set
            {
                _sku = value;
                NotifyOfPropertyChange(() => SKU);
            }
        }
        /// <summary>
        /// Starts at 1 and AddItem puts it back to 1 after every add; SearchItem can write 0 into
        /// the backing field when the typed text does not parse.
        /// </summary>
        private int _qty = 1;
        public int Qty
        {
            get { return _qty; }
            set
            {
                _qty = value;
                NotifyOfPropertyChange(() => Qty);
            }
        }

        
        /// <summary>
        /// SitValue and the decimals below it are the summary shown beside the grid and are set by
        /// UpdateSumaryInfoAsync; ClearAllData zeroes them, and when the list is empty only
        /// SellOutTarget is refreshed, so the others keep their old values.
        /// </summary>
        private decimal _sitValue;
        public decimal SitValue
        {
            get { return _sitValue; }
            set
            {
                _sitValue = value;
                NotifyOfPropertyChange(() => SitValue);
            }
        }

        private decimal _orderValue;
        public decimal OrderValue
        {
            get { return _orderValue; }
            set
            {
                _orderValue = value;
                NotifyOfPropertyChange(() => OrderValue);
            }
        }

        private decimal _finalSitValue;
        public decimal FinalSitValue
        {
            get { return _finalSitValue; }
            set
            {
                _finalSitValue = value;
                NotifyOfPropertyChange(() => FinalSitValue);
            }
        }

        private decimal _average3MSO;
        public decimal Average3MSO
        {
            get { return _average3MSO; }
            set
            {
                _average3MSO = value;
                NotifyOfPropertyChange(() => Average3MSO);
            }
        }

        private decimal _stockCoverageDay;
        public decimal StockCoverageDay
        {
            get { return _stockCoverageDay; }
            set
            {
                _stockCoverageDay = value;
                NotifyOfPropertyChange(() => StockCoverageDay);
            }
        }

        private decimal _stockCoverageDaysFinal;
        public decimal StockCoverageDaysFinal
        {
            get { return _stockCoverageDaysFinal; }
            set
            {
                _stockCoverageDaysFinal = value;
                NotifyOfPropertyChange(() => StockCoverageDaysFinal);
            }
        }

        private decimal _sellOutTarget;
        public decimal SellOutTarget
        {
            get { return _sellOutTarget; }
            set
            {
                _sellOutTarget = value;
                NotifyOfPropertyChange(() => SellOutTarget);
            }
        }

        private Visibility _createPR;
        public Visibility CreatePR
        {
            get { return _createPR; }
            set
            {
                _createPR = value;
                NotifyOfPropertyChange(() => CreatePR);
            }
        }

        private Visibility _editPr = Visibility.Collapsed;
        public Visibility EditPR
        {
            get { return _editPr; }
            set
            {
                _editPr = value;
                NotifyOfPropertyChange(() => EditPR);
            }
        }

        /// <summary>
        /// The grid rows. Several methods change row fields and then replace the collection with a
        /// new one holding the same rows, which raises the ListItem notification so the bound grids
        /// reload; UpdateSumaryInfoAsync reads request-wide stock figures from row 0.
        /// </summary>
        private BindableCollection<PRItemDetailVO> _listItem;
        public BindableCollection<PRItemDetailVO> ListItem
        {
            get { return _listItem; }
            set
            {
                _listItem = value; 
                NotifyOfPropertyChange(() => ListItem);
            }
        }

        /// <summary>
        /// Not set in this class; ConstructAsync reads it to enable or disable the view's delete
        /// button.
        /// </summary>
        private bool _readOnlyAll;
        public bool ReadOnlyAll
        {
            get { return _readOnlyAll;}
            set
            {
                _readOnlyAll = value; 
                NotifyOfPropertyChange(() => ReadOnlyAll);
            }
        }

        private bool _isWaitingForApproved;
        public bool WaitingForApproved
        {
            get { return _isWaitingForApproved;}
            set
            {
                _isWaitingForApproved = value; 
                NotifyOfPropertyChange(() => WaitingForApproved);
            }
        }

        /// <summary>
        /// Replaced only when the loaded request carries a non-empty paramVOs list, so an empty or
        /// null list leaves the previous sources in place.
        /// </summary>
        private BindableCollection<ParameterVO> _itemSources;
        public BindableCollection<ParameterVO> ParameterSources
        {
            get { return _itemSources; }
            set
            {
                _itemSources = value;
                NotifyOfPropertyChange(() => ParameterSources);
            }
        }
        public PRItemDetailVO SelectedItem { get; set; }

        /// <summary>
        /// Read in ConstructAsync to choose the edit grid's column layout; when true, each of the
        /// listed columns sits one position further right.
        /// </summary>
        private bool _isShow;
        public bool IsShowProposedQty
        {
            get { return _isShow; }
            set
            {
                _isShow = value;
                NotifyOfPropertyChange(() => IsShowProposedQty);
            }
        }
        public event ViewActived ViewActivedSuccess;
        /// <summary>
        /// View Load
        /// </summary>
        public void ViewLoad(object obj)
        {
            ViewPage = obj as PurchasingRequestView;
            // Tab handlers are attached here only while no construction has run yet (HasData
            // false); ConstructAsync attaches them itself when the view already exists at that
            // point.
            if (!HasData && ViewPage != null)
            {
                ViewPage.main_edit_tab.SelectionChanged += TabSelectionChange;
                ViewPage.main_tab.SelectionChanged += TabSelectionChange;
            }
            // Listeners receive this view model once the view reference is stored.
            if (ViewActivedSuccess != null)
            {
                ViewActivedSuccess(this);
            }
        }

        /// <summary>
        /// Queues a summary recalculation only when the sending tab control has its second tab
        /// (index 1) selected. SelectionChanged bubbles, so selection changes in nested selectors
        /// inside a tab also arrive here with the tab control as sender and queue a recalculation
        /// while the second tab is current.
        /// </summary>
        private void TabSelectionChange(object sender, SelectionChangedEventArgs e)
        {
            var tabCtrl = sender as TabControl;
            if (tabCtrl != null && tabCtrl.SelectedIndex == 1)
                UpdateSumaryInfo();
        }

        public PurchasingRequestViewModel()
        {
            IconLogo = "../../../images/NavigatorIcon/NewIcon/pp_add.png";
        }

        /// <summary>
        /// Starts a brand new request: an empty PRItemVO with status -1, which OnSave later turns
        /// into 0, is loaded on a pool thread.
        /// </summary>
        public virtual void Construct()
        {
            NotifyOfPropertyChange(() => TaskToolbar);
            NotifyOfPropertyChange(() => TemplateType);
            PRItemVO newRequest = new PRItemVO();
            newRequest.status = -1;
            ThreadPool.QueueUserWorkItem(ConstructAsync, newRequest);
            
        }

        /// <summary>
        /// Loads a given request object on a pool thread; a call with one non-array argument binds
        /// to this overload rather than the params overload, which acts only on two arguments.
        /// </summary>
        public virtual void Construct(object obj)
        {
            NotifyOfPropertyChange(() => TaskToolbar);
            NotifyOfPropertyChange(() => TemplateType);
            ThreadPool.QueueUserWorkItem(ConstructAsync, obj);
        }

        /// <summary>
        /// Matches the WaitCallback signature that ThreadPool.QueueUserWorkItem needs and forwards
        /// with no callback and breakFlow false.
        /// </summary>
        private void ConstructAsync(object obj)
        {
            ConstructAsync(obj, null, false);
        }

        /// <summary>
        /// Every call in this class runs it off the UI thread, so control changes below go through
        /// Execute.OnUIThread. When obj is not a PRItemVO, only the permissions and a fresh header
        /// presenter are set, ListItem is untouched and callback is never invoked.
        /// </summary>
        public virtual void ConstructAsync(object obj, System.Action callback = null, bool breakFlow = false)
        {
            // Marks the model as loaded so a later ViewLoad does not attach the tab handlers
            // again; ClearAllData clears it.
            HasData = true;
            ApproveStockPermission = HavePermission(MivoLix.ListOperationName_New.APP_Pur_Req);
            viewAllCounter = HavePermission(MivoLix.ListOperationName_New.R_Daily_Sales_All);
            HeaderObject = new PRPresenter(viewAllCounter);
            dto = obj as PRItemVO;
            if (dto != null)
            {
                if (dto.paramVOs != null && dto.paramVOs.Any())
                {
                    ParameterSources = new BindableCollection<ParameterVO>(dto.paramVOs);
                }
                // Cleared by BusyChange(false) further down; on the breakFlow path the queued
                // summary recalculation clears it instead, since UpdateSumaryInfoAsync ends with
                // BusyChange(false).
                BusyChange(true);
                if (dto.details != null && dto.details.Count > 0)
                {
                    // Each loaded row gets its sit-day violation flag and final sit days computed
                    // from its own fields before the rows are bound; AddItem runs the same two
                    // calculations for rows added later.
                    dto.details.Apply(x =>
                                          {
                                              x.sitDayViolationFlag =
                                                  ProcurementUtils.CalculationViolation(x);
                                              x.finalSitDays =
                                                  ProcurementUtils.CalculationFinalSitDay(x);

                                          });
                    ListItem = new BindableCollection<PRItemDetailVO>(dto.details);
                }
                else
                {
                    ListItem = new BindableCollection<PRItemDetailVO>();
                }
                // Used by the two-argument Construct: after the summary is queued and the callback
                // has run it returns, so the header presenter never receives the dto, the delete
                // button and tab handlers are untouched and the column layout is left as it was.
                if (breakFlow)
                {
                    UpdateSumaryInfo();
                    if (callback != null)
                    {
                        callback();
                    }
                    return;
                }
                UpdateSumaryInfo();
                HeaderObject.SetDTO(dto);
                BusyChange(false);
                if (ViewPage != null)
                {
                    // The button belongs to the view, so it is changed on the UI thread; rows can
                    // be deleted only while ReadOnlyAll is false.
                    Execute.OnUIThread(()=>{
                        ViewPage.deletebtn.IsEnabled = !ReadOnlyAll;
                    });
                    ViewPage.main_edit_tab.SelectionChanged += TabSelectionChange;
                    ViewPage.main_tab.SelectionChanged += TabSelectionChange;
                    Execute.OnUIThread(
                    () =>{
                            // Without the proposed quantity column, requestQty through note occupy
                            // positions 8 to 16; with it each moves up by one (requestQty 9
                            // through note 17), and this code assigns nothing to position 8.
                            if (!IsShowProposedQty)
                            {
                                ViewPage.purchaseRequestGridEdit.Columns["requestQty"].VisibleIndex = 8;
                                ViewPage.purchaseRequestGridEdit.Columns["GapQty"].VisibleIndex = 9;
                                ViewPage.purchaseRequestGridEdit.Columns["approvedQty"].VisibleIndex = 10;
                
                                ViewPage.purchaseRequestGridEdit.Columns["RejectQty"].VisibleIndex = 11;
                                ViewPage.purchaseRequestGridEdit.Columns["approveComment"].VisibleIndex = 12;

                                ViewPage.purchaseRequestGridEdit.Columns["AvgQty"].VisibleIndex = 13;
                                ViewPage.purchaseRequestGridEdit.Columns["finalSitDays"].VisibleIndex = 14;
                                ViewPage.purchaseRequestGridEdit.Columns["Total"].VisibleIndex = 15;
                                ViewPage.purchaseRequestGridEdit.Columns["note"].VisibleIndex = 16;
                                return;
                            }
                            ViewPage.purchaseRequestGridEdit.Columns["requestQty"].VisibleIndex = 9;
                            ViewPage.purchaseRequestGridEdit.Columns["GapQty"].VisibleIndex = 10;
                            ViewPage.purchaseRequestGridEdit.Columns["approvedQty"].VisibleIndex = 11;

                            ViewPage.purchaseRequestGridEdit.Columns["RejectQty"].VisibleIndex = 12;
                            ViewPage.purchaseRequestGridEdit.Columns["approveComment"].VisibleIndex = 13;

                            ViewPage.purchaseRequestGridEdit.Columns["AvgQty"].VisibleIndex = 14;
                            ViewPage.purchaseRequestGridEdit.Columns["finalSitDays"].VisibleIndex = 15;
                            ViewPage.purchaseRequestGridEdit.Columns["Total"].VisibleIndex = 16;
                            ViewPage.purchaseRequestGridEdit.Columns["note"].VisibleIndex = 17;
                        }
                    );
                }
                if (callback != null)
                {
                    callback();
                }
            }
        }

        /// <summary>
        /// Queues the recalculation on the thread pool and returns at once, so the summary
        /// properties change some time after the call while the caller carries on.
        /// </summary>
        public void UpdateSumaryInfo()
        {
            ThreadPool.QueueUserWorkItem(UpdateSumaryInfoAsync);
        }

        private void UpdateSumaryInfoAsync(object state)
        {
            BusyChange(true);
            if (dto != null)
            {
                SellOutTarget = dto.saleOutTarget;
            }
            // With no rows, only SellOutTarget is refreshed from the dto and the other summary
            // values keep whatever they held.
            if (ListItem != null && ListItem.Any())
            {
                // The sit value comes from the service for the dto's counter, and a null answer
                // becomes zero.
                SitValue = dataService.getSitValue(new List<string>() {dto.counterCode}) ?? decimal.Zero;
                // Each row contributes an (approvedQty, requestQty, price) triple in list order;
                // for example, a row approved 4, requested 5, priced 2.50 gives (4, 5, 2.50).
                var information = new List<Tuple<decimal, decimal, decimal>>();
                ListItem.Apply(x=>{
                    var item = Tuple.Create(x.approvedQty, x.requestQty, x.price);
                    information.Add(item);
                });
                var stockAvailable = decimal.Zero;
                // Available stock (rlt) and the three-month average are taken from row 0 only and
                // treated as values for the whole request; after AddItem, row 0 is the row just
                // added or merged.
                stockAvailable = ListItem.ElementAt(0).rlt;
                Average3MSO = ListItem.ElementAt(0).avgQty;
                // The triples, the row-0 figures, the sit value, the request date and the sell-out
                // target go into one calculation, whose results are read by ParametterType key
                // into the four summary properties.
                var formula =
                    ProcurementUtils.CalculateParametter(information, stockAvailable, SitValue, Average3MSO, dto.requestedDate, SellOutTarget);
                OrderValue = formula[ParametterType.ORDER_VALUE];
                FinalSitValue = formula[ParametterType.FINAL_SIT_VALUE];
                StockCoverageDay = formula[ParametterType.STOCK_COVERAGE_DAY];
                StockCoverageDaysFinal = formula[ParametterType.STOCK_COVERAGE_DAY_FINAL];
            }
            BusyChange(false);
            // Raised again so bound grid rows refresh after the recalculation.
            NotifyOfPropertyChange(()=>ListItem);
        }
        /// <summary>
        /// Adds the typed SKU and quantity at the top of the list, or merges them into the row with
        /// the same SKU. It uses ViewPage controls directly, so the view must be loaded and the
        /// call must come from the UI thread.
        /// </summary>
        public void AddItem()
        {
            if (ListItem == null)
            {
                ListItem = new BindableCollection<PRItemDetailVO>();
            }
            if (string.IsNullOrEmpty(SKU))
            {
                DialogHelper.ShowErrorMessage(string.Format(LanguageManager.GetResource("MSG_INP_001"), "Material Code"));
                return;
            }
            // A true result from ValidateCounter stops the add; SearchSKU and SearchParam go on
            // only when the same call returns false.
            if (HeaderObject.ValidateCounter())
            {
                return;
            }
            PRItemDetailVO item = null;
            // The match is an ordinal, case-sensitive comparison on sku.
            var found = ListItem.Where(x => x.sku.Equals(SKU));
            if (found != null && found.Count() > 0)
            {
                // The matching row is cloned, its requestQty increased and the original removed,
                // so the merged row goes back in at the top: a row with requestQty 5 plus Qty 3
                // becomes one row with requestQty 8 at index 0, keeping its other values such as
                // approvedQty.
                item = Clonable.Clone(found.First());
                item.requestQty = item.requestQty + Qty;
                ListItem.Remove(found.First());
            }
            else
            {
                // A new SKU is looked up for the header's counter; a null answer shows an error
                // and nothing is added.
                var detailVo = dataService.getDetailItem(new string[] { SKU, SelectedCounter });
                if (detailVo != null)
                {
                    item = new PRItemDetailVO();
                    item.sku = SKU;
                    item.upc = detailVo.upc;
                    item.itemNameEn = detailVo.itemNameEn;
                    item.price = detailVo.price;
                    item.avgQty = detailVo.avgQty;
                    item.realQty = detailVo.realQty;
                    item.requestQty = Qty;
                    item.franchise = detailVo.franchise;
                    item.counterCode = SelectedCounter;
                    item.maxDay = detailVo.maxDay;
                    item.minDay = detailVo.minDay;
                    item.productClass = detailVo.productClass;
                    item.dpNote = detailVo.dpNote;
                    // The two calculations run once quantities and the min and max day fields are
                    // set on the new row; swh and git are copied after them.
                    item.sitDayViolationFlag = ProcurementUtils.CalculationViolation(item);
                    item.finalSitDays = ProcurementUtils.CalculationFinalSitDay(item);
                    item.swh = detailVo.swh;
                    item.git = detailVo.git;
                }
                else
                {
                    DialogHelper.ShowErrorMessage(LanguageManager.GetResource("MSG_LOG_011"));
                    return;
                }
            }
            // Sorting is cleared on both grids so that the row inserted at index 0 shows first
            // instead of at its sorted position.
            ViewPage.purchaseRequestGrid.ClearSorting();
            ViewPage.purchaseRequestGridEdit.ClearSorting();
            ListItem.Insert(0, item);
            // Input fields are reset, with the quantity back to 1, and focus returns to the SKU
            // box for the next entry.
            SKU = string.Empty;
            Qty = 1;
            ViewPage.txtSKU.Focus();
            UpdateSumaryInfo();
            // Wrapping the same rows in a new collection makes the grids rebind to them.
            ListItem = new BindableCollection<PRItemDetailVO>(ListItem);
            NotifyOfPropertyChange(() => ListItem);
        }
        /// <summary>
        /// On Enter in either input box, the typed text goes straight into the backing field
        /// without change notification, AddItem runs and resets both fields, and the key is marked
        /// handled so it goes no further.
        /// </summary>
        public void SearchItem(object obj, KeyEventArgs e, bool isSku)
        {
            if (e.Key == Key.Return)
            {
                var txt = obj as TextEdit;
                if (txt != null)
                {
                    if (isSku)
                    {
                        _sku = txt.Text;
                    }
                    else
                    {
                        // When the text does not parse, int.TryParse writes 0 into _qty; for
                        // example, "abc" adds a new SKU with requestQty 0, or adds 0 to an
                        // existing row.
                        int.TryParse(txt.Text, out _qty);
                    }
                }
                AddItem();
                e.Handled = true;
            }
        }

        public void Save()
        {
            // Steps share the error flag: header validation first, row quantities when status is
            // 1, then a counter check when status is 0.
            Revalidate();
            if (!error && dto.status == 1)
            {
                ValidateItemInGrid();
            }
            // For a status-0 request, error starts true and is cleared only when the first row
            // with a non-empty counterCode matches SelectedCounter; a list with no such row is
            // reported as having no counter code.
            if (!error && dto.status == 0)
            {
                error = true;
                var y = ListItem.Where(x=> !string.IsNullOrEmpty(x.counterCode)).FirstOrDefault();
                if (y != null)
                {
                    if (SelectedCounter.Equals(y.counterCode))
                    {
                        error = false;
                    }
                    if (error)
                    {
                        DialogHelper.ShowErrorMessage(
                            string.Format(LanguageManager.GetResource("MSG_PUR_005"), SelectedCounter, y.counterCode));
                        return;
                    }
                }
                else
                {
                    DialogHelper.ShowErrorMessage(LanguageManager.GetResource(LanguageKeys.ERR_NO_COUNTER_CODE));
                    return;
                }
            }

            // With action NONE the earlier validation result is discarded: error is cleared, the
            // embedded spreadsheet is imported through UploadStockAsync with no path, and only an
            // error raised by that import stops the save.
            if (!error || action.Equals(NONE))
            {
                if (action.Equals(NONE))
                {
                    error = false;
                    UploadStockAsync();
                    if (error)
                    {
                        return;
                    }
                }
                // Called with dropCheck false and changeStatus true, so an approver saving a
                // status-1 request gets its header status derived from the quantities.
                OnSave(dto);
            }
        }

        public void SaveCurrentStatus()
        {
            Revalidate();
            if (!error && dto.status == 1)
            {
                ValidateItemInGrid();
            }
            // Unlike Save, the counter check runs whatever the status, and a list with no counter
            // codes passes it.
            if (!error)
            {
                error = true;
                var y = ListItem.Where(x => !string.IsNullOrEmpty(x.counterCode)).FirstOrDefault();
                if (y != null)
                {
                    if (SelectedCounter.Equals(y.counterCode))
                    {
                        error = false;
                    }
                    if (error)
                    {
                        DialogHelper.ShowErrorMessage(
                            string.Format(LanguageManager.GetResource("MSG_PUR_005"), SelectedCounter, y.counterCode));
                        return;
                    }
                }
            }

            if (!error || action.Equals(NONE))
            {
                if (action.Equals(NONE))
                {
                    error = false;
                    UploadStockAsync();
                    if (error)
                    {
                        return;
                    }
                }
                // Forced to 1 once validation passes, just before the save. OnSave is then called
                // with dropCheck true and changeStatus false, so neither the header nor the
                // per-counter status is derived from the quantities.
                dto.status = 1;
                OnSave(dto, true,false);
            }
        }

        /// <summary>
        /// Only rows whose approvedQty differs from requestQty are revalidated, with IsValidate on
        /// just for the ReValidate call. The first row error sets the shared flag and later rows
        /// cannot clear it, yet each of them is still revalidated so its own error state is
        /// current. A null or empty list counts as an error.
        /// </summary>
        private void ValidateItemInGrid()
        {
            if (ListItem != null && ListItem.Count > 0)
            {
                foreach (var item in ListItem)
                {
                    if (item.approvedQty != item.requestQty)
                    {
                        item.IsValidate = true;
                        item.error = false;
                        item.ReValidate();
                        item.IsValidate = false;
                        if (!error)
                        {
                            error = item.error;
                        }
                    }
                }
            }
            else
            {
                error = true;
            }
        }

        /// <summary>
        /// Builds what goes to the server: the header DTO takes the request's status, then either
        /// one request per counterAbb group (action NONE) or a single header request holding all
        /// rows is passed to OnSaveAsync.
        /// </summary>
        private void OnSave(PRItemVO dto, bool dropCheck = false, bool changeStatus = true)
        {
            var hDto = HeaderObject.GetDTO();
            // A new request is created with status -1. Here its dto is moved to 0 before the
            // header copies the status.
            if (dto.status == -1)
            {
                dto.status = 0;
            }
            hDto.status = dto.status;
            // For an approver saving status 1 without dropCheck: 2 when each approvedQty equals
            // its requestQty, 4 when every approvedQty is zero, otherwise 3. For example, rows 5
            // of 5 and 3 of 0 give 3. The equality test comes first, so an empty list or all rows
            // requested 0 and approved 0 give 2.
            if (hDto.status == 1 && !dropCheck && ApproveStockPermission)
            {
                if (ListItem.All(x => x.requestQty == x.approvedQty))
                {
                    hDto.status  = 2;
                }
                else if (ListItem.All(x => x.approvedQty == Decimal.Zero))
                {
                    hDto.status = 4;
                }
                else
                {
                    hDto.status = 3;
                }
            }
            if (action.Equals(NONE))
            {
                // Rows are grouped by counterAbb, and each group is saved as its own request.
                var group = ListItem.GroupBy(x => x.counterAbb);
                for (int i = 0; i < group.Count(); i++)
                {
                    var cDto = group.ElementAt(i);
                    // A counter found by abbreviation is used as found. Otherwise a new request is
                    // copied from the header with InjectFrom, the group's rows take the header's
                    // counter code and name, and the approver, requester, reviewer and order type
                    // fields are set from the header.
                    var counter = ProcurementUtils.GetCounterDictionary(cDto.Key);
                    if (counter == null)
                    {
                        counter = new PRItemVO();
                        counter.InjectFrom(hDto);
                        cDto.Apply(x =>
                                       {
                                           x.counterCode = hDto.counterCode;
                                           x.counterName = hDto.counterName;
                                       }
                            );
                        counter.approverCode = hDto.approverCode;
                        counter.approverName = hDto.approverName;
                        counter.requesterCode = hDto.requesterCode;
                        counter.requesterName = hDto.requesterName;
                        counter.reviewerCode = hDto.reviewerCode;
                        counter.reviewerName = hDto.reviewerName;
                        counter.orderType = hDto.orderType;
                        counter.orderTypeName = hDto.orderTypeName;
                    }
                    counter.details = cDto.ToList();
                    // With changeStatus, each counter's status comes from its own rows by the same
                    // 2, 4, 3 rule as the header; SaveCurrentStatus passes false, so the status
                    // copied from the header or carried by the found counter is kept.
                    if (action.Equals(NONE) & changeStatus)
                    {
                        if (counter.details.All(x => x.requestQty == x.approvedQty))
                        {
                            counter.status = 2;
                        }
                        else if (counter.details.All(x => x.approvedQty == Decimal.Zero))
                        {
                            counter.status = 4;
                        }
                        else
                        {
                            counter.status = 3;
                        }
                    }
                    // Each group except the last is saved with isReturn true, so the success
                    // message, EditSuccess and closing happen once, after the final group; three
                    // groups give true, true, false.
                    bool isReturn = (i == group.Count()-1) ? false:true;
                    OnSaveAsync(counter, isReturn);
                }
                return;
            }
            // The Select writes the header's counter code and name into every row as it projects
            // and ToList forces it, so each saved row carries the header's counter.
            hDto.details = ListItem.Select(x =>
                                               {
                                                   x.counterCode = hDto.counterCode;
                                                   x.counterName = hDto.counterName;
                                                   return x;
                                               }
                ).ToList();
            OnSaveAsync(hDto);
        }

        /// <summary>
        /// Runs synchronously on the calling thread despite its name. Exceptions are written to the
        /// log and no message is shown, and the finally block clears the busy indicator on every
        /// exit, including the early return for intermediate groups.
        /// </summary>
        private void OnSaveAsync(PRItemVO dto, bool isReturn = false)
        {
            BusyChange(true);
            try
            {

                poRequestVO poRequest = PRDetailTransformManagerExt.TransformBackPR(ObjectTransformManager<GenericTransformManager>.Instance,
                                                                              dto);
                // A new request is added with its id and detail id Specified flags set false, so
                // the proxy leaves those ids out of the message, and the id the service returns is
                // stored on the dto; an existing request is sent to update as it is.
                if (!isEdit)
                {
                    poRequest.poRequestIdSpecified = false;
                    if (poRequest.poRequestDetailVOs != null)
                    {
                        poRequest.poRequestDetailVOs.Apply(x =>
                            {
                                x.poRequestDetailIdSpecified = false;
                            }
                            );
                    }
                    var rtn = dataService.addPoRequest(poRequest);
                    dto.poRequestId = rtn;
                }
                else
                {
                    dataService.updatePoRequest(poRequest);
                }
                if (isReturn)
                {
                    return;
                }
                BusyChange(false);
                DialogHelper.ShowInformationMessage(
                    LanguageManager.GetResource(LanguageKeys.DataSavedSuccess));
                // Listeners receive the saved dto, including a newly assigned poRequestId.
                if (EditSuccess != null)
                {
                    EditSuccess(dto, EventArgs.Empty);
                }
                TryClose();
            }
            catch (Exception e)
            {
                logWriter.Write(e, "Procurement");
            }
            finally
            {
                BusyChange(false);
            }
        }

        /// <summary>
        /// Moves the request to status 1 and saves with dropCheck true, so the header stays at 1
        /// whatever the quantities, while changeStatus stays true and each counter's status is
        /// still derived in the NONE flow. A status-0 request must pass the counter check, though a
        /// list with no counter codes passes.
        /// </summary>
        public void Submit()
        {
            Revalidate();
            if (!error)
            {
                if (dto.status == 0)
                {
                    error = true;
                    var y = ListItem.Where(x => !string.IsNullOrEmpty(x.counterCode)).FirstOrDefault();
                    if (y != null)
                    {
                        if (SelectedCounter.Equals(y.counterCode))
                        {
                            error = false;
                        }
                        if (error)
                        {
                            DialogHelper.ShowErrorMessage(
                                string.Format(LanguageManager.GetResource("MSG_PUR_005"), SelectedCounter, y.counterCode));
                            return;
                        }
                    }    
                }
                dto.status = 1;
                OnSave(dto, true);
            }
        }

        /// <summary>
        /// The header validation result overwrites the shared error flag, whatever earlier steps
        /// left there; true means the header failed.
        /// </summary>
        private void Revalidate()
        {
            error = HeaderObject.Validate();
        }

        /// <summary>
        /// Sets each approvedQty to its requestQty and rebinds the grid by replacing ListItem with
        /// a copy; a null list is left alone.
        /// </summary>
        public void ApprovedAll()
        {
            if (ListItem != null)
            {
                ListItem.Apply(x => { x.approvedQty = x.requestQty; });
                var list = new List<PRItemDetailVO>(ListItem);
                ListItem = new BindableCollection<PRItemDetailVO>(list);
            }
        }
        /// <summary>
        /// Sets each approvedQty to zero and rebinds the grid the same way as ApprovedAll.
        /// </summary>
        public void RejecedAll()
        {
            if (ListItem != null)
            {
                ListItem.Apply(x => { x.approvedQty = decimal.Zero; });
                var list = new List<PRItemDetailVO>(ListItem);
                ListItem = new BindableCollection<PRItemDetailVO>(list);
            }
        }
        /// <summary>
        /// In the NONE flow the embedded spreadsheet is saved to the chosen file as it stands.
        /// Otherwise the named export service writes the rows on a new thread, after refusing data
        /// in which any row lacks counterAbb. Nothing happens with no rows, a cancelled dialog or
        /// no registered exporter.
        /// </summary>
        public void Export()
        {
            if (ListItem != null && ListItem.Any())
            {
                var path = DialogHelper.ShowSaveExcelFileDialog(VALIDATE_ORDER);
                if (!string.IsNullOrEmpty(path))
                {
                    if (TaskToolbar.Equals(NONE))
                    {
                        ViewPage.spreadsheet.SaveDocument(path);
                        ExportUtils.ExportSuccess(null, null);
                        return;
                    }
                    var exporter = IoC.Get<IExportService>("PRExportIDSValidationService");
                    if (exporter != null)
                    {
                        exporter.OnError += ExportUtils.ShowIOViolation;
                        exporter.OnSuccess += ExportUtils.ExportSuccess;

                        var thread = new Thread(() =>
                                                    {
                                                        BusyChange(true);
                                                        var data = ImportUtils.Build(ListItem.ToList());
                                                        if (data.Any(x => string.IsNullOrEmpty(x.counterAbb)))
                                                        {
                                                            BusyChange(false);
                                                            DialogHelper.ShowErrorMessage(
                                                                LanguageManager.GetResource(LanguageKeys.MSG_IMP_010));
                                                            return;
                                                        }
                                                        exporter.ExportData(data, path, () => { BusyChange(false); });
                                                    });
                        thread.Start();
                        return;
                    }
                }
            }
        }
        /// <summary>
        /// In the NONE flow, a file that passes validateTemplate is only loaded into the
        /// spreadsheet control, and its quantities reach the rows when Save imports that sheet;
        /// otherwise the file is imported into the rows on a new thread.
        /// </summary>
        public void UploadStock()
        {
            string path = null;
            if (ListItem != null && ListItem.Count > 0)
            {
                if (!string.IsNullOrEmpty(path = DialogHelper.ShowOpenExcelFileDialog(VALIDATE_ORDER)))
                {
                    if (TaskToolbar.Equals(NONE))
                    {
                        if (validateTemplate(path))
                        {
                            ViewPage.spreadsheet.LoadDocument(path);
                        }
                        else
                        {
                            DialogHelper.ShowErrorMessage(LanguageManager.GetResource("MSG_IMP_004"));
                        }
                        return;
                    }
                    var thread = new Thread(() =>
                                                {
                                                    UploadStockAsync(path);
                                                });
                    thread.Start();
                }
            }
        }

        /// <summary>
        /// Returns true only when the import service is registered, a dto is loaded and the service
        /// reads non-null data from the file. A NotSupportedException also shows an error and goes
        /// to the exception policy; other exceptions are not caught here.
        /// </summary>
        private bool validateTemplate(string path = null)
        {
            var rtn = true;
            var importer = IoC.Get<IImportService>("PRImportStockService");
            if (importer != null)
            {
                if (dto != null)
                {
                    try
                    {
                        var data = importer.ReadData(path);
                        if (data == null)
                        {
                            rtn = false;
                        }
                    }
                    catch (NotSupportedException e)
                    {
                        DialogHelper.ShowErrorMessage(LanguageManager.GetResource("MSG_IMP_003"));
                        ExceptionPolicy.HandleException(e, "Procurement");
                        rtn = false;
                    }
                }
                else
                {
                    rtn = false;
                }
            }
            else
            {
                rtn = false;
            }
            return rtn;
        }

        /// <summary>
        /// A null path reads the active sheet of the embedded spreadsheet, as Save does, and a path
        /// reads that file. The cell editor is closed first on the UI thread so a value still being
        /// typed is in the sheet before it is read.
        /// </summary>
        public void UploadStockAsync(string path = null)
        {
            Execute.OnUIThread(() => ViewPage.spreadsheet.CloseCellEditor(CellEditorEnterValueMode.Default));
            BusyChange(true);
            // Every row is first reset to fully approved, so a row missing from the import ends
            // with approvedQty equal to requestQty.
            ListItem.Apply(x => { x.approvedQty = x.requestQty; });
            var importer = IoC.Get<IImportService>("PRImportStockService");
            if (importer != null)
            {
                if (dto != null)
                {
                    // Without counterAbb the dto cannot be matched to the counter blocks of the
                    // import, so the import is refused with an error.
                    if (string.IsNullOrEmpty(dto.counterAbb))
                    {
                        BusyChange(false);
                        DialogHelper.ShowErrorMessage(
                            LanguageManager.GetResource(LanguageKeys.MSG_IMP_010));
                        return;
                    }
                    try
                    {
                        IList data = null;
                        if (path == null)
                        {
                            var sheet = ViewPage.spreadsheet.ActiveWorksheet;
                            data = importer.ReadData(sheet);
                        }
                        else
                        {
                            data = importer.ReadData(path);
                        }
                        if (data != null)
                        {
                            var x = data.Cast<ImportVO>();
                            BusyChange(false);
                            if (x == null)
                            {
                                DialogHelper.ShowErrorMessage(LanguageManager.GetResource("MSG_IMP_004"));
                                return;
                            }
                            // Outside the NONE flow only the block whose Counter equals the dto's
                            // counterAbb is used, with rows matched by exact SKU; SKUs in the file
                            // that are not in the list are ignored.
                            if (!TaskToolbar.Equals(NONE))
                            {
                                var item = x.Where(x2 => x2.Counter.Equals(dto.counterAbb)).FirstOrDefault();
                                if (item == null)
                                {
                                    DialogHelper.ShowErrorMessage("No match counter with template file");
                                    return;
                                }
                                else
                                {
                                    item.details.Apply(d =>
                                    {
                                        var m = ListItem.Where(l => l.sku.Equals(d.sku)).FirstOrDefault();
                                        if (m != null)
                                        {
                                            m.approvedQty = d.qty;
                                            m.approveComment = d.approvedComment;
                                        }
                                    });
                                }
                            }
                            else
                            {
                                // In the NONE flow every block and detail line is applied,
                                // matching rows on trimmed counterAbb and trimmed SKU.
                                for (int i = 0; i < x.Count(); i++)
                                {
                                    for (int j = 0; j < x.ElementAt(i).details.Count; j++)
                                    {
                                        var item = ListItem.FirstOrDefault(xx => xx.counterAbb.Trim().Equals(x.ElementAt(i).counter.Trim()) && xx.sku.Trim().Equals(x.ElementAt(i).details.ElementAt(j).sku.Trim()));
                                        var qty = x.ElementAt(i).details.ElementAt(j).qty;
                                        var note = x.ElementAt(i).details.ElementAt(j).approvedComment;
                                        if (item != null)
                                        {
                                            // approvedQty still holds requestQty from the reset
                                            // above, so a differing file quantity needs an
                                            // approved comment. Requested 10, file 6 and an empty
                                            // comment stops the whole import with an error; with a
                                            // comment, approvedQty becomes 6. Lines applied before
                                            // the stop keep their values, and the list is not
                                            // rebound.
                                            if (Math.Abs(item.approvedQty - qty) > Decimal.Zero)
                                            {
                                                if (!error && string.IsNullOrEmpty(note))
                                                {
                                                    error = true;
                                                    DialogHelper.ShowErrorMessage(
                                                        string.Format(LanguageManager.GetResource("MSG_INP_001"),
                                                                      string.Format(
                                                                          "The item: {0} Approved Comment", item.sku)));
                                                    return;
                                                }
                                            }
                                            item.approveComment = note;
                                            item.approvedQty = qty;
                                        }
                                        else if (qty != Decimal.Zero)
                                        {
                                            var counter =
                                            ListItem.FirstOrDefault(
                                                x2 => x2.counterAbb.Trim().Equals(x.ElementAt(i).counter.Trim()));
                                            if (counter != null)
                                            {
                                                var counterInfo =
                                                    ProcurementUtils.GetCounterDictionary(counter.counterAbb);
                                                if (counterInfo != null)
                                                {
                                                    var info = CatalogUtils.SearchItemBySku(x.ElementAt(i).details.ElementAt(j).sku.Trim(), false);
                                                    ListItem.Add(new PRItemDetailVO()
                                                                     {
                                                                         counterCode = counterInfo.counterCode,
                                                                         counterAbb = counterInfo.counterAbb,
                                                                         counterName = counterInfo.counterName,
                                                                         counterSapCode = counterInfo.counterSapCode,
                                                                         approvedQty = qty,
                                                                         sku = info.sku,
                                                                         itemNameEn = info.itemNameEn,
                                                                         upc = info.upc,
                                                                         price = (info.currentPrice != null) ? info.currentPrice.price : Decimal.Zero,
                                                                         approveComment = note
                                                                     });
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            // Rebinding with a copy makes the grid show the imported quantities
                            // and any added rows.
                            var _list = new List<PRItemDetailVO>(ListItem);
                            ListItem = new BindableCollection<PRItemDetailVO>(_list);
                        }
                        else
                        {
                            BusyChange(false);
                            DialogHelper.ShowErrorMessage(LanguageManager.GetResource("MSG_IMP_004"));
                        }
                    }
                    catch (NotSupportedException ex)
                    {
                        BusyChange(false);
                        DialogHelper.ShowErrorMessage(LanguageManager.GetResource("MSG_IMP_003"));
                        ExceptionPolicy.HandleException(ex, "Procurement");
                    }
                }
            }
            // Also reached when the import service or dto is missing, which ends without any
            // message.
            BusyChange(false);
        }
        /// <summary>
        /// Sends the header with every row and the dto's current status for conversion on a pool
        /// thread, then closes this screen and activates the purchase order list after clearing its
        /// data.
        /// </summary>
        public void ConvertToPO()
        {
            ThreadPool.QueueUserWorkItem(ConvertToPOAsync);
        }

        public void ConvertToPOAsync(object state)
        {
            BusyChange(true);
            var hDto = HeaderObject.GetDTO();
            hDto.status = dto.status;
            hDto.details = ListItem.ToList();
            //Send to backend server
            dataService.convertToPO(PRDetailTransformManagerExt.TransformBackPR(ObjectTransformManager<GenericTransformManager>.Instance,
                                                                                    hDto));
            BusyChange(false);
            DialogHelper.ShowInformationMessage(
                LanguageManager.GetResource(LanguageKeys.DataSavedSuccess));
            TryClose();
            var screen = IoC.Get<IPurchasingOrderList>();
            if (screen != null)
            {
                screen.ClearAllData();
                MainView.ActivateItem(screen as IScreen);
            }
        }
        public void SplitMultiPO()
        {
            ThreadPool.QueueUserWorkItem(SplitMultiPOAsync);
        }

        /// <summary>
        /// Opens the cost dialog on the UI thread; the split starts only when the dialog raises
        /// CostEvent.
        /// </summary>
        public void SplitMultiPOAsync(object state)
        {
            Execute.OnUIThread(() =>
            {
                ImportCost x = new ImportCost();
                x.CostEvent += ImputCostFromUser;
                DialogHelper.ShowImportDialog(x);
            });
        }

        /// <summary>
        /// A null cost ends here. A value sends the header, all rows and the cost to splitToMultiPO
        /// on a new thread, then closes this screen and opens the cleared purchase order list as
        /// ConvertToPOAsync does.
        /// </summary>
        private void ImputCostFromUser(decimal? cost)
        {
            if (cost != null && cost.HasValue)
            {
                var thread = new Thread(() =>
                {
                    BusyChange(true);

                    var hDto = HeaderObject.GetDTO();
                    hDto.status = dto.status;
                    hDto.details = ListItem.ToList();
                    //Send to backend server
                    dataService.splitToMultiPO(PRDetailTransformManagerExt.TransformBackPR(ObjectTransformManager<GenericTransformManager>.Instance,
                                                                                            hDto), cost.Value);
                    BusyChange(false);
                    DialogHelper.ShowInformationMessage(
                        LanguageManager.GetResource(LanguageKeys.DataSavedSuccess));
                    TryClose();
                    var screen = IoC.Get<IPurchasingOrderList>();
                    if (screen != null)
                    {
                        screen.ClearAllData();
                        MainView.ActivateItem(screen as IScreen);
                    }
                });
                thread.Start();
            }
        }
        /// <summary>
        /// Opens the view's SKU search only when the view is loaded and ValidateCounter returns
        /// false, the same gate AddItem uses.
        /// </summary>
        public void SearchSKU()
        {
            if (ViewPage != null && !HeaderObject.ValidateCounter())
            {
                ViewPage.SearchSKU();
            }
        }
        public void SearchParam()
        {
            if (ViewPage != null && !HeaderObject.ValidateCounter())
            {
                ViewPage.SearchParam();
            }
        }
        /// <summary>
        /// Called from worker threads and the UI thread alike. It maps the flag onto IsBusy without
        /// counting calls, so the first false hides the indicator even if other work set it true.
        /// </summary>
        public void BusyChange(bool isBusy)
        {
            if (isBusy)
            {
                IsBusy = Visibility.Visible;
            }
            else
            {
                IsBusy = Visibility.Collapsed;
            }
        }
        public string Error
        {
            get { return string.Empty; }
        }
        public string this[string columnName]
        {
            get
            {
                string result = string.Empty;
                if (validate)
                {
                    switch (columnName)
                    {
                        case "Name":
                            break;
                    }
                }
                if (!error)
                {
                    if (result != null && result.Length > 0)
                        error = true;
                    else
                        error = false;
                }
                return result;
            }
        }
        bool validate { get; set; }
        /// <summary>
        /// Shared validation flag: Revalidate sets it, ValidateItemInGrid, the counter checks and
        /// UploadStockAsync can raise it, and the save methods read it between steps.
        /// </summary>
        bool error { get; set; }
        /// <summary>
        /// Chooses update over add in OnSaveAsync; ClearAllData sets it back to false.
        /// </summary>
        public bool isEdit { get; set; }
        /// <summary>
        /// The request being edited, set by ConstructAsync from the passed object; the save,
        /// summary, import and conversion methods read it.
        /// </summary>
        public PRItemVO dto { get; set; }
        public event RefreshAfterEdit EditSuccess;
        /// <summary>
        /// Set in ViewLoad and null until the view has loaded; AddItem, Export and the spreadsheet
        /// paths use its controls.
        /// </summary>
        private PurchasingRequestView ViewPage { get; set;}
        /// <summary>
        /// True once ConstructAsync has run and false again after ClearAllData; ViewLoad attaches
        /// the tab handlers only while it is false.
        /// </summary>
        private bool HasData { get; set;}
        public void SetType(int type)
        {
        }

        /// <summary>
        /// Handles only a two-element array. The first element is loaded with breakFlow true on a
        /// new thread; when the second, cast to bool, is true, the rows are exported through the
        /// named export service and the result is copied into the embedded spreadsheet. Other
        /// lengths do nothing.
        /// </summary>
        public void Construct(params object[] param)
        {
            if (param != null)
            {
                if (param.Length == 2)
                {
                    var thread = new Thread(()=>{
                        ConstructAsync(param[0], ()=>{
                            if ((bool)param[1])
                            {
                                var exporter = IoC.Get<IExportService>("PRExportIDSValidationService");
                                if (exporter != null)
                                {
                                    BusyChange(true);
                                    var data = ImportUtils.Build(ListItem.ToList());
                                    if (data.Any(x => string.IsNullOrEmpty(x.counterAbb)))
                                    {
                                        BusyChange(false);
                                        DialogHelper.ShowErrorMessage(
                                            LanguageManager.GetResource(LanguageKeys.MSG_IMP_010));
                                        return;
                                    }
                                    if (ViewPage != null)
                                    {
                                        // The export writes into a sheet of a new Workbook rather
                                        // than the control, and only the CopyFrom into the view's
                                        // active sheet runs on the UI thread.
                                        var sheet = new Workbook().Worksheets.ActiveWorksheet;
                                        exporter.ExportData(data, sheet,
                                                            callBack: () =>
                                                                          {
                                                                              BusyChange(false);
                                                                              Execute.OnUIThread(()=>{
                                                                                  ViewPage.spreadsheet.ActiveWorksheet.CopyFrom(sheet);
                                                                              });
                                                                          });
                                    }

                                }
                            }
                        }, breakFlow: true);
                    });
                    thread.Start();
                    return;
                }
            }
        }

        public string GetName()
        {
            return string.Empty;
        }
        /// <summary>
        /// Resets the list, summary values, isEdit and HasData, so the next ViewLoad attaches the
        /// tab handlers again; dto, the header presenter and ParameterSources stay as they are
        /// until the next construction.
        /// </summary>
        public void ClearAllData()
        {
            HasData = false;
            isEdit = false;
            ListItem = new BindableCollection<PRItemDetailVO>();
            SellOutTarget = decimal.Zero;
            SitValue = decimal.Zero;
            OrderValue = decimal.Zero;
            Average3MSO = decimal.Zero;
            StockCoverageDay = decimal.Zero;
            StockCoverageDaysFinal = decimal.Zero;
            FinalSitValue = decimal.Zero;
        }

        /// <summary>
        /// Writes the rows into a copy of the dpNote export template on a new thread, once a target
        /// file has been chosen.
        /// </summary>
        public void ExportToExcel()
        {
            var path = DialogHelper.ShowSaveExcelFileDialog("PRList");
            if (!string.IsNullOrEmpty(path))
            {
                var thread = new Thread(() =>{
                    ExportUnderWorkerThread(path);
                });
                thread.Start();
            }
        }

        public void ExportUnderWorkerThread(string path)
        {
            BusyChange(true);
            // The template path is built from the process's current directory, which can differ
            // from the executable's folder.
            var exportPath = Directory.GetCurrentDirectory() + @"/ReportTemplate/DPNoteExportTemplate.xlsx";
            string working = path;
            IWorkbook workbook = new Workbook();
            workbook.LoadDocument(exportPath);
            Worksheet worksheet = workbook.Worksheets.ElementAt(0);
            ExportFromTemplate(worksheet, ListItem.ToList());
            try
            {
                
                workbook.SaveDocument(working);
            }
            catch (Exception e)
            {
                BusyChange(false);
                ExportUtils.ShowIOViolation(this, new ExportIOViolation()
                                                      {
                                                          Exception = e
                                                      });
                return;
            }
            BusyChange(false);
            DialogHelper.ShowInformationMessage(
                LanguageManager.GetResource(LanguageKeys.DataSavedSuccess));
        }

        /// <summary>
        /// Rows are sorted by SKU and written from row 2, below the template's header row, one
        /// field per column A to Q, with P holding price times requestQty (12.50 × 4 gives 50).
        /// </summary>
        public void ExportFromTemplate(Worksheet worksheet, List<PRItemDetailVO> list)
        {
            var sortList = list.OrderBy(x => x.sku);
            int index = 2;
            foreach (var item in sortList)
            {
                worksheet.Cells["A" + index].SetValue(item.elredexCode);
                worksheet.Cells["B" + index].SetValue(item.upc);
                worksheet.Cells["C" + index].SetValue(item.sku);
                worksheet.Cells["D" + index].SetValue(item.itemNameEn);
                worksheet.Cells["E" + index].SetValue(item.franchise);
                worksheet.Cells["F" + index].SetValue(item.price);
                worksheet.Cells["G" + index].SetValue(item.productClass);
                worksheet.Cells["H" + index].SetValue(item.dpNote);
                worksheet.Cells["I" + index].SetValue(item.swh);
                worksheet.Cells["J" + index].SetValue(item.git);
                worksheet.Cells["K" + index].SetValue(item.realQty);
                worksheet.Cells["L" + index].SetValue(item.suggestedQty);
                worksheet.Cells["M" + index].SetValue(item.requestQty);
                worksheet.Cells["N" + index].SetValue(item.AvgQty);
                worksheet.Cells["O" + index].SetValue(item.finalSitDays);
                worksheet.Cells["P" + index].SetValue(item.price * item.requestQty);
                worksheet.Cells["Q" + index].SetValue(item.note);
                index++;
            }
            // index ends one past the last written row, so it steps back: three items fill rows 2
            // to 4, leave index at 5, and give ranges E2:P4 and A2:Q4. The format shows thousands
            // separators without decimals and a dash for zero.
            index--;
            ReportUtils.FormatRange(worksheet, new[] { "E2:P" + index }, "#,##0;-#,##0;-");
            ReportUtils.DecoratorRange(worksheet, new[]{"A2:Q"+index}, System.Drawing.Color.WhiteSmoke);
        }

        /// <summary>
        /// Reads dpNote values from a chosen Excel file on a new thread.
        /// </summary>
        public void ImportDPNote()
        {
            var path = DialogHelper.ShowOpenExcelFileDialog("PRList");
            if (!string.IsNullOrEmpty(path))
            {
                var thread = new Thread(() =>
                {
                    ImportUnderWorkerThread(path);
                });
                thread.Start();
            }
        }

        public void ImportUnderWorkerThread(string path)
        {
            BusyChange(true);
            Workbook workbook = new Workbook();
            try
            {
                workbook.LoadDocument(path);
            }
            catch (Exception e)
            {
                logWriter.Write(e, "Procurement");
                BusyChange(false);
                DialogHelper.ShowErrorMessage(LanguageManager.GetResource("MSG_IMP_004"));
                return;
            }
            Worksheet worksheet = workbook.Worksheets.ElementAt(0);
            // Each note goes to every row with the same SKU; SKUs not in the list are ignored, and
            // for a SKU repeated in the file the last line wins.
            if (validateDPNoteTemplate(worksheet))
            {
                foreach (var item in ReadItem(worksheet))
                {
                    ListItem.Where(x => x.sku.Equals(item.sku)).Apply(x => x.dpNote = item.dpNote);
                }
                var temp = new List<PRItemDetailVO>(ListItem);
                ListItem = new BindableCollection<PRItemDetailVO>(temp);
                BusyChange(false);
                return;
            }
            BusyChange(false);
            DialogHelper.ShowErrorMessage(LanguageManager.GetResource("MSG_IMP_004")); 
        }

        /// <summary>
        /// Accepts the sheet only when C1 reads "SAP code" and H1 reads "Demand Planner's Note",
        /// the two columns ReadItem takes the SKU and note from.
        /// </summary>
        private bool validateDPNoteTemplate(Worksheet worksheet)
        {
            var sap = worksheet.Cells["C1"].Value.ToString();
            var dpn = worksheet.Cells["H1"].Value.ToString();
            if ("Demand Planner's Note".Equals(dpn) && "SAP code".Equals(sap))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Reads from row 2 up to the data range's row count, so a header and three item rows give
        /// a count of 4 and read rows 2 to 4; each row yields only a SKU and a dpNote.
        /// </summary>
        private List<PRItemDetailVO> ReadItem(Worksheet worksheet)
        {
            var list = new List<PRItemDetailVO>();
            var lastRow = worksheet.GetDataRange().RowCount;
            for (int i = 2; i <= lastRow; i++)
            {
                var item = new PRItemDetailVO();
                item.sku = worksheet.Cells["C" + i].Value.ToString();
                item.dpNote = worksheet.Cells["H" + i].Value.ToString();
                list.Add(item);
            }
            return list;
        }
    }
}
