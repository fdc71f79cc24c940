/*
 * Drives a tab for a single return request. It loads counters, staff, reason codes and return
 * types, and lets the user edit a return list and an exchange list of detail lines. From there the
 * request is saved, submitted, confirmed, approved or rejected through the inventory and user
 * services. The parameterless constructor opens a new request in Edit mode; the two other
 * constructors load an existing one and set buttons and column flags from the mode, the request
 * status and whether the current user is the next approver. Save, Submit and DoApproveOrReject
 * share one validation sequence and then queue two jobs on a dispatcher: the service call, then
 * the reset of IsInProgress and IsBusy. Excel export fills a DevExpress template from the return
 * list, and import reads a sheet with NPOI into a DataTable whose rows become return lines, in a
 * column layout chosen by IsVALVORIADivision.
 */
using Caliburn.Micro;
using DevExpress.Spreadsheet;
using BriviRen.Common;
using BriviRen.Framework;
using BriviRen.Language;
using BriviRen.Security;
using BriviRen.ServicesInterface.MDITab;
using BriviRen.Services.InventoryServices;
using BriviRen.Services.MasterDataServices;
using BriviRen.Services.UserServices;
using BriviRen.UserControls.SelectApprovalFlow;
using BriviRen.UserControls.SelectApprovalFlow.Model;
using BriviRen.UserCtrls.DialogHelper;
using BriviRen.WSProxy.WcfInventoryService;
using BriviRen.WSProxy.WcfMasterDataService;
using BriviRen.WSProxy.WcfUserService;
using MivoLix;
using MivoLix.Models.StockInventory;
using MivoLix.Views.Common;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Threading;
using System.Windows;
using System.Windows.Input;
using BusinessException = BriviRen.WSProxy.WcfInventoryService.BusinessException;
using searchTextVO = BriviRen.WSProxy.WcfInventoryService.searchTextVO;
using searchNumberVO = BriviRen.WSProxy.WcfInventoryService.searchNumberVO;
using approvalVO = BriviRen.WSProxy.WcfUserService.approvalVO;
using inventorySCO = BriviRen.WSProxy.WcfInventoryService.inventorySCO;

namespace MivoLix.Views.StockInventory.TransferRequest
{
    /// <summary>
    /// Members used here but not declared, such as dataService, securityService, UIDispatcher,
    /// MainView, IsInProgress, IsBusy, NotProcessing, CurrentTaskStatus and logWriter, come from
    /// the tab base class, since this class is not partial.
    /// </summary>
    public class ReturnRequestViewModel : MDITabViewBase<ISSMInventoryService>
    {
        /// <summary>
        /// Staff search criteria built by LoadStaffs; the field is only read inside that method.
        /// </summary>
        private staffSCO searchStaff;
        public int count;

        #region 00. Fields and Properties
        /// <summary>
        /// Permission flags filled by CheckAuthorize through HavePermission. They are plain
        /// auto-properties with no notification of their own, so CheckAuthorize raises
        /// NotifyOfPropertyChange for each after setting it.
        /// </summary>
        public bool A_Return_Req { get; set; }
        public bool V_Return_Req_L { get; set; }

        /// <summary>
        /// Button visibilities. Every constructor first collapses all six through
        /// InitializeVisibilityOfBtn and then switches on what its mode allows. The private setters
        /// do not notify, so each assignment in this class is followed by its own
        /// NotifyOfPropertyChange.
        /// </summary>
        public Visibility SaveBtnVisibility { get; private set; }
        public Visibility SubmitBtnVisibility { get; private set; }

        /// <summary>
        /// Approve and Reject buttons and the approve label are switched on for SetApproval mode.
        /// The buttons are hidden again unless the current user is the request's next approver. The
        /// reject label replaces the approve label when the loaded status is 5. All four are
        /// collapsed when the approval-flow config flag is off.
        /// </summary>
        public Visibility ApproveBtnVisibility { get; private set; }
        public Visibility ApproveLblVisibility { get; private set; }
        public Visibility RejectLblVisibility { get; private set; }
        public Visibility RejectBtnVisibility { get; private set; }

        /// <summary>
        /// True only for the exact, case-sensitive division code "VALVORIA". This selects the export
        /// template and the column layout for import and export.
        /// </summary>
        public bool IsVALVORIADivision
        {
            get
            {
                if (Config.GetInstance.Terminal.Division.Equals("VALVORIA"))
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// The request being edited. Initialization replaces it with a fresh DTO, so every
        /// constructor calls Initialization before filling or reading ReturnRequest.
        /// </summary>
        private MivoLix.Models.StockInventory.ReturnRequestDTO _returnRequest;

        /// <summary>
        /// Staff lookup used to resolve RequestedBy. It is passed to GetDataFromReturnRequestVO and
        /// PutReturnRequestVO so codes and staff objects can be converted both ways.
        /// </summary>
        private BindableCollection<staffVO> _staffs;

        /// <summary>
        /// Counters the user may choose. LoadCounters appends to this collection, so Initialization
        /// must create it first; the loading constructors resolve the request's CounterCode against
        /// inventoryCode here.
        /// </summary>
        private BindableCollection<inventoryVO> inventoryList;

        /// <summary>
        /// Return types from the master data class RETURN_TYPE. SearchItemBySKU puts the first
        /// entry on a line outside Edit mode, and import matches entries by name ignoring case.
        /// </summary>
        private BindableCollection<typeVO> _returnTypes;
        private typeVO _returnType;

        /// <summary>
        /// Reason codes copied from the shared master data cache; the header validator rejects a
        /// reason code that is not contained in this collection.
        /// </summary>
        private BindableCollection<categoryVO> _reasonCodes;
        private categoryVO _reasonCode;

        /// <summary>
        /// Current grid rows. Their setters also raise CanDeleteReturn and CanDeleteExchange, so
        /// the delete actions re-evaluate. The Enter handlers move these selections to the next
        /// row.
        /// </summary>
        private MivoLix.Models.StockInventory.ReturnRequestDetailDTO _selectedReturn;
        private MivoLix.Models.StockInventory.ReturnRequestDetailDTO _selectedExchange;

        private int _index;

        /// <summary>
        /// Raw return types array from master data; ReturnTypes wraps it only when it is not null.
        /// </summary>
        private typeVO[] types;

        /// <summary>
        /// Capability flags exposed read-only to the view. They are set only in the constructors
        /// and in ShowReturnPriceCol, from the mode, the loaded status and the user's role.
        /// </summary>
        private bool canEdit;
        public bool CanEdit
        {
            get
            {
                return this.canEdit;
            }
        }

        /// <summary>
        /// True only when the view model is built in Confirm mode.
        /// </summary>
        private bool canConfirm;
        public bool CanConfirm
        {
            get
            {
                return this.canConfirm;
            }
        }

        /// <summary>
        /// Set in Confirm mode and when the loaded request has status 1 or 2; status 1 is the value
        /// UpdateData writes when saving in Confirm mode.
        /// </summary>
        private bool canViewConfirmCol;
        public bool CanViewConfirmCol
        {
            get
            {
                return this.canViewConfirmCol;
            }
        }

        /// <summary>
        /// The actual-quantity column is shown only when the loaded request has status 2.
        /// </summary>
        private bool canViewActualCol;
        public bool CanViewActualCol
        {
            get
            {
                return this.canViewActualCol;
            }
        }

        /// <summary>
        /// Shown in Confirm mode, and in SetApproval mode for users holding the BusinessController
        /// role.
        /// </summary>
        private bool canViewReturnPrice;
        public bool CanViewReturnPrice
        {
            get
            {
                return canViewReturnPrice;
            }
        }

        /// <summary>
        /// Turned on only by ShowReturnPriceCol, so only for a BusinessController in SetApproval
        /// mode; the ReturnPrice validator checks the value in that same mode.
        /// </summary>
        private bool canEditReturnPrice;
        public bool CanEditReturnPrice
        {
            get
            {
                return canEditReturnPrice;
            }
        }

        /// <summary>
        /// Set in exactly the places that set canViewConfirmCol, so the confirmed-note column
        /// follows the confirm column.
        /// </summary>
        private bool canViewConfirmedNoteCol;
        public bool CanViewConfirmedNoteCol
        {
            get
            {
                return canViewConfirmedNoteCol;
            }
        }

        /// <summary>
        /// Collapsed by the parameterless constructor for a new request and made visible by both
        /// constructors that open an existing one.
        /// </summary>
        public Visibility AddRRVis { get; set; }

        public int Index
        {
            get { return _index; }
            set { _index = value; NotifyOfPropertyChange(() => Index); }
        }

        /// <summary>
        /// The setter raises ReturnRequest even when the same instance is reassigned. Save, Submit
        /// and DoApproveOrReject assign it to itself so that bound views read it again, and with it
        /// the header's validation errors.
        /// </summary>
        public MivoLix.Models.StockInventory.ReturnRequestDTO ReturnRequest
        {
            get
            {
                return _returnRequest;
            }
            set
            {
                _returnRequest = value;
                NotifyOfPropertyChange(() => ReturnRequest);
            }
        }

        public BindableCollection<staffVO> Staffs
        {
            get { return _staffs; }
            set
            {
                _staffs = value;
                this.NotifyOfPropertyChange(() => this.Staffs);
            }
        }


        /// <summary>
        /// Notifies by string name, unlike most properties here; renaming the property requires
        /// changing this string too.
        /// </summary>
        public BindableCollection<inventoryVO> InventoryList
        {
            get { return this.inventoryList; }
            set
            {
                this.inventoryList = value;
                this.NotifyOfPropertyChange("InventoryList");
            }
        }

        public BindableCollection<typeVO> ReturnTypes
        {
            get { return _returnTypes; }
            set { _returnTypes = value; NotifyOfPropertyChange(() => ReturnTypes); }
        }

        public typeVO ReturnType
        {
            get { return _returnType; }
            set
            {
                _returnType = value;
                NotifyOfPropertyChange(() => ReturnType);
            }
        }

        public BindableCollection<categoryVO> ReasonCodes
        {
            get { return _reasonCodes; }
            set { _reasonCodes = value; NotifyOfPropertyChange(() => ReasonCodes); }
        }

        public categoryVO ReasonCode
        {
            get { return _reasonCode; }
            set
            {
                _reasonCode = value;
                NotifyOfPropertyChange(() => ReasonCode);
            }
        }

        public MivoLix.Models.StockInventory.ReturnRequestDetailDTO SelectedReturn
        {
            get { return _selectedReturn; }
            set { _selectedReturn = value; NotifyOfPropertyChange(() => SelectedReturn); NotifyOfPropertyChange(() => CanDeleteReturn); }
        }

        public MivoLix.Models.StockInventory.ReturnRequestDetailDTO SelectedExchange
        {
            get { return _selectedExchange; }
            set { _selectedExchange = value; NotifyOfPropertyChange(() => SelectedExchange); NotifyOfPropertyChange(() => CanDeleteExchange); }
        }

        /// <summary>
        /// Mode of the tab. It decides which validators apply (Qty against stock only in Edit,
        /// ConfirmQty only in Confirm, ReturnPrice only in SetApproval), whether Enter adds return
        /// rows, what SearchItemBySKU defaults, and whether UpdateData marks the request confirmed.
        /// </summary>
        private ReturnRequestMode rrMode;

        /// <summary>
        /// Language resource provider fetched in Initialization; ExportToFile uses it to look up
        /// its not-found message.
        /// </summary>
        public System.Windows.Data.XmlDataProvider l_xmlProvider;
        /// <summary>
        /// Grid controls assigned from outside this class. DeleteReturn and DeleteExchange read
        /// their SelectedItems, so both must be assigned before those actions can run.
        /// </summary>
        public DevExpress.Xpf.Grid.GridControl ReturnGridControl;
        public DevExpress.Xpf.Grid.GridControl ExchangeGridControl;
        public DevExpress.Xpf.Grid.GridControl ApproversGridControl;
        /// <summary>
        /// Request status types, loaded by both loading constructors and passed to
        /// GetDataFromReturnRequestVO.
        /// </summary>
        public typeVO[] RequestStatusList;
        public bool firstLoad = true;

        #endregion
        /// <summary>
        /// Sheet contents read by ImportFromFile and handed to DoImport, which runs as a dispatcher
        /// job, through this field.
        /// </summary>
        private DataTable dataTable;
        /// <summary>
        /// Guards so only one import or export runs at a time. ExportToFile and ImportFromFile both
        /// return at once if either flag is set. ImportFinished clears isImport;
        /// DoExportReturnRequest clears isExport on success and on failure.
        /// </summary>
        private bool isImport;
        private bool isExport;

        /// <summary>
        /// Job queue used by Save, Submit and DoApproveOrReject. Each adds a pair of jobs: the
        /// service work, then the clean-up that resets IsInProgress and IsBusy. A new dispatcher is
        /// created if the field is null.
        /// </summary>
        private CALDAVIODispatcher _dispatcher = new CALDAVIODispatcher(true);
        #region 01. Constructor 
        public ReturnRequestViewModel()
        {
            // Opens a new, empty request in Edit mode for the current user.
            LogUtil.WriteLog("BEGIN ReturnRequestViewModel", LogCategory.General, System.Diagnostics.TraceEventType.Information);
            CheckPermission(MivoLix.ListOperationName_New.A_Return_Req);
            rrMode = ReturnRequestMode.Edit;
            this.canEdit = true;
            NotifyOfPropertyChange(() => CanEdit);

            AddRRVis = Visibility.Collapsed;
            NotifyOfPropertyChange(() => AddRRVis);

            // All buttons start collapsed; Save is then always shown for a new request.
            InitializeVisibilityOfBtn();
            SaveBtnVisibility = Visibility.Visible;
            NotifyOfPropertyChange(() => SaveBtnVisibility);
            // Submit exists only when the return_request_approval_flag config is on, because
            // submitting starts the approval flow.
            if (GetApprovalFlowFlag())
            {
                SubmitBtnVisibility = Visibility.Visible;
                NotifyOfPropertyChange(() => SubmitBtnVisibility);
            }
            else
            {
                SubmitBtnVisibility = Visibility.Collapsed;
                NotifyOfPropertyChange(() => SubmitBtnVisibility);
            }
            // Initialization replaces ReturnRequest and the lookup lists, so the blank rows and
            // the RequestedBy default below must come after it.
            CheckAuthorize();
            Initialization();
            // Each grid starts with one blank row to type into; RemoveBlankRow strips it again
            // before validation.
            InitNewItemToReturnGrid();
            InitNewItemToExchangeGrid();
            // Defaults RequestedBy to the staff entry whose code equals the logged-in user's staff
            // code. With no such entry it stays null, and the header validator asks for it on
            // save.
            var service = CALDAVIOUnityContainer.Current.GetInstance<CALDAVIOSecurityService>();
            var userLoginCode = service.CurrentUser.StaffCode;
            ReturnRequest.RequestedBy = Staffs.Where(x => x.staffCode.Equals(userLoginCode)).FirstOrDefault();
            LogUtil.WriteLog("END ReturnRequestViewModel", LogCategory.General, System.Diagnostics.TraceEventType.Information);
        }


        /// <summary>
        /// Opens an existing request identified by the given DTO. The request is reloaded from the
        /// service by number, so the DTO supplies only ReturnRequestNo and NextApprovalCode.
        /// </summary>
        public ReturnRequestViewModel(MivoLix.Models.StockInventory.ReturnRequestDTO selectedReturnRequest, ReturnRequestMode mode)
        {
            // Start with every button and label collapsed; the branches below only switch on what
            // the mode allows.
            InitializeVisibilityOfBtn();
            AddRRVis = Visibility.Visible;
            NotifyOfPropertyChange(() => AddRRVis);
            if (mode == ReturnRequestMode.Edit)
            {
                // Edit mode needs the edit permission and shows both Save and Submit.
                CheckPermission(MivoLix.ListOperationName_New.E_Return_Req);
                canEdit = true;
                NotifyOfPropertyChange(() => CanEdit);
                SaveBtnVisibility = Visibility.Visible;
                NotifyOfPropertyChange(() => SaveBtnVisibility);
                SubmitBtnVisibility = Visibility.Visible;
                NotifyOfPropertyChange(() => SubmitBtnVisibility);
            }
            else if (mode == ReturnRequestMode.Confirm)
            {
                // Confirm mode needs the confirm permission, shows the confirm and confirmed-note
                // columns and the return price, and offers Save but not Submit.
                CheckPermission(MivoLix.ListOperationName_New.CF_Return_Req);
                canConfirm = true;
                canViewConfirmCol = true;
                canViewConfirmedNoteCol = true;
                NotifyOfPropertyChange(() => CanConfirm);
                NotifyOfPropertyChange(() => canViewConfirmCol);
                NotifyOfPropertyChange(() => CanViewConfirmedNoteCol);
                SaveBtnVisibility = Visibility.Visible;
                NotifyOfPropertyChange(() => SaveBtnVisibility);
                canViewReturnPrice = true;
                NotifyOfPropertyChange((() => canViewReturnPrice));
            }
            else if (mode == ReturnRequestMode.SetApproval)
            {
                // SetApproval shows Approve, Reject and the approve label. Whether the return
                // price column appears depends on the user's role.
                ApproveBtnVisibility = Visibility.Visible;
                NotifyOfPropertyChange(() => ApproveBtnVisibility);
                RejectBtnVisibility = Visibility.Visible;
                NotifyOfPropertyChange(() => RejectBtnVisibility);
                ApproveLblVisibility = Visibility.Visible;
                NotifyOfPropertyChange(() => ApproveLblVisibility);
                ShowReturnPriceCol();
            }

            // Approve and Reject stay visible only for the next approver. The passed
            // NextApprovalCode is compared with the current user's trimmed staff code. Example:
            // "S01" and "S01 " match after Trim; a null NextApprovalCode always hides both
            // buttons.
            if (selectedReturnRequest.NextApprovalCode == null || selectedReturnRequest.NextApprovalCode != securityService.CurrentUser.StaffCode.Trim())
            {
                ApproveBtnVisibility = Visibility.Collapsed;
                NotifyOfPropertyChange(() => ApproveBtnVisibility);
                RejectBtnVisibility = Visibility.Collapsed;
                NotifyOfPropertyChange(() => RejectBtnVisibility);
            }

            // With the approval-flow config flag off, Submit and every approval button and label
            // are collapsed, whatever the mode.
            if (!GetApprovalFlowFlag())
            {
                CollapseApprovalFlowBtns();
            }

            // rrMode is stored before Initialization; the validators and SearchItemBySKU read it
            // later.
            rrMode = mode;
            CheckAuthorize();
            // Initialization resets ReturnRequest to an empty DTO and loads the lookups that
            // GetDataFromReturnRequestVO needs to resolve codes into objects.
            Initialization();
            LogUtil.WriteLog("Get Request Status List", LogCategory.General, System.Diagnostics.TraceEventType.Verbose);
            RequestStatusList = CALDAVIOUnityContainer.Current.GetInstance<ISSMMasterDataService>().GetTypeByClass(Constants.R_REQUEST_STATUS);

            LogUtil.WriteLog("Get Return Request By Number", LogCategory.General, System.Diagnostics.TraceEventType.Verbose);
            // If the service returns null, ReturnRequest stays the empty DTO from Initialization,
            // with empty lists.
            var currentReturnRequestVO = dataService.getReturnRequestByNumber(selectedReturnRequest.ReturnRequestNo);
            if (currentReturnRequestVO != null)
            {
                ReturnRequest.GetDataFromReturnRequestVO(currentReturnRequestVO, this.Staffs, this.inventoryList, RequestStatusList, this.ReasonCodes, this.ReturnTypes);
            }

            // Extra columns by loaded status. Status 2 shows the confirm, actual and
            // confirmed-note columns. Status 1 shows the confirm and confirmed-note columns.
            // Status 5 swaps the approve label for the reject label.
            if (ReturnRequest.StatusCode == 2)
            {
                canViewConfirmCol = true;
                canViewActualCol = true;
                canViewConfirmedNoteCol = true;
                NotifyOfPropertyChange(() => canViewConfirmCol);
                NotifyOfPropertyChange(() => canViewActualCol);
                NotifyOfPropertyChange(() => CanViewConfirmedNoteCol);
            }
            else if (ReturnRequest.StatusCode == 1)
            {
                canViewConfirmCol = true;
                canViewConfirmedNoteCol = true;
                NotifyOfPropertyChange(() => canViewConfirmCol);
                NotifyOfPropertyChange(() => CanViewConfirmedNoteCol);
            }
            else if (ReturnRequest.StatusCode == 5)
            {
                ApproveLblVisibility = Visibility.Collapsed;
                NotifyOfPropertyChange(() => ApproveLblVisibility);
                RejectLblVisibility = Visibility.Visible;
                NotifyOfPropertyChange(() => RejectLblVisibility);
            }
            // Ensures both lists exist before the loops and grid set-up below iterate over them.
            if (ReturnRequest.ReturnList == null)
            {
                this.ReturnRequest.ReturnList = new BindableCollection<MivoLix.Models.StockInventory.ReturnRequestDetailDTO>();
            }
            if (this.ReturnRequest.ExchangeList == null)
            {
                this.ReturnRequest.ExchangeList = new BindableCollection<MivoLix.Models.StockInventory.ReturnRequestDetailDTO>();
            }

            // Resolves Counter and RequestedBy from their stored codes against the loaded lookups.
            // With no match, FirstOrDefault leaves them null, and the header validator reports
            // them on save.
            if (!string.IsNullOrEmpty(ReturnRequest.CounterCode))
            {
                var stock = inventoryList.Where(x => x.inventoryCode == ReturnRequest.CounterCode);
                if (stock != null)
                    this.ReturnRequest.Counter = stock.FirstOrDefault();
            }

            if (!string.IsNullOrEmpty(ReturnRequest.RequestedByCode))
            {
                var requestedBy = Staffs.Where(x => x.staffCode == ReturnRequest.RequestedByCode);
                if (requestedBy != null)
                    this.ReturnRequest.RequestedBy = requestedBy.FirstOrDefault();
            }


            // Maps each line's ReturnTypeCode to a ReturnTypes entry by comparing its string form
            // with typeVO.code. Example: code 2 matches the type whose code is "2"; an unmatched
            // code gives a null ReturnType.
            foreach (var returnItem in ReturnRequest.ReturnList)
            {
                var objReturnType = ReturnTypes.Where(x => x.code.Equals(returnItem.ReturnTypeCode.ToString()));
                if (objReturnType != null)
                {
                    returnItem.ReturnType = objReturnType.FirstOrDefault();
                }
            }


            // Only Edit mode attaches change handlers and validators to the loaded lines and
            // appends the blank typing rows; in other modes the lines are shown as loaded.
            if (rrMode == ReturnRequestMode.Edit)
            {
                SetValidateForReturnGrid();
                SetValidateForExchangeGrid();
                InitNewItemToReturnGrid();
                InitNewItemToExchangeGrid();
            }


            // Header changes re-raise CanSave and CanSubmit so the buttons follow edits.
            if (ReturnRequest != null)
                ReturnRequest.PropertyChanged += new PropertyChangedEventHandler(ReturnRequestPropertyChanged);

            // Fills AvailableQty for every return line from stock at the request's counter, using
            // one search for all skus.
            FillStockDataForList(ReturnRequest.ReturnList, ReturnRequest.CounterCode);
        }


        /// <summary>
        /// Opens an existing request from a VO already in hand. It matches the DTO constructor,
        /// except there is no reload by number, and the next-approver check reads the loaded
        /// NextApprovalCode.
        /// </summary>
        public ReturnRequestViewModel(returnRequestVO selectedReturnRequestVO, ReturnRequestMode mode)
        {
            InitializeVisibilityOfBtn();
            AddRRVis = Visibility.Visible;
            NotifyOfPropertyChange(() => AddRRVis);
            if (mode == ReturnRequestMode.Edit)
            {
                CheckPermission(MivoLix.ListOperationName_New.E_Return_Req);
                canEdit = true;
                NotifyOfPropertyChange(() => CanEdit);
                SaveBtnVisibility = Visibility.Visible;
                NotifyOfPropertyChange(() => SaveBtnVisibility);
                SubmitBtnVisibility = Visibility.Visible;
                NotifyOfPropertyChange(() => SubmitBtnVisibility);
            }
            else if (mode == ReturnRequestMode.Confirm)
            {
                CheckPermission(MivoLix.ListOperationName_New.CF_Return_Req);
                canConfirm = true;
                canViewConfirmCol = true;
                canViewConfirmedNoteCol = true;
                NotifyOfPropertyChange(() => CanConfirm);
                NotifyOfPropertyChange(() => canViewConfirmCol);
                NotifyOfPropertyChange(() => CanViewConfirmedNoteCol);
                SaveBtnVisibility = Visibility.Visible;
                NotifyOfPropertyChange(() => SaveBtnVisibility);
                canViewReturnPrice = true;
                NotifyOfPropertyChange((() => canViewReturnPrice));
            }
            else if (mode == ReturnRequestMode.SetApproval)
            {
                ApproveBtnVisibility = Visibility.Visible;
                NotifyOfPropertyChange(() => ApproveBtnVisibility);
                RejectBtnVisibility = Visibility.Visible;
                NotifyOfPropertyChange(() => RejectBtnVisibility);
                ApproveLblVisibility = Visibility.Visible;
                NotifyOfPropertyChange(() => ApproveLblVisibility);
                ShowReturnPriceCol();
            }

            rrMode = mode;
            CheckAuthorize();
            Initialization();
            LogUtil.WriteLog("Get Request Status List", LogCategory.General, System.Diagnostics.TraceEventType.Verbose);
            RequestStatusList = CALDAVIOUnityContainer.Current.GetInstance<ISSMMasterDataService>().GetTypeByClass(Constants.R_REQUEST_STATUS);

            LogUtil.WriteLog("Get Return Request By Number", LogCategory.General, System.Diagnostics.TraceEventType.Verbose);

            // No service call here: the given VO is converted as it is.
            ReturnRequest.GetDataFromReturnRequestVO(selectedReturnRequestVO, this.Staffs, this.inventoryList, RequestStatusList, this.ReasonCodes, this.ReturnTypes);
            if (ReturnRequest.StatusCode == 2)
            {
                canViewConfirmCol = true;
                canViewActualCol = true;
                canViewConfirmedNoteCol = true;
                NotifyOfPropertyChange(() => canViewConfirmCol);
                NotifyOfPropertyChange(() => canViewActualCol);
                NotifyOfPropertyChange(() => CanViewConfirmedNoteCol);
            }
            else if (ReturnRequest.StatusCode == 1)
            {
                canViewConfirmCol = true;
                canViewConfirmedNoteCol = true;
                NotifyOfPropertyChange(() => canViewConfirmCol);
                NotifyOfPropertyChange(() => CanViewConfirmedNoteCol);
            }
            else if (ReturnRequest.StatusCode == 5)
            {
                ApproveLblVisibility = Visibility.Collapsed;
                NotifyOfPropertyChange(() => ApproveLblVisibility);
                RejectLblVisibility = Visibility.Visible;
                NotifyOfPropertyChange(() => RejectLblVisibility);
            }
            // Runs after loading, so the NextApprovalCode comes from the VO; only the buttons are
            // affected, not the labels set by the status branch.
            if (ReturnRequest.NextApprovalCode == null || ReturnRequest.NextApprovalCode != securityService.CurrentUser.StaffCode.Trim())
            {
                ApproveBtnVisibility = Visibility.Collapsed;
                NotifyOfPropertyChange(() => ApproveBtnVisibility);
                RejectBtnVisibility = Visibility.Collapsed;
                NotifyOfPropertyChange(() => RejectBtnVisibility);
            }

            // As in the other constructor, the config flag overrides the mode and collapses all
            // approval controls.
            if (!GetApprovalFlowFlag())
            {
                CollapseApprovalFlowBtns();
            }

            if (ReturnRequest.ReturnList == null)
            {
                this.ReturnRequest.ReturnList = new BindableCollection<MivoLix.Models.StockInventory.ReturnRequestDetailDTO>();
            }
            if (this.ReturnRequest.ExchangeList == null)
            {
                this.ReturnRequest.ExchangeList = new BindableCollection<MivoLix.Models.StockInventory.ReturnRequestDetailDTO>();
            }

            if (!string.IsNullOrEmpty(ReturnRequest.CounterCode))
            {
                var stock = inventoryList.Where(x => x.inventoryCode == ReturnRequest.CounterCode);
                if (stock != null)
                    this.ReturnRequest.Counter = stock.FirstOrDefault();
            }

            if (!string.IsNullOrEmpty(ReturnRequest.RequestedByCode))
            {
                var requestedBy = Staffs.Where(x => x.staffCode == ReturnRequest.RequestedByCode);
                if (requestedBy != null)
                    this.ReturnRequest.RequestedBy = requestedBy.FirstOrDefault();
            }


            foreach (var returnItem in ReturnRequest.ReturnList)
            {
                var objReturnType = ReturnTypes.Where(x => x.code.Equals(returnItem.ReturnTypeCode.ToString()));
                if (objReturnType != null)
                {
                    returnItem.ReturnType = objReturnType.FirstOrDefault();
                }
            }


            // Edit mode: same handler, validator and blank-row set-up as the other loading
            // constructor.
            if (rrMode == ReturnRequestMode.Edit)
            {
                SetValidateForReturnGrid();
                SetValidateForExchangeGrid();
                InitNewItemToReturnGrid();
                InitNewItemToExchangeGrid();
            }


            if (ReturnRequest != null)
                ReturnRequest.PropertyChanged += new PropertyChangedEventHandler(ReturnRequestPropertyChanged);

            // Stock is read at CounterCode, the stored code, rather than from the resolved Counter
            // object.
            FillStockDataForList(ReturnRequest.ReturnList, ReturnRequest.CounterCode);
        }
        #endregion

        #region 02. Event Handlers
        /// <summary>
        /// Sets each return line's confirmed quantity to its requested quantity and refreshes the
        /// request after each line. Exchange lines are left unchanged.
        /// </summary>
        public void ConfirmAll()
        {
            foreach (var item in ReturnRequest.ReturnList)
            {
                item.ConfirmQty = item.Qty;
                ReturnRequest.Refresh();
            }

        }

        /// <summary>
        /// Sets every return line's ConfirmQty to 0. The ConfirmQty validator allows 0, so
        /// rejecting all lines still saves.
        /// </summary>
        public void RejectAll()
        {
            LogUtil.WriteLog("BEGIN RejectAll", LogCategory.General, System.Diagnostics.TraceEventType.Information);
            foreach (var item in ReturnRequest.ReturnList)
            {
                item.ConfirmQty = 0;
                ReturnRequest.Refresh();
            }
            LogUtil.WriteLog("END RejectAll", LogCategory.General, System.Diagnostics.TraceEventType.Information);
        }

        /// <summary>
        /// Callback for action "Close". This method is used by Caliburn by convension.
        /// </summary>
        /// <returns></returns>
        public override void CanClose(Action<bool> callback)
        {
            // The trailing blank row is removed first. A list holding only that row then counts as
            // empty, and the tab closes without asking.
            LogUtil.WriteLog("BEGIN CanClose", LogCategory.General, System.Diagnostics.TraceEventType.Information);
            RemoveBlankRow();
            // In Confirm mode the tab closes with no prompt. Otherwise a running job asks whether
            // to cancel, and remaining return lines ask whether to discard them. Answering No
            // returns without calling the callback, so the base close never runs.
            if (rrMode != ReturnRequestMode.Confirm)
            {
                if (IsInProgress)
                {
                    var confirmResult = DialogHelper.ShowMessage(LanguageResource.TheApplicationIsBusyToProcess_DoYouWantToCancel, LanguageResource.Confirmation, MessageBoxButton.YesNo, MessageBoxImage.Question);
                    if (MessageBoxResult.No == confirmResult)
                        return;
                }
                else
                {
                    if (ReturnRequest.ReturnList != null && ReturnRequest.ReturnList.Count > 0)
                    {
                        var confirmResult = DialogHelper.ShowMessage(LanguageResource.DoYouWantToDiscardAnyChange, LanguageResource.Confirmation, MessageBoxButton.YesNo, MessageBoxImage.Question);
                        if (MessageBoxResult.No == confirmResult)
                            return;

                        // Clearing the lines means a later close of the same tab finds nothing to
                        // discard and does not ask again.
                        ReturnRequest.ReturnList.Clear();
                    }
                }
            }

            base.CanClose(callback);
            LogUtil.WriteLog("END CanClose", LogCategory.General, System.Diagnostics.TraceEventType.Information);
        }

        /// <summary>
        /// Does nothing while a job runs; otherwise TryClose goes through CanClose above.
        /// </summary>
        public void Close()
        {
            LogUtil.WriteLog("BEGIN Close", LogCategory.General, System.Diagnostics.TraceEventType.Information);
            if (IsInProgress)
            {
                return;
            }

            TryClose();
            LogUtil.WriteLog("END Close", LogCategory.General, System.Diagnostics.TraceEventType.Information);

        }

        public bool CanDeleteReturn
        {
            get
            {
                return SelectedReturn != null;
            }
        }

        /// <summary>
        /// Removes every row selected in the return grid, not only SelectedReturn, and only while
        /// the request status is 0 (Open). In any other status the selection is left in place.
        /// </summary>
        public void DeleteReturn()
        {
            LogUtil.WriteLog("BEGIN DeleteReturn", LogCategory.General, System.Diagnostics.TraceEventType.Information);

            if (ReturnGridControl.SelectedItems != null)
            {
                if (ReturnRequest.StatusCode == 0)
                {
                    BindableCollection<MivoLix.Models.StockInventory.ReturnRequestDetailDTO> lstTempReturnRequestDetails = new BindableCollection<MivoLix.Models.StockInventory.ReturnRequestDetailDTO>();
                    foreach (var item in ReturnGridControl.SelectedItems)
                    {
                        lstTempReturnRequestDetails.Add(item as MivoLix.Models.StockInventory.ReturnRequestDetailDTO);
                    }

                    LogUtil.WriteLog("Remove selected item out of Return List", LogCategory.General, System.Diagnostics.TraceEventType.Verbose);
                    ReturnRequest.ReturnList.RemoveRange(lstTempReturnRequestDetails);

                    // Removing lines can change whether Save and Submit are enabled, so both are
                    // re-raised and the grid redraws.
                    NotifyOfPropertyChange(() => this.CanSave);
                    NotifyOfPropertyChange(() => this.CanSubmit);
                    ReturnGridControl.RefreshData();
                }
            }
            LogUtil.WriteLog("END DeleteReturn", LogCategory.General, System.Diagnostics.TraceEventType.Information);
        }

        public bool CanDeleteExchange
        {
            get
            {
                return SelectedExchange != null;
            }
        }

        /// <summary>
        /// Same removal as DeleteReturn, for the exchange grid. The exchange list does not affect
        /// CanSave or CanSubmit, so neither is re-raised here.
        /// </summary>
        public void DeleteExchange()
        {
            LogUtil.WriteLog("BEGIN DeleteExchange", LogCategory.General, System.Diagnostics.TraceEventType.Information);

            if (ExchangeGridControl.SelectedItems != null)
            {
                if (ReturnRequest.StatusCode == 0)
                {
                    BindableCollection<MivoLix.Models.StockInventory.ReturnRequestDetailDTO> lstTempReturnRequestDetails = new BindableCollection<MivoLix.Models.StockInventory.ReturnRequestDetailDTO>();
                    foreach (var item in ExchangeGridControl.SelectedItems)
                    {
                        lstTempReturnRequestDetails.Add(item as MivoLix.Models.StockInventory.ReturnRequestDetailDTO);
                    }

                    LogUtil.WriteLog("Remove selected item out of Exchange List", LogCategory.General, System.Diagnostics.TraceEventType.Verbose);
                    ReturnRequest.ExchangeList.RemoveRange(lstTempReturnRequestDetails);
                }
            }
            LogUtil.WriteLog("END DeleteExchange", LogCategory.General, System.Diagnostics.TraceEventType.Information);
        }

        /// <summary>
        /// Enter in the return grid moves to the next row, appending a blank one when on the last
        /// row; any other key is ignored.
        /// </summary>
        public void ReturnGridKeyUp(object sender, KeyEventArgs key)
        {
            LogUtil.WriteLog("BEGIN ReturnGridKeyUp", LogCategory.General, System.Diagnostics.TraceEventType.Information);
            if (key.Key != Key.Return)
            {
                LogUtil.WriteLog("END ReturnGridKeyUp", LogCategory.General, System.Diagnostics.TraceEventType.Information);
                return;
            }

            // In Edit mode, rows are added only while the request is Open (status 0); in the other
            // modes this status check is skipped.
            if (this.rrMode == ReturnRequestMode.Edit && this.ReturnRequest.StatusCode != 0)
            {
                LogUtil.WriteLog("Return Request Status is not Open", LogCategory.General, System.Diagnostics.TraceEventType.Verbose);
                return;
            }

            // Enter on no selection, or on a row whose sku is still null, does nothing, so an
            // empty row cannot spawn another.
            if (SelectedReturn == null)
            {
                LogUtil.WriteLog("Selected Return is null", LogCategory.General, System.Diagnostics.TraceEventType.Verbose);
                return;
            }

            if (SelectedReturn.sku == null)
            {
                LogUtil.WriteLog("SelectedReturn.sku is null", LogCategory.General, System.Diagnostics.TraceEventType.Verbose);
                return;
            }

            int currentRow = ReturnRequest.ReturnList.IndexOf(SelectedReturn);
            // A new blank row is appended only when Enter is pressed on the last row and that row
            // has no validation error; with an error, Enter stays on the row. Focus then moves to
            // the first column of the next row.
            if (currentRow == ReturnRequest.ReturnList.Count() - 1)
            {
                // Attaches the return-line validator the first time. SelectedReturn is then
                // reassigned to itself so the grid reads the row and its error again.
                if (SelectedReturn.OnGetError == null)
                {
                    SelectedReturn.OnGetError += new MivoLix.Models.StockInventory.ReturnRequestDetailDTO.GetErrorDelegate(OnValidateReturnRequestDetail);
                    SelectedReturn = SelectedReturn;
                }
                // A null FistError lets a new blank row, with the change handler, be appended and
                // Save and Submit be re-evaluated; otherwise Enter stays on this row.
                if (SelectedReturn.FistError == null)
                {
                    MivoLix.Models.StockInventory.ReturnRequestDetailDTO returnItem = new MivoLix.Models.StockInventory.ReturnRequestDetailDTO();
                    if (returnItem != null)
                        returnItem.PropertyChanged += new PropertyChangedEventHandler(ItemPropertyChanged);
                    ReturnRequest.ReturnList.Add(returnItem);
                    NotifyOfPropertyChange(() => this.CanSave);
                    NotifyOfPropertyChange(() => this.CanSubmit);
                }
                else
                {
                    return;
                }
            }
            // Moves the selection and the grid's focused row down one and focuses the first
            // column; the sender must be the GridControl. Example: with three rows, Enter on row
            // index 1 selects index 2, and Enter on index 2 appends index 3 and selects it.
            SelectedReturn = ReturnRequest.ReturnList[currentRow + 1];
            (sender as DevExpress.Xpf.Grid.GridControl).View.FocusedRowHandle = currentRow + 1;
            (sender as DevExpress.Xpf.Grid.GridControl).CurrentColumn = (sender as DevExpress.Xpf.Grid.GridControl).Columns[0];

            LogUtil.WriteLog("END ReturnGridKeyUp", LogCategory.General, System.Diagnostics.TraceEventType.Information);
        }

        /// <summary>
        /// Enter in the exchange grid. Unlike the return grid it works only in Edit mode, ignores
        /// the request status and re-raises neither CanSave nor CanSubmit.
        /// </summary>
        public void ExchangeGridKeyUp(object sender, KeyEventArgs key)
        {
            LogUtil.WriteLog("BEGIN ExchangeGridKeyUp", LogCategory.General, System.Diagnostics.TraceEventType.Information);
            if (key.Key != Key.Return)
            {
                LogUtil.WriteLog("END ExchangeGridKeyUp", LogCategory.General, System.Diagnostics.TraceEventType.Information);
                return;
            }

            if (this.rrMode != ReturnRequestMode.Edit)
            {
                return;
            }

            if (SelectedExchange == null)
            {
                return;
            }

            if (SelectedExchange.sku == null)
            {
                return;
            }

            int currentRow = ReturnRequest.ExchangeList.IndexOf(SelectedExchange);
            if (currentRow == ReturnRequest.ExchangeList.Count() - 1)
            {

                // The exchange validator is attached here the first time, then SelectedExchange is
                // reassigned so the grid shows the result.
                if (SelectedExchange.OnGetError == null)
                {
                    SelectedExchange.OnGetError += new MivoLix.Models.StockInventory.ReturnRequestDetailDTO.GetErrorDelegate(OnValidateExchangeRequestDetail);
                    SelectedExchange = SelectedExchange;
                }
                if (SelectedExchange.FistError == null)
                {
                    MivoLix.Models.StockInventory.ReturnRequestDetailDTO returnItem = new MivoLix.Models.StockInventory.ReturnRequestDetailDTO();
                    if (returnItem != null)
                        returnItem.PropertyChanged += new PropertyChangedEventHandler(ItemPropertyChanged);
                    ReturnRequest.ExchangeList.Add(returnItem);
                }
                else
                {
                    return;
                }
            }
            SelectedExchange = ReturnRequest.ExchangeList[currentRow + 1];

            (sender as DevExpress.Xpf.Grid.GridControl).View.FocusedRowHandle = currentRow + 1;
            (sender as DevExpress.Xpf.Grid.GridControl).CurrentColumn = (sender as DevExpress.Xpf.Grid.GridControl).Columns[0];

            LogUtil.WriteLog("END ExchangeGridKeyUp", LogCategory.General, System.Diagnostics.TraceEventType.Information);
        }

        /// <summary>
        /// Handler for new, imported and, in Edit mode, loaded lines. Any change re-evaluates
        /// CanSave and CanSubmit, and a change to sku starts a lookup of the item at the selected
        /// counter.
        /// </summary>
        public void ItemPropertyChanged(object sender, PropertyChangedEventArgs Arg)
        {
            LogUtil.WriteLog("BEGIN ItemPropertyChanged", LogCategory.General, System.Diagnostics.TraceEventType.Information);
            NotifyOfPropertyChange(() => this.CanSave);
            NotifyOfPropertyChange(() => this.CanSubmit);
            var changedItem = sender as MivoLix.Models.StockInventory.ReturnRequestDetailDTO;
            // Equals is called on PropertyName, so the event must carry a property name.
            if (Arg.PropertyName.Equals("sku"))
            {
                SearchItemBySKU(changedItem);
            }
            LogUtil.WriteLog("END ItemPropertyChanged", LogCategory.General, System.Diagnostics.TraceEventType.Information);
        }

        public void ReturnRequestPropertyChanged(object sender, PropertyChangedEventArgs Arg)
        {
            NotifyOfPropertyChange(() => this.CanSave);
            NotifyOfPropertyChange(() => this.CanSubmit);
        }

        /// <summary>
        /// Save is enabled when the return list has at least one line, unless its only line has an
        /// empty sku. Examples: [blank] gives false and [A1, blank] gives true; the exchange list
        /// is not considered.
        /// </summary>
        public bool CanSave
        {
            get
            {
                if (ReturnRequest.ReturnList == null || ReturnRequest.ReturnList.Count() == 0)
                {
                    return false;
                }
                if (ReturnRequest.ReturnList.Count == 1 && string.IsNullOrEmpty(ReturnRequest.ReturnList[0].sku))
                {
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// Validates, then saves in the background. A request without a number is added through
        /// SendData; one with a number is updated through UpdateData.
        /// </summary>
        public void Save()
        {
            LogUtil.WriteLog("BEGIN Save", LogCategory.General, System.Diagnostics.TraceEventType.Information);
            if (!this.CanSave)
            {
                return;
            }
            if (IsInProgress)
            {
                return;
            }
            // Drops the trailing blank row so it is neither validated nor sent.
            RemoveBlankRow();

            // The header validator is attached once. Reassigning ReturnRequest re-raises it so the
            // view queries the header errors, and a non-null FistError stops the save.
            if (ReturnRequest.OnGetError == null)
            {
                ReturnRequest.OnGetError += new MivoLix.Models.StockInventory.ReturnRequestDTO.GetErrorDelegate(OnValidateReturnRequest);
            }
            ReturnRequest = ReturnRequest;
            if (ReturnRequest.FistError != null)
            {
                return;
            }

            // Validates every return line, attaching the validator where it is missing. The method
            // stops only after the loop, so all lines show their errors rather than just the
            // first.
            if (ReturnRequest.ReturnList.Count() > 0)
            {
                bool b = false;
                LogUtil.WriteLog("Validate Return List", LogCategory.General, System.Diagnostics.TraceEventType.Verbose);
                // Writing the last line back to its own index raises a collection replace, so the
                // grid redraws that row with its validator attached.
                var data = ReturnRequest.ReturnList[ReturnRequest.ReturnList.Count() - 1];
                if (data.OnGetError == null)
                {
                    data.OnGetError += new MivoLix.Models.StockInventory.ReturnRequestDetailDTO.GetErrorDelegate(OnValidateReturnRequestDetail);
                }
                ReturnRequest.ReturnList[ReturnRequest.ReturnList.Count() - 1] = data;
                foreach (MivoLix.Models.StockInventory.ReturnRequestDetailDTO returnItem in ReturnRequest.ReturnList)
                {
                    if (returnItem.OnGetError == null)
                    {
                        returnItem.OnGetError += new MivoLix.Models.StockInventory.ReturnRequestDetailDTO.GetErrorDelegate(OnValidateReturnRequestDetail);
                    }
                    returnItem.Validate();
                    if (!string.IsNullOrEmpty(returnItem.FistError) && b == false)
                    {
                        b = true;
                    }
                }

                if (b == true)
                {
                    return;
                }
            }

            // Exchange lines are only checked for an existing FistError, not validated again; the
            // first line with one becomes SelectedExchange and the save stops.
            if (ReturnRequest.ExchangeList.Count() > 0)
            {
                LogUtil.WriteLog("Validate Exchange List", LogCategory.General, System.Diagnostics.TraceEventType.Verbose);
                var data = ReturnRequest.ExchangeList[ReturnRequest.ExchangeList.Count() - 1];
                if (data.OnGetError == null)
                {
                    data.OnGetError += new MivoLix.Models.StockInventory.ReturnRequestDetailDTO.GetErrorDelegate(OnValidateExchangeRequestDetail);
                }
                ReturnRequest.ExchangeList[ReturnRequest.ExchangeList.Count() - 1] = data;
                foreach (MivoLix.Models.StockInventory.ReturnRequestDetailDTO exchangeItem in ReturnRequest.ExchangeList)
                {
                    if (!string.IsNullOrEmpty(exchangeItem.FistError))
                    {
                        SelectedExchange = exchangeItem;
                        return;
                    }
                }
            }
            try
            {
                // A request number marks a request the server already holds, so it is updated;
                // without one the request is new.
                bool isUpdate = false;
                if (!string.IsNullOrEmpty(ReturnRequest.ReturnRequestNo))
                {
                    isUpdate = true;
                }

                // While set, IsInProgress blocks Save, Submit, approval, SKU lookups and Close,
                // until the second job clears it.
                this.IsInProgress = true;
                if (_dispatcher == null)
                    _dispatcher = new CALDAVIODispatcher(true);
                // Runs as a dispatcher job; skus are upper-cased before the service call, after
                // validation has run on the skus as typed.
                _dispatcher.AddJob(new JobWithoutParam(() =>
                {
                    this.IsBusy = Visibility.Visible;
                    this.ReturnRequest.ReturnList.Apply(x => x.sku = x.sku.ToUpper());
                    this.ReturnRequest.ExchangeList.Apply(x => x.sku = x.sku.ToUpper());

                    if (isUpdate)
                    {
                        UpdateData();
                    }
                    else
                    {
                        SendData();
                    }
                }));
                // Queued after the save job to reset IsInProgress and IsBusy.
                _dispatcher.AddJob(new JobWithoutParam(() =>
                {
                    this.IsInProgress = false;
                    this.IsBusy = Visibility.Collapsed;
                }));
            }
            catch (Exception ex)
            {
                // Only failures while queuing reach this catch; UpdateData and SendData catch
                // their own exceptions inside the job.
                Microsoft.Practices.EnterpriseLibrary.ExceptionHandling.ExceptionPolicy.HandleException(ex, "General");
            }
            LogUtil.WriteLog("END Save", LogCategory.General, System.Diagnostics.TraceEventType.Information);
        }

        /// <summary>
        /// Approve or reject from SetApproval mode. It runs the same checks and validation as Save,
        /// then runs DoApprovalReturnRequest in the background for a request that has a number. A
        /// request without a number passes validation but makes no service call.
        /// </summary>
        public void DoApproveOrReject(bool isReject = false)
        {
            LogUtil.WriteLog("BEGIN Approve", LogCategory.General, System.Diagnostics.TraceEventType.Information);
            if (!this.CanSave)
            {
                return;
            }
            if (IsInProgress)
            {
                return;
            }
            RemoveBlankRow();

            if (ReturnRequest.OnGetError == null)
            {
                ReturnRequest.OnGetError += new MivoLix.Models.StockInventory.ReturnRequestDTO.GetErrorDelegate(OnValidateReturnRequest);
            }
            ReturnRequest = ReturnRequest;
            if (ReturnRequest.FistError != null)
            {
                return;
            }

            if (ReturnRequest.ReturnList.Count() > 0)
            {
                bool b = false;
                LogUtil.WriteLog("Validate Return List", LogCategory.General, System.Diagnostics.TraceEventType.Verbose);
                var data = ReturnRequest.ReturnList[ReturnRequest.ReturnList.Count() - 1];
                if (data.OnGetError == null)
                {
                    data.OnGetError += new MivoLix.Models.StockInventory.ReturnRequestDetailDTO.GetErrorDelegate(OnValidateReturnRequestDetail);
                }
                ReturnRequest.ReturnList[ReturnRequest.ReturnList.Count() - 1] = data;
                foreach (MivoLix.Models.StockInventory.ReturnRequestDetailDTO returnItem in ReturnRequest.ReturnList)
                {
                    if (returnItem.OnGetError == null)
                    {
                        returnItem.OnGetError += new MivoLix.Models.StockInventory.ReturnRequestDetailDTO.GetErrorDelegate(OnValidateReturnRequestDetail);
                    }
                    returnItem.Validate();
                    if (!string.IsNullOrEmpty(returnItem.FistError) && b == false)
                    {
                        b = true;
                    }
                }

                if (b == true)
                {
                    return;
                }
            }

            if (ReturnRequest.ExchangeList.Count() > 0)
            {
                LogUtil.WriteLog("Validate Exchange List", LogCategory.General, System.Diagnostics.TraceEventType.Verbose);
                var data = ReturnRequest.ExchangeList[ReturnRequest.ExchangeList.Count() - 1];
                if (data.OnGetError == null)
                {
                    data.OnGetError += new MivoLix.Models.StockInventory.ReturnRequestDetailDTO.GetErrorDelegate(OnValidateExchangeRequestDetail);
                }
                ReturnRequest.ExchangeList[ReturnRequest.ExchangeList.Count() - 1] = data;
                foreach (MivoLix.Models.StockInventory.ReturnRequestDetailDTO exchangeItem in ReturnRequest.ExchangeList)
                {
                    if (!string.IsNullOrEmpty(exchangeItem.FistError))
                    {
                        SelectedExchange = exchangeItem;
                        return;
                    }
                }
            }
            try
            {
                bool isUpdate = false;
                if (!string.IsNullOrEmpty(ReturnRequest.ReturnRequestNo))
                {
                    isUpdate = true;
                }
                this.IsInProgress = true;
                if (_dispatcher == null)
                    _dispatcher = new CALDAVIODispatcher(true);
                _dispatcher.AddJob(new JobWithoutParam(() =>
                {
                    this.IsBusy = Visibility.Visible;
                    this.ReturnRequest.ReturnList.Apply(x => x.sku = x.sku.ToUpper());
                    this.ReturnRequest.ExchangeList.Apply(x => x.sku = x.sku.ToUpper());
                    if (isUpdate)
                    {
                        if (isReject)
                        {
                            DoApprovalReturnRequest(isReject: true);
                        }
                        else
                        {
                            DoApprovalReturnRequest(isReject: false);
                        }
                    }
                }));
                _dispatcher.AddJob(new JobWithoutParam(() =>
                {
                    this.IsInProgress = false;
                    this.IsBusy = Visibility.Collapsed;
                }));
            }
            catch (Exception ex)
            {
                Microsoft.Practices.EnterpriseLibrary.ExceptionHandling.ExceptionPolicy.HandleException(ex, "General");
            }
            LogUtil.WriteLog("END Approve", LogCategory.General, System.Diagnostics.TraceEventType.Information);
        }

        /// <summary>
        /// Same rule as CanSave: at least one return line, and not just a single blank one.
        /// </summary>
        public bool CanSubmit
        {
            get
            {
                if (ReturnRequest.ReturnList == null || ReturnRequest.ReturnList.Count() == 0)
                {
                    return false;
                }
                if (ReturnRequest.ReturnList.Count == 1 && string.IsNullOrEmpty(ReturnRequest.ReturnList[0].sku))
                {
                    return false;
                }

                return true;
            }
        }

        /// <summary>
        /// Same validation as Save. A new request goes to SubmitData and an existing one to
        /// UpdateSubmitData; both send status 3 and open the approval-flow dialog.
        /// </summary>
        public void Submit()
        {
            LogUtil.WriteLog("BEGIN Submit", LogCategory.General, System.Diagnostics.TraceEventType.Information);
            if (!this.CanSubmit)
            {
                return;
            }
            if (IsInProgress)
            {
                return;
            }
            RemoveBlankRow();

            if (ReturnRequest.OnGetError == null)
            {
                ReturnRequest.OnGetError += new MivoLix.Models.StockInventory.ReturnRequestDTO.GetErrorDelegate(OnValidateReturnRequest);
            }
            ReturnRequest = ReturnRequest;
            if (ReturnRequest.FistError != null)
            {
                return;
            }

            if (ReturnRequest.ReturnList.Count() > 0)
            {
                bool b = false;
                LogUtil.WriteLog("Validate Return List", LogCategory.General, System.Diagnostics.TraceEventType.Verbose);
                var data = ReturnRequest.ReturnList[ReturnRequest.ReturnList.Count() - 1];
                if (data.OnGetError == null)
                {
                    data.OnGetError += new MivoLix.Models.StockInventory.ReturnRequestDetailDTO.GetErrorDelegate(OnValidateReturnRequestDetail);
                }
                ReturnRequest.ReturnList[ReturnRequest.ReturnList.Count() - 1] = data;
                foreach (MivoLix.Models.StockInventory.ReturnRequestDetailDTO returnItem in ReturnRequest.ReturnList)
                {
                    if (returnItem.OnGetError == null)
                    {
                        returnItem.OnGetError += new MivoLix.Models.StockInventory.ReturnRequestDetailDTO.GetErrorDelegate(OnValidateReturnRequestDetail);
                    }
                    returnItem.Validate();
                    if (!string.IsNullOrEmpty(returnItem.FistError) && b == false)
                    {
                        b = true;
                    }
                }

                if (b == true)
                {
                    return;
                }
            }

            if (ReturnRequest.ExchangeList.Count() > 0)
            {
                LogUtil.WriteLog("Validate Exchange List", LogCategory.General, System.Diagnostics.TraceEventType.Verbose);
                var data = ReturnRequest.ExchangeList[ReturnRequest.ExchangeList.Count() - 1];
                if (data.OnGetError == null)
                {
                    data.OnGetError += new MivoLix.Models.StockInventory.ReturnRequestDetailDTO.GetErrorDelegate(OnValidateExchangeRequestDetail);
                }
                ReturnRequest.ExchangeList[ReturnRequest.ExchangeList.Count() - 1] = data;
                foreach (MivoLix.Models.StockInventory.ReturnRequestDetailDTO exchangeItem in ReturnRequest.ExchangeList)
                {
                    if (!string.IsNullOrEmpty(exchangeItem.FistError))
                    {
                        SelectedExchange = exchangeItem;
                        return;
                    }
                }
            }
            try
            {
                bool isUpdate = false;
                if (!string.IsNullOrEmpty(ReturnRequest.ReturnRequestNo))
                {
                    isUpdate = true;
                }

                this.IsInProgress = true;
                if (_dispatcher == null)
                    _dispatcher = new CALDAVIODispatcher(true);
                _dispatcher.AddJob(new JobWithoutParam(() =>
                {
                    this.IsBusy = Visibility.Visible;
                    this.ReturnRequest.ReturnList.Apply(x => x.sku = x.sku.ToUpper());
                    this.ReturnRequest.ExchangeList.Apply(x => x.sku = x.sku.ToUpper());

                    if (isUpdate)
                    {
                        UpdateSubmitData();
                    }
                    else
                    {
                        SubmitData();
                    }
                }));
                _dispatcher.AddJob(new JobWithoutParam(() =>
                {
                    this.IsInProgress = false;
                    this.IsBusy = Visibility.Collapsed;
                }));
            }
            catch (Exception ex)
            {
                Microsoft.Practices.EnterpriseLibrary.ExceptionHandling.ExceptionPolicy.HandleException(ex, "General");
            }
            LogUtil.WriteLog("END Submit", LogCategory.General, System.Diagnostics.TraceEventType.Information);
        }

        /// <summary>
        /// Removes only the last line of each list, and only when its sku is null or empty; blank
        /// lines elsewhere stay. Examples: [A1, blank] becomes [A1], while [blank, A1] is
        /// unchanged.
        /// </summary>
        private void RemoveBlankRow()
        {
            LogUtil.WriteLog("BEGIN RemoveBlankRow", LogCategory.General, System.Diagnostics.TraceEventType.Information);
            MivoLix.Models.StockInventory.ReturnRequestDetailDTO currentItem = null;
            if (ReturnRequest.ReturnList != null)
            {
                if (ReturnRequest.ReturnList.Count != 0)
                {
                    currentItem = ReturnRequest.ReturnList[ReturnRequest.ReturnList.Count - 1];
                    if (string.IsNullOrEmpty(currentItem.sku))
                    {
                        ReturnRequest.ReturnList.Remove(currentItem);
                    }
                }
            }
            if (ReturnRequest.ExchangeList != null)
            {
                if (ReturnRequest.ExchangeList.Count != 0)
                {
                    currentItem = ReturnRequest.ExchangeList[ReturnRequest.ExchangeList.Count - 1];
                    if (string.IsNullOrEmpty(currentItem.sku))
                    {
                        ReturnRequest.ExchangeList.Remove(currentItem);
                    }
                }
            }
            LogUtil.WriteLog("END RemoveBlankRow", LogCategory.General, System.Diagnostics.TraceEventType.Information);
        }

        /// <summary>
        /// Runs as a dispatcher job. It converts the DTO with the staff lookup and updates the
        /// request. In Confirm mode it sets status 1, records the current user as confirmBy and
        /// passes that code to the service; otherwise the user code passed is null.
        /// </summary>
        private void UpdateData()
        {
            LogUtil.WriteLog("BEGIN UpdateData", LogCategory.General, System.Diagnostics.TraceEventType.Information);
            if (ReturnRequest == null)
            {
                return;
            }
            try
            {
                var rrvo = ReturnRequest.PutReturnRequestVO(this.Staffs);
                string userCode = null;
                if (rrMode == ReturnRequestMode.Confirm)
                {
                    rrvo.status = 1;
                    userCode = securityService.CurrentUser.StaffCode;
                    rrvo.confirmBy = userCode;
                }

                dataService.updateReturnRequest(rrvo, userCode);
                var msg = LanguageResource.Success;

                // UI work is sent to the UI thread: the success message, clearing both lists so
                // CanClose finds nothing to discard, then Close.
                this.UIDispatcher.BeginInvoke(new System.Action(() =>
                {
                    this.IsBusy = System.Windows.Visibility.Collapsed;
                    DialogHelper.ShowInformationMessage(msg);
                    this.ReturnRequest.ReturnList.Clear();
                    this.ReturnRequest.ExchangeList.Clear();
                    this.Close();
                }));

            }
            catch (Exception ex)
            {
                // A BusinessException fault is translated: its error code goes through WSErrorCode
                // into a ';'-separated string whose first part is a language key, formatted with
                // the fault's params. Any other error shows the inner exception's message when
                // there is one, else its own.
                this.IsBusy = System.Windows.Visibility.Collapsed;
                Microsoft.Practices.EnterpriseLibrary.ExceptionHandling.ExceptionPolicy.HandleException(ex, "Data Access Policy");
                var exception = ex as FaultException<BusinessException>;
                if (exception != null)
                {
                    string errorCode = BriviRen.Framework.WSErrorCode.TranslateErrorCode(exception.Detail.errorCode);
                    string[] listError = errorCode.Split(new char[] { ';' });
                    if (listError != null)
                    {
                        string msg = BriviRen.Language.LanguageManager.GetResource(listError.ElementAtOrDefault<string>(0));
                        object[] parms = exception.Detail.@params;
                        DialogHelper.ShowErrorMessage((string.Format(msg, parms)));
                    }
                }
                else
                {
                    DialogHelper.ShowErrorMessage(ex.InnerException == null ? ex.Message : ex.InnerException.Message);
                }
                return;
            }
            LogUtil.WriteLog("END UpdateData", LogCategory.General, System.Diagnostics.TraceEventType.Information);
        }

        /// <summary>
        /// Adds a new request with status 0 (Open). A result above 0 counts as success; otherwise
        /// only the task status becomes Failed, with no dialog, and the tab stays open.
        /// </summary>
        private void SendData()
        {
            LogUtil.WriteLog("BEGIN SendData", LogCategory.General, System.Diagnostics.TraceEventType.Information);
            if (ReturnRequest == null)
            {
                return;
            }
            try
            {
                LogUtil.WriteLog("Add Return Request", LogCategory.General, System.Diagnostics.TraceEventType.Verbose);
                var rrvo = ReturnRequest.PutReturnRequestVO(this.Staffs);
                rrvo.status = 0; // Open
                if (this.dataService.addReturnRequest(rrvo) > 0)
                {
                    LogUtil.WriteLog("Add Return Request Success", LogCategory.General, System.Diagnostics.TraceEventType.Verbose);
                    CurrentTaskStatus = LanguageResource.Success;
                    var msg = LanguageResource.Success;
                    this.UIDispatcher.BeginInvoke(new System.Action(() =>
                    {
                        DialogHelper.ShowInformationMessage(msg);
                        LogUtil.WriteLog("Clear Return List, ExchangeList, Approvers List", LogCategory.General, System.Diagnostics.TraceEventType.Verbose);
                        this.ReturnRequest.ReturnList.Clear();
                        this.ReturnRequest.ExchangeList.Clear();
                        Close();
                    }));

                }
                else
                {
                    LogUtil.WriteLog("Add Return Request Fail", LogCategory.General, System.Diagnostics.TraceEventType.Verbose);
                    CurrentTaskStatus = LanguageResource.Failed;
                }
            }
            catch (Exception ex)
            {
                IsBusy = Visibility.Collapsed;
                // The exception goes through the "Data Access Policy" first. A BusinessException
                // fault is then also shown to the user as a translated message, and any other
                // failure as its own message.
                Microsoft.Practices.EnterpriseLibrary.ExceptionHandling.ExceptionPolicy.HandleException(ex, "Data Access Policy");

                var exception = ex as FaultException<BusinessException>;
                if (exception != null)
                {
                    string errorCode = BriviRen.Framework.WSErrorCode.TranslateErrorCode(exception.Detail.errorCode);
                    string[] listError = errorCode.Split(new char[] { ';' });
                    if (listError != null)
                    {
                        string msg = BriviRen.Language.LanguageManager.GetResource(listError.ElementAtOrDefault<string>(0));
                        object[] parms = exception.Detail.@params;
                        DialogHelper.ShowErrorMessage((string.Format(msg, parms)));
                        return;
                    }
                }
                else
                {
                    DialogHelper.ShowErrorMessage(ex.InnerException == null ? ex.Message : ex.InnerException.Message);
                }
            }
            LogUtil.WriteLog("END SendData", LogCategory.General, System.Diagnostics.TraceEventType.Information);
        }

        /// <summary>
        /// Submits a new request with status 3 (Pending). The service returns a file whose bytes
        /// are UTF-8 JSON for an ApprovalResultDTO, with dates in the yyyyMMdd HH:mm:ss form given
        /// to the converter.
        /// </summary>
        private void SubmitData()
        {
            LogUtil.WriteLog("BEGIN SubmitData", LogCategory.General, System.Diagnostics.TraceEventType.Information);
            if (ReturnRequest == null)
            {
                return;
            }

            // NotProcessing is false for the whole call and set back in finally, on every path
            // including the early returns.
            NotProcessing = false;
            try
            {
                LogUtil.WriteLog("Submit Return Request", LogCategory.General, System.Diagnostics.TraceEventType.Verbose);
                returnRequestVO returnRequestVO = ReturnRequest.PutReturnRequestVO(this.Staffs);
                returnRequestVO.status = 3; // Pending
                ApprovalResultDTO submitReturnRequestResult = new ApprovalResultDTO();
                var approvalResultDataFile = this.dataService.submitReturnRequest(returnRequestVO);
                // A null file ends the submit with no message.
                if (approvalResultDataFile == null)
                {
                    return;
                }

                var isDoneSelectApprovalFlow = false;
                byte[] approvalResultByteArray = approvalResultDataFile.file;
                string approvalResultString = System.Text.Encoding.UTF8.GetString(approvalResultByteArray);
                var dateTimeConverter = new Newtonsoft.Json.Converters.IsoDateTimeConverter
                {
                    DateTimeFormat = "yyyyMMdd HH:mm:ss"
                };
                submitReturnRequestResult = Newtonsoft.Json.JsonConvert.DeserializeObject<ApprovalResultDTO>(approvalResultString, dateTimeConverter);
                // A missing result, a false result or no document number shows NoTitleCodeExist
                // and stops before any approval dialog.
                if (submitReturnRequestResult == null || !submitReturnRequestResult.result || submitReturnRequestResult.documentNumber == null)
                {
                    DialogHelper.ShowErrorMessage(LanguageResource.GetLanguage("NoTitleCodeExist"));
                    return;
                }

                // The returned document number is stored on the DTO, so a later Save or Submit
                // treats this request as existing and updates it.
                ReturnRequest.ReturnRequestNo = submitReturnRequestResult.documentNumber;
                // Execute.OnUIThread runs the modal approval-flow dialog on the UI thread and
                // waits for it, so the flag is settled before the check below. The flag becomes
                // true only when the dialog is not cancelled and returns transfers, which are then
                // sent with submitApproval.
                Execute.OnUIThread(() =>
                {
                    var viewModel = new SelectApprovalFlowModalViewModel(returnRequestVO.requesterCode, submitReturnRequestResult);
                    this.MainView.WindowManager.ShowDialog(viewModel);

                    if (viewModel != null)
                    {
                        if (!viewModel.IsCancelled)
                        {
                            if (viewModel.submitTransfers != null)
                            {
                                CALDAVIOUnityContainer.Current.GetInstance<IUserService>().submitApproval(viewModel.submitTransfers);
                                isDoneSelectApprovalFlow = true;
                            }
                        }
                    }
                });

                // If the dialog is cancelled, the request has already been submitted and numbered,
                // but the task is marked Failed and the tab stays open.
                if (!isDoneSelectApprovalFlow)
                {
                    LogUtil.WriteLog("Submit Return Request Fail", LogCategory.General, System.Diagnostics.TraceEventType.Verbose);
                    CurrentTaskStatus = LanguageResource.Failed;
                }
                else
                {
                    LogUtil.WriteLog("Submit Return Request Success", LogCategory.General, System.Diagnostics.TraceEventType.Verbose);
                    CurrentTaskStatus = LanguageResource.Success;
                    var msg = LanguageResource.Success;
                    this.UIDispatcher.BeginInvoke(new System.Action(() =>
                    {
                        DialogHelper.ShowInformationMessage(msg);
                        LogUtil.WriteLog("Clear Return List, ExchangeList, Approvers List", LogCategory.General, System.Diagnostics.TraceEventType.Verbose);
                        this.ReturnRequest.ReturnList.Clear();
                        this.ReturnRequest.ExchangeList.Clear();
                        Close();
                    }));

                }
            }
            catch (Exception ex)
            {
                IsBusy = Visibility.Collapsed;
                Microsoft.Practices.EnterpriseLibrary.ExceptionHandling.ExceptionPolicy.HandleException(ex, "Data Access Policy");

                var exception = ex as FaultException<BusinessException>;
                if (exception != null)
                {
                    string errorCode = BriviRen.Framework.WSErrorCode.TranslateErrorCode(exception.Detail.errorCode);
                    string[] listError = errorCode.Split(new char[] { ';' });
                    if (listError != null)
                    {
                        string msg = BriviRen.Language.LanguageManager.GetResource(listError.ElementAtOrDefault<string>(0));
                        object[] parms = exception.Detail.@params;
                        DialogHelper.ShowErrorMessage((string.Format(msg, parms)));
                        return;
                    }
                }
                else
                {
                    DialogHelper.ShowErrorMessage(ex.InnerException == null ? ex.Message : ex.InnerException.Message);
                }
            }
            finally
            {
                this.NotProcessing = true;
            }
            LogUtil.WriteLog("END SubmitData", LogCategory.General, System.Diagnostics.TraceEventType.Information);
        }

        /// <summary>
        /// Submit for a request that already has a number. It submits and shows the approval dialog
        /// as SubmitData does. Only when approvers were chosen is the request then also updated,
        /// with a null user code, before the success message.
        /// </summary>
        private void UpdateSubmitData()
        {
            LogUtil.WriteLog("BEGIN UpdateSubmitData", LogCategory.General, System.Diagnostics.TraceEventType.Information);
            if (ReturnRequest == null)
            {
                return;
            }

            NotProcessing = false;
            try
            {
                returnRequestVO returnRequestVO = ReturnRequest.PutReturnRequestVO(this.Staffs);
                returnRequestVO.status = 3; // Pending

                ApprovalResultDTO submitReturnRequestResult = new ApprovalResultDTO();
                var approvalResultDataFile = this.dataService.submitReturnRequest(returnRequestVO);
                if (approvalResultDataFile == null)
                {
                    return;
                }

                var isDoneSelectApprovalFlow = false;
                byte[] approvalResultByteArray = approvalResultDataFile.file;
                string approvalResultString = System.Text.Encoding.UTF8.GetString(approvalResultByteArray);
                var dateTimeConverter = new Newtonsoft.Json.Converters.IsoDateTimeConverter
                {
                    DateTimeFormat = "yyyyMMdd HH:mm:ss"
                };
                submitReturnRequestResult = Newtonsoft.Json.JsonConvert.DeserializeObject<ApprovalResultDTO>(approvalResultString, dateTimeConverter);
                if (submitReturnRequestResult == null || !submitReturnRequestResult.result || submitReturnRequestResult.documentNumber == null)
                {
                    DialogHelper.ShowErrorMessage(LanguageResource.GetLanguage("NoTitleCodeExist"));
                    return;
                }

                ReturnRequest.ReturnRequestNo = submitReturnRequestResult.documentNumber;
                Execute.OnUIThread(() =>
                {
                    var viewModel = new SelectApprovalFlowModalViewModel(returnRequestVO.requesterCode, submitReturnRequestResult);
                    this.MainView.WindowManager.ShowDialog(viewModel);

                    if (viewModel != null)
                    {
                        if (!viewModel.IsCancelled)
                        {
                            if (viewModel.submitTransfers != null)
                            {
                                CALDAVIOUnityContainer.Current.GetInstance<IUserService>().submitApproval(viewModel.submitTransfers);
                                isDoneSelectApprovalFlow = true;
                            }
                        }
                    }
                });

                // Update Return Request
                if (!isDoneSelectApprovalFlow)
                {
                    LogUtil.WriteLog("Submit Return Request Fail", LogCategory.General, System.Diagnostics.TraceEventType.Verbose);
                    CurrentTaskStatus = LanguageResource.Failed;
                    return;
                }
                else
                {
                    string userCode = null;
                    dataService.updateReturnRequest(returnRequestVO, userCode);
                    var msg = LanguageResource.Success;

                    this.UIDispatcher.BeginInvoke(new System.Action(() =>
                    {
                        this.IsBusy = System.Windows.Visibility.Collapsed;
                        DialogHelper.ShowInformationMessage(msg);
                        this.ReturnRequest.ReturnList.Clear();
                        this.ReturnRequest.ExchangeList.Clear();
                        this.Close();
                    }));
                }
            }
            catch (Exception ex)
            {
                // Same fault translation as UpdateData; a translated fault and any other error
                // both end the method here.
                this.IsBusy = System.Windows.Visibility.Collapsed;
                Microsoft.Practices.EnterpriseLibrary.ExceptionHandling.ExceptionPolicy.HandleException(ex, "Data Access Policy");
                var exception = ex as FaultException<BusinessException>;
                if (exception != null)
                {
                    string errorCode = BriviRen.Framework.WSErrorCode.TranslateErrorCode(exception.Detail.errorCode);
                    string[] listError = errorCode.Split(new char[] { ';' });
                    if (listError != null)
                    {
                        string msg = BriviRen.Language.LanguageManager.GetResource(listError.ElementAtOrDefault<string>(0));
                        object[] parms = exception.Detail.@params;
                        DialogHelper.ShowErrorMessage((string.Format(msg, parms)));
                    }
                }
                else
                {
                    DialogHelper.ShowErrorMessage(ex.InnerException == null ? ex.Message : ex.InnerException.Message);
                }
                return;
            }
            finally
            {
                NotProcessing = true;
            }
            LogUtil.WriteLog("END UpdateSubmitData", LogCategory.General, System.Diagnostics.TraceEventType.Information);
        }

        /// <summary>
        /// Builds the VO from the DTO and acts on its nextApproval entry: approving calls
        /// approveDocument, rejecting asks for a comment and calls rejectDocument. The VO's
        /// nextApproval must be set, since its fields are read directly.
        /// </summary>
        private void DoApprovalReturnRequest(bool isReject)
        {
            LogUtil.WriteLog("BEGIN DoApprovalReturnRequest", LogCategory.General, System.Diagnostics.TraceEventType.Information);
            if (ReturnRequest == null)
            {
                return;
            }
            try
            {
                returnRequestVO currentReturnRequestVO = ReturnRequest.PutReturnRequestVO(this.Staffs);
                if (currentReturnRequestVO != null)
                {
                    if (!isReject)
                    {
                        var userService = CALDAVIOUnityContainer.Current.GetInstance<IUserService>();
                        // A BusinessController also sends the whole request VO as JSON in the
                        // approval's data, so the current lines, including return prices this role
                        // can edit, go with it. Other users send only the approval identifiers.
                        if (Array.IndexOf(securityService.CurrentUser.UserRoles, "BusinessController") >= 0)
                        {
                            string data = Newtonsoft.Json.JsonConvert.SerializeObject(currentReturnRequestVO);
                            approvalVO approval = new approvalVO()
                            {
                                approvalId = currentReturnRequestVO.nextApproval.approvalId,
                                approvalIdSpecified = true,
                                approverCode = currentReturnRequestVO.nextApproval.approverCode,
                                refDocNumber = currentReturnRequestVO.nextApproval.refDocNumber,
                                data = data
                            };
                            userService.approveDocument(approval);
                        }
                        else
                        {
                            approvalVO approval = new approvalVO()
                            {
                                approvalId = currentReturnRequestVO.nextApproval.approvalId,
                                approvalIdSpecified = true,
                                approverCode = currentReturnRequestVO.nextApproval.approverCode,
                                refDocNumber = currentReturnRequestVO.nextApproval.refDocNumber
                            };
                            userService.approveDocument(approval);
                        }

                        // After approving, the return list is cleared and the tab closed on the UI
                        // thread.
                        this.UIDispatcher.BeginInvoke(new System.Action(() =>
                        {
                            this.ReturnRequest.ReturnList.Clear();
                            this.Close();
                        }));
                    }
                    else
                    {
                        // Rejecting opens the comment dialog on the UI thread. An empty or
                        // whitespace comment sends nothing and leaves the tab open; otherwise the
                        // comment is stored on nextApproval and sent with the rejection.
                        Execute.OnUIThread(() =>
                        {
                            var viewModel = new RejectionCommentModalViewModel();
                            this.MainView.WindowManager.ShowDialog(viewModel);

                            if (viewModel != null)
                            {
                                if (!string.IsNullOrWhiteSpace(viewModel.RejectionComment))
                                {
                                    currentReturnRequestVO.nextApproval.comment = viewModel.RejectionComment;
                                    IUserService userService = CALDAVIOUnityContainer.Current.GetInstance<IUserService>();
                                    approvalVO approval = new approvalVO()
                                    {
                                        approvalId = currentReturnRequestVO.nextApproval.approvalId,
                                        approvalIdSpecified = true,
                                        approverCode = currentReturnRequestVO.nextApproval.approverCode,
                                        refDocNumber = currentReturnRequestVO.nextApproval.refDocNumber,
                                        comment = currentReturnRequestVO.nextApproval.comment
                                    };
                                    userService.rejectDocument(approval);

                                    this.UIDispatcher.BeginInvoke(new System.Action(() =>
                                    {
                                        this.ReturnRequest.ReturnList.Clear();
                                        this.Close();
                                    }));
                                }
                            }
                        });
                    }
                }
                else
                {
                    // The literal MSG_DAT_003 is passed to the dialog as given, not looked up as a
                    // language resource as the other messages here are.
                    DialogHelper.ShowErrorMessage("MSG_DAT_003");
                }
                LogUtil.WriteLog("END DoApprovalReturnRequest", LogCategory.General, System.Diagnostics.TraceEventType.Information);
            }
            catch (Exception ex)
            {
                // Failures go through the Logistic policy and show the inner message if present,
                // otherwise the exception's own.
                Microsoft.Practices.EnterpriseLibrary.ExceptionHandling.ExceptionPolicy.HandleException(ex, "Logistic");
                DialogHelper.ShowErrorMessage(ex.InnerException == null ? ex.Message : ex.InnerException.Message);
                LogUtil.WriteLog("END DoApprovalReturnRequest", LogCategory.General, System.Diagnostics.TraceEventType.Information);
            }
        }

        /// <summary>
        /// Reassigns each line's sku to itself after the counter changes. If the DTO raises
        /// PropertyChanged for that assignment, ItemPropertyChanged repeats the SKU lookup against
        /// the new counter, refreshing description, stock and price.
        /// </summary>
        public void CounterSelectionChange()
        {
            LogUtil.WriteLog("BEGIN CounterSelectionChange", LogCategory.General, System.Diagnostics.TraceEventType.Information);
            foreach (MivoLix.Models.StockInventory.ReturnRequestDetailDTO item in ReturnRequest.ReturnList)
            {
                item.sku = item.sku;
            }

            foreach (MivoLix.Models.StockInventory.ReturnRequestDetailDTO item in ReturnRequest.ExchangeList)
            {
                item.sku = item.sku;
            }
            LogUtil.WriteLog("END CounterSelectionChange", LogCategory.General, System.Diagnostics.TraceEventType.Information);
        }

        /// <summary>
        /// Opens a new add-request tab through the main view under the key AddReturnRequest and
        /// activates it.
        /// </summary>
        public void OpenAddReturnRequest()
        {
            LogUtil.WriteLog("BEGIN OpenAddReturnRequest", LogCategory.General, System.Diagnostics.TraceEventType.Information);
            {
                dynamic view = this.MainView.DisplayMDIView<ReturnRequestViewModel>("AddReturnRequest");
                this.MainView.ActivateItem(view);
            }
            LogUtil.WriteLog("END OpenAddReturnRequest", LogCategory.General, System.Diagnostics.TraceEventType.Information);
        }
        #endregion

        #region 03. Utilities
        /// <summary>
        /// One stock search for every sku in the list at the given counter, with item type 0 only.
        /// Each line's AvailableQty then becomes the totalQty of the first result with an exactly
        /// equal sku, or the default when none matches. Example: lines A1 and B2 with stock only
        /// for A1 give A1 its quantity and B2 the default. An empty result leaves all quantities
        /// unchanged.
        /// </summary>
        private void FillStockDataForList(BindableCollection<MivoLix.Models.StockInventory.ReturnRequestDetailDTO> listData, string counterCode)
        {
            var stockItemSCO = new stockItemSCO
            {
                deleteFlag = false,
                deleteFlagSpecified = true,
                sku = new searchTextVO { @in = listData.Select(x => x.sku).ToArray() },
                itemType = 0, //FPL
                itemTypeSpecified = true,
                inventoryCode = new searchTextVO { eq = counterCode }
            };

            var stockItems = dataService.searchStockItem(stockItemSCO);
            if (stockItems != null && stockItems.Length > 0)
            {
                foreach (var data in listData)
                {
                    data.AvailableQty = stockItems.Where(x => x.SKU.Equals(data.sku)).Select(x => x.totalQty).FirstOrDefault();
                }
            }
        }

        /// <summary>
        /// Attaches the change handler to every loaded return line, and the return validator where
        /// none is set. The handler is added unconditionally, so this is meant to run once per set
        /// of lines.
        /// </summary>
        public void SetValidateForReturnGrid()
        {
            LogUtil.WriteLog("BEGIN SetValidateForReturnGrid", LogCategory.General, System.Diagnostics.TraceEventType.Information);
            foreach (var returnItem in ReturnRequest.ReturnList)
            {
                if (returnItem != null)
                    returnItem.PropertyChanged += new PropertyChangedEventHandler(ItemPropertyChanged);

                if (returnItem.OnGetError == null)
                {
                    returnItem.OnGetError += new MivoLix.Models.StockInventory.ReturnRequestDetailDTO.GetErrorDelegate(OnValidateReturnRequestDetail);
                }
            }
            LogUtil.WriteLog("END SetValidateForReturnGrid", LogCategory.General, System.Diagnostics.TraceEventType.Information);
        }

        /// <summary>
        /// Exchange counterpart of SetValidateForReturnGrid, attaching the exchange validator
        /// instead.
        /// </summary>
        private void SetValidateForExchangeGrid()
        {
            LogUtil.WriteLog("BEGIN SetValidateForExchangeGrid", LogCategory.General, System.Diagnostics.TraceEventType.Information);
            foreach (var exchangeItem in ReturnRequest.ExchangeList)
            {
                if (exchangeItem != null)
                    exchangeItem.PropertyChanged += new PropertyChangedEventHandler(ItemPropertyChanged);

                if (exchangeItem.OnGetError == null)
                {
                    exchangeItem.OnGetError += new MivoLix.Models.StockInventory.ReturnRequestDetailDTO.GetErrorDelegate(OnValidateExchangeRequestDetail);
                }
            }
            LogUtil.WriteLog("END SetValidateForExchangeGrid", LogCategory.General, System.Diagnostics.TraceEventType.Information);
        }

        /// <summary>
        /// Appends one blank line carrying only the change handler; its validator is attached
        /// later, by Enter on that row or by Save.
        /// </summary>
        private void InitNewItemToReturnGrid()
        {
            LogUtil.WriteLog("BEGIN InitNewItemToReturnGrid", LogCategory.General, System.Diagnostics.TraceEventType.Information);
            MivoLix.Models.StockInventory.ReturnRequestDetailDTO returnItem = new MivoLix.Models.StockInventory.ReturnRequestDetailDTO();
            if (returnItem != null)
                returnItem.PropertyChanged += new PropertyChangedEventHandler(ItemPropertyChanged);
            ReturnRequest.ReturnList.Add(returnItem);
            LogUtil.WriteLog("END InitNewItemToReturnGrid", LogCategory.General, System.Diagnostics.TraceEventType.Information);
        }

        private void InitNewItemToExchangeGrid()
        {
            LogUtil.WriteLog("BEGIN InitNewItemToExchangeGrid", LogCategory.General, System.Diagnostics.TraceEventType.Information);
            MivoLix.Models.StockInventory.ReturnRequestDetailDTO returnItem = new MivoLix.Models.StockInventory.ReturnRequestDetailDTO();
            if (returnItem != null)
                returnItem.PropertyChanged += new PropertyChangedEventHandler(ItemPropertyChanged);
            ReturnRequest.ExchangeList.Add(returnItem);
            LogUtil.WriteLog("END InitNewItemToExchangeGrid", LogCategory.General, System.Diagnostics.TraceEventType.Information);
        }

        #endregion
        #region 04. Utilities
        /// <summary>
        /// Resets state: a new DTO with empty return and exchange lists, empty lookups and today as
        /// requested date, then loads staff and the default lookups. Any previous ReturnRequest,
        /// with its handlers and lines, is dropped.
        /// </summary>
        private void Initialization()
        {
            LogUtil.WriteLog("BEGIN Initialization", LogCategory.General, System.Diagnostics.TraceEventType.Information);
            l_xmlProvider = (System.Windows.Data.XmlDataProvider)Application.Current.Resources["Language"];
            ReturnRequest = new MivoLix.Models.StockInventory.ReturnRequestDTO();
            this.InventoryList = new BindableCollection<inventoryVO>();
            this.Staffs = new BindableCollection<staffVO>();
            this.ReturnTypes = new BindableCollection<typeVO>();
            this.ReasonCodes = new BindableCollection<categoryVO>();
            this.ReturnRequest.ReturnList = new BindableCollection<MivoLix.Models.StockInventory.ReturnRequestDetailDTO>();
            this.ReturnRequest.ExchangeList = new BindableCollection<MivoLix.Models.StockInventory.ReturnRequestDetailDTO>();
            ReturnRequest.RequestedDate = null;
            ReturnRequest.RequestedDate = System.DateTime.Today;
            LoadStaffs();
            LoadDefaultData();
            LogUtil.WriteLog("END Initialization", LogCategory.General, System.Diagnostics.TraceEventType.Information);
        }

        /// <summary>
        /// Evaluates the list-view and add permissions for the current user and announces both
        /// flags.
        /// </summary>
        private void CheckAuthorize()
        {
            LogUtil.WriteLog("BEGIN CheckAuthorize", LogCategory.General, System.Diagnostics.TraceEventType.Information);
            V_Return_Req_L = HavePermission(MivoLix.ListOperationName_New.V_Return_Req_L);
            NotifyOfPropertyChange(() => V_Return_Req_L);

            A_Return_Req = HavePermission(MivoLix.ListOperationName_New.A_Return_Req);
            NotifyOfPropertyChange(() => A_Return_Req);
            LogUtil.WriteLog("END CheckAuthorize", LogCategory.General, System.Diagnostics.TraceEventType.Information);
        }

        /// <summary>
        /// Counters are appended to InventoryList; reason codes and return types replace their
        /// collections only when the source is not null.
        /// </summary>
        public void LoadDefaultData()
        {
            LogUtil.WriteLog("BEGIN LoadDefaultData", LogCategory.General, System.Diagnostics.TraceEventType.Information);
            this.LoadCounters();
            this.LoadReasonCodes();
            this.LoadReturnTypes();
            LogUtil.WriteLog("END LoadDefaultData", LogCategory.General, System.Diagnostics.TraceEventType.Information);
        }

        /// <summary>
        /// Searches non-deleted inventories of type 1 in the terminal's channel. Office terminals
        /// see every counter. Counter terminals are limited to the store's brand and, when the user
        /// has counter codes, to those codes.
        /// </summary>
        private void LoadCounters()
        {
            LogUtil.WriteLog("BEGIN LoadCounters", LogCategory.General, System.Diagnostics.TraceEventType.Information);
            var sco = new inventorySCO
            {
                deleteFlag = false,
                deleteFlagSpecified = true,
                channel = Config.GetInstance.Terminal.Channel,
                inventoryType = new searchNumberVO { eq = 1, eqSpecified = true }
            };
            var counterCodes = CALDAVIOUnityContainer.Current.GetInstance<CALDAVIOSecurityService>().CurrentUser.CounterCodes;
            if (Config.GetInstance.Terminal.ClientType == ClientType.Office)
            {
                LogUtil.WriteLog("User login with mode Office", LogCategory.General, System.Diagnostics.TraceEventType.Verbose);
                LogUtil.WriteLog("Load all the counters of all counter brands", LogCategory.General, System.Diagnostics.TraceEventType.Verbose);
                sco.inventoryCodes = null;
            }
            else if (Config.GetInstance.Terminal.ClientType == ClientType.Counter)
            {
                LogUtil.WriteLog("User login with mode Counter", LogCategory.General, System.Diagnostics.TraceEventType.Verbose);
                sco.brandCodes = new string[] { Config.GetInstance.Store.BrandCode };

                if (counterCodes != null)
                {
                    // Examples: codes {"C1","C2"} or {"C1"} filter to those counters; {""} removes
                    // the code filter, leaving the brand; a null array leaves inventoryCodes
                    // unset.
                    if (counterCodes.Length > 1)
                    {
                        LogUtil.WriteLog("Only view data of her own counter", LogCategory.General, System.Diagnostics.TraceEventType.Verbose);
                        sco.inventoryCodes = counterCodes;
                    }
                    else if (counterCodes.Length == 1)
                    {
                        if (counterCodes[0] == "")
                        {
                            LogUtil.WriteLog("Show up all the counters that have counter brand the same as the current counter brand", LogCategory.General, System.Diagnostics.TraceEventType.Verbose);
                            sco.inventoryCodes = null;
                        }
                        else
                        {
                            LogUtil.WriteLog("Only view data of her own counter", LogCategory.General, System.Diagnostics.TraceEventType.Verbose);
                            sco.inventoryCodes = counterCodes;
                        }
                    }
                }
            }

            var inventories = dataService.searchInventory(sco);
            if (inventories != null)
            {
                this.InventoryList.AddRange(inventories);
            }
            LogUtil.WriteLog("END LoadCounters", LogCategory.General, System.Diagnostics.TraceEventType.Information);
        }

        /// <summary>
        /// Non-deleted staff of the terminal's channel; on a counter terminal only staff of the
        /// store's ID are requested. A null result leaves Staffs as the empty collection from
        /// Initialization.
        /// </summary>
        private void LoadStaffs()
        {
            LogUtil.WriteLog("BEGIN LoadStaffs", LogCategory.General, System.Diagnostics.TraceEventType.Information);
            searchStaff = new staffSCO
            {
                deleteFlag = false,
                deleteFlagSpecified = true,
                channel = Config.GetInstance.Terminal.Channel
            };

            if (Config.GetInstance.Terminal.ClientType == BriviRen.Framework.ClientType.Counter)
                searchStaff.counterCodes = new string[] { Config.GetInstance.Store.ID };

            var staffs = CALDAVIOUnityContainer.Current.GetInstance<IUserService>().searchStaff(searchStaff);
            if (staffs != null)
            {
                this.Staffs = new BindableCollection<staffVO>(staffs);
            }
            LogUtil.WriteLog("END LoadStaffs", LogCategory.General, System.Diagnostics.TraceEventType.Information);
        }

        /// <summary>
        /// Uses the shared master-data reason codes; a null source leaves the empty collection made
        /// by Initialization.
        /// </summary>
        private void LoadReasonCodes()
        {
            LogUtil.WriteLog("BEGIN LoadReasonCodes", LogCategory.General, System.Diagnostics.TraceEventType.Information);
            var reasonCodes = BriviRen.Common.MasterData.ReasonCodes;
            if (reasonCodes != null)
            {
                this.ReasonCodes = new BindableCollection<categoryVO>(reasonCodes);
            }
            LogUtil.WriteLog("END LoadReasonCodes", LogCategory.General, System.Diagnostics.TraceEventType.Information);
        }

        /// <summary>
        /// Return types are fetched from the master data service on each call and kept in types as
        /// well as in ReturnTypes.
        /// </summary>
        private void LoadReturnTypes()
        {
            LogUtil.WriteLog("BEGIN LoadReturnTypes", LogCategory.General, System.Diagnostics.TraceEventType.Information);
            types = CALDAVIOUnityContainer.Current.GetInstance<ISSMMasterDataService>()
              .GetTypeByClass(Constants.RETURN_TYPE);

            if (types != null)
            {
                this.ReturnTypes = new BindableCollection<typeVO>(types);
            }
            LogUtil.WriteLog("END LoadReturnTypes", LogCategory.General, System.Diagnostics.TraceEventType.Information);
        }
        #endregion

        /// <summary>
        /// Looks up the line's sku, upper-cased and trimmed, among type-0 stock items at the
        /// selected counter. Description, available quantity, return price and UPC are filled from
        /// the first result. Skipped while a job runs or when the line has no sku.
        /// </summary>
        public void SearchItemBySKU(MivoLix.Models.StockInventory.ReturnRequestDetailDTO _item)
        {
            LogUtil.WriteLog("BEGIN SearchItemBySKU", LogCategory.General, System.Diagnostics.TraceEventType.Information);
            if (IsInProgress)
            {
                return;
            }
            if (_item == null)
            {
                return;
            }

            if (string.IsNullOrEmpty(_item.sku))
            {
                return;
            }
            string sku = _item.sku.ToUpper().Trim();
            // The description is cleared first, so a lookup that stops early leaves it empty and
            // the sku validator then reports the item as not found.
            _item.MaterialDescription = null;
            try
            {
                var stockItemSCO = new stockItemSCO
                {
                    deleteFlag = false,
                    deleteFlagSpecified = true,
                    sku = new searchTextVO { eq = sku },
                    itemType = 0, //FPL
                    itemTypeSpecified = true,
                    inventoryCode = new searchTextVO { eq = string.Empty },
                };

                // Without a selected counter the lookup stops, with the description already
                // cleared.
                if (ReturnRequest.Counter == null)
                {
                    return;
                }
                stockItemSCO.inventoryCode.eq = ReturnRequest.Counter.counterCode;

                LogUtil.WriteLog("Call searchStockItem from service", LogCategory.General, System.Diagnostics.TraceEventType.Verbose);
                var stockItemVOs = dataService.searchStockItem(stockItemSCO);
                var StockItemVO = new stockItemVO();
                if (stockItemVOs == null)
                {
                    LogUtil.WriteLog("Data is not found", LogCategory.General, System.Diagnostics.TraceEventType.Verbose);
                    return;
                }
                else
                {
                    LogUtil.WriteLog("Data is found", LogCategory.General, System.Diagnostics.TraceEventType.Verbose);
                    CurrentTaskStatus = LanguageResource.Found;
                    StockItemVO = stockItemVOs.FirstOrDefault();
                    // Outside Edit mode the line also gets the first reason code, the first return
                    // type and quantity 1.
                    if (rrMode != ReturnRequestMode.Edit)
                    {
                        if ((ReasonCodes != null) && (ReasonCodes.Count() > 0))
                            _item.ReasonCode = ReasonCodes[0];
                        if ((ReturnTypes != null) && (ReturnTypes.Count() > 0))
                            _item.ReturnType = ReturnTypes[0];
                        _item.Qty = 1;
                    }
                    _item.MaterialDescription = StockItemVO.itemVO.itemNameEn;
                    _item.AvailableQty = StockItemVO.totalQty;
                    // The return price is taken only when the item has a current price; otherwise
                    // the line keeps its previous ReturnPrice.
                    if (StockItemVO.itemVO.currentPrice != null)
                    {
                        _item.ReturnPrice = StockItemVO.itemVO.currentPrice.price;
                    }
                    _item.Upc = StockItemVO.upc;
                }
            }
            catch (Exception ex)
            {
                // Errors set the task status to Error and go through the General policy; no dialog
                // is shown and the line's fields stay as far as they got.
                CurrentTaskStatus = LanguageResource.Error;
                Microsoft.Practices.EnterpriseLibrary.ExceptionHandling.ExceptionPolicy.HandleException(ex, "General");
                return;
            }
            LogUtil.WriteLog("END SearchItemBySKU", LogCategory.General, System.Diagnostics.TraceEventType.Information);
        }

        /// <summary>
        /// Collapses all six buttons and labels. Every constructor calls this first, so each mode
        /// branch only has to switch things on.
        /// </summary>
        private void InitializeVisibilityOfBtn()
        {
            this.SaveBtnVisibility = Visibility.Collapsed;
            NotifyOfPropertyChange(() => SaveBtnVisibility);
            this.SubmitBtnVisibility = Visibility.Collapsed;
            NotifyOfPropertyChange(() => SubmitBtnVisibility);
            this.ApproveBtnVisibility = Visibility.Collapsed;
            NotifyOfPropertyChange(() => ApproveBtnVisibility);
            this.RejectBtnVisibility = Visibility.Collapsed;
            NotifyOfPropertyChange(() => RejectBtnVisibility);
            this.ApproveLblVisibility = Visibility.Collapsed;
            NotifyOfPropertyChange(() => ApproveLblVisibility);
            this.RejectLblVisibility = Visibility.Collapsed;
            NotifyOfPropertyChange(() => RejectLblVisibility);
        }

        /// <summary>
        /// Reads the boolean config return_request_approval_flag from the master data service; it
        /// is queried on each call, not cached.
        /// </summary>
        private bool GetApprovalFlowFlag()
        {
            ISSMMasterDataService masterService = CALDAVIOUnityContainer.Current.GetInstance<CALDAVIOMasterDataService>();
            return masterService.GetConfigBooleanByKey("return_request_approval_flag");
        }

        /// <summary>
        /// Hides Submit and every approval button and label, leaving Save as the mode set it.
        /// </summary>
        private void CollapseApprovalFlowBtns()
        {
            this.SubmitBtnVisibility = Visibility.Collapsed;
            NotifyOfPropertyChange(() => SubmitBtnVisibility);
            this.ApproveBtnVisibility = Visibility.Collapsed;
            NotifyOfPropertyChange(() => ApproveBtnVisibility);
            this.RejectBtnVisibility = Visibility.Collapsed;
            NotifyOfPropertyChange(() => RejectBtnVisibility);
            this.ApproveLblVisibility = Visibility.Collapsed;
            NotifyOfPropertyChange(() => ApproveLblVisibility);
            this.RejectLblVisibility = Visibility.Collapsed;
            NotifyOfPropertyChange(() => RejectLblVisibility);
        }

        /// <summary>
        /// Called for SetApproval mode. For the matching role it makes the return price column
        /// editable as well as visible, and the ReturnPrice validator then requires a price above
        /// zero.
        /// </summary>
        private void ShowReturnPriceCol()
        {
            // Only Business Controller can view Return Price
            if (Array.IndexOf(securityService.CurrentUser.UserRoles, "BusinessController") >= 0)
            {
                canViewReturnPrice = true;
                NotifyOfPropertyChange((() => canViewReturnPrice));

                canEditReturnPrice = true;
                NotifyOfPropertyChange((() => canEditReturnPrice));
            }
        }

        /// <summary>
        /// Header validator hooked to ReturnRequest.OnGetError; it returns a message for the named
        /// property, or null. RequestedDate, Counter, RequestedBy and ReturnType must be set. Other
        /// property names, or a null sender or name, return null.
        /// </summary>
        private string OnValidateReturnRequest(MivoLix.Models.StockInventory.ReturnRequestDTO sender, string propertyName)
        {
            LogUtil.WriteLog("BEGIN OnValidateReturnRequest", LogCategory.General, System.Diagnostics.TraceEventType.Information);
            if (sender == null || string.IsNullOrEmpty(propertyName))
            {
                return null;
            }

            string msg = null;

            switch (propertyName)
            {
                case "RequestedDate":
                    if (!sender.RequestedDate.HasValue)
                    {
                        LogUtil.WriteLog("Requested Date is null", LogCategory.General, System.Diagnostics.TraceEventType.Error);
                        msg = string.Format(LanguageResource.GetLanguage("MSG_INP_001"), "Requested Date");
                    }
                    break;
                case "Counter":
                    if (sender.Counter == null)
                    {
                        LogUtil.WriteLog("Counter is null", LogCategory.General, System.Diagnostics.TraceEventType.Error);
                        msg = string.Format(LanguageResource.GetLanguage("MSG_INP_001"), "Counter");
                    }

                    break;
                case "RequestedBy":
                    if (sender.RequestedBy == null)
                    {
                        LogUtil.WriteLog("Requested By is null", LogCategory.General, System.Diagnostics.TraceEventType.Error);
                        msg = string.Format(LanguageResource.GetLanguage("MSG_INP_001"), "Requested By");
                    }
                    break;
                case "ReasonCode":
                    if (sender.ReasonCode == null)
                    {
                        LogUtil.WriteLog("Reason Code is null", LogCategory.General, System.Diagnostics.TraceEventType.Error);
                        msg = string.Format(LanguageResource.GetLanguage("MSG_INP_001"), "Reason Code");
                        break;
                    }
                    // A set reason code must also be contained in ReasonCodes, as decided by
                    // categoryVO equality; otherwise the same required-field message is returned.
                    if (!ReasonCodes.Contains(sender.ReasonCode))
                    {
                        LogUtil.WriteLog("Reason Code is null", LogCategory.General, System.Diagnostics.TraceEventType.Error);
                        msg = string.Format(LanguageResource.GetLanguage("MSG_INP_001"), "Reason Code");
                    }
                    break;
                case "ReturnType":
                    if (sender.ReturnType == null)
                    {
                        LogUtil.WriteLog("Return Type is null", LogCategory.General, System.Diagnostics.TraceEventType.Error);
                        msg = string.Format(LanguageResource.GetLanguage("MSG_INP_001"), "Return Type");
                    }
                    break;
            }
            LogUtil.WriteLog("END OnValidateReturnRequest", LogCategory.General, System.Diagnostics.TraceEventType.Information);
            return msg;
        }

        /// <summary>
        /// Validator for return lines; it returns a message for the named property, or null. Its
        /// rules depend on rrMode and on the return list as a whole.
        /// </summary>
        public string OnValidateReturnRequestDetail(MivoLix.Models.StockInventory.ReturnRequestDetailDTO sender, string propertyName)
        {
            LogUtil.WriteLog("BEGIN OnValidateReturnRequestDetail", LogCategory.General, System.Diagnostics.TraceEventType.Information);
            if (sender == null || string.IsNullOrEmpty(propertyName))
            {
                return null;
            }

            string msg = null;

            switch (propertyName)
            {
                // A sku must be present, and it must have been found (MaterialDescription filled
                // by SearchItemBySKU) with a counter selected. It must also occur only once in the
                // return list, by exact case-sensitive match. Example: two lines with A1 both get
                // MSG_LOG_023, but a1 and A1 do not, since upper-casing happens only after
                // validation.
                case "sku":
                    if (string.IsNullOrEmpty(sender.sku))
                    {
                        LogUtil.WriteLog("Material Code is null", LogCategory.General, System.Diagnostics.TraceEventType.Error);
                        msg = string.Format(LanguageResource.GetLanguage("MSG_INP_001"), "Material Code");
                        break;
                    }
                    if (string.IsNullOrEmpty(sender.MaterialDescription) || ReturnRequest.Counter == null)
                    {
                        LogUtil.WriteLog(string.Format("Material Code/ EAN/UPC: {0}  is not found", sender.sku), LogCategory.General, System.Diagnostics.TraceEventType.Error);
                        msg = string.Format(LanguageResource.GetLanguage("MSG_LOG_011"));
                    }
                    else if ((ReturnRequest.ReturnList != null) && (ReturnRequest.ReturnList.Where(x => x.sku != null && x.sku.Equals(sender.sku)).Count() > 1))
                    {
                        LogUtil.WriteLog(string.Format("Material Code/ EAN/UPC: {0}  is duplicated", sender.sku), LogCategory.General, System.Diagnostics.TraceEventType.Error);
                        msg = string.Format(LanguageResource.GetLanguage("MSG_LOG_023"));
                    }

                    break;
                // Zero quantity is an error. In Edit mode the quantity may not exceed
                // AvailableQty. Example: AvailableQty 3 with Qty 5 gives MSG_LOG_024, while Qty 3
                // passes.
                case "Qty":
                    if (sender.Qty == 0)
                    {
                        msg = string.Format(LanguageResource.GetLanguage("MSG_INP_001"), "Quantity");
                        break;
                    }
                    if (rrMode == ReturnRequestMode.Edit)
                    {
                        if (sender.AvailableQty < sender.Qty)
                        {
                            msg = string.Format(LanguageResource.GetLanguage("MSG_LOG_024"));
                            break;
                        }
                    }
                    break;
                // Checked only in Confirm mode: ConfirmQty must be set and not above AvailableQty.
                // Zero is allowed, which is what RejectAll writes.
                case "ConfirmQty":
                    if (rrMode == ReturnRequestMode.Confirm)
                    {
                        if (sender.ConfirmQty == null)
                        {
                            msg = string.Format(LanguageResource.GetLanguage("MSG_INP_001"), "Quantity");
                        }
                        else if (sender.AvailableQty < sender.ConfirmQty)
                        {
                            msg = string.Format(LanguageResource.GetLanguage("MSG_LOG_024"));
                        }
                    }
                    break;
                // Checked only in SetApproval mode: a price that prints as empty, or one of zero
                // or less, gives the required-field message for Return Price.
                case "ReturnPrice":
                    if (rrMode == ReturnRequestMode.SetApproval)
                    {
                        if (string.IsNullOrEmpty(sender.ReturnPrice.ToString()) || sender.ReturnPrice <= 0)
                        {
                            msg = string.Format(LanguageResource.GetLanguage("MSG_INP_001"), "Return Price");
                        }
                    }
                    break;
            }
            LogUtil.WriteLog("END OnValidateReturnRequestDetail", LogCategory.General, System.Diagnostics.TraceEventType.Information);
            return msg;
        }

        /// <summary>
        /// Exchange-line validator: the same sku rules, checked against the exchange list, and a
        /// non-zero Qty. There is no stock or mode check.
        /// </summary>
        private string OnValidateExchangeRequestDetail(MivoLix.Models.StockInventory.ReturnRequestDetailDTO sender, string propertyName)
        {
            LogUtil.WriteLog("BEGIN OnValidateExchangeRequestDetail", LogCategory.General, System.Diagnostics.TraceEventType.Information);
            if (sender == null || string.IsNullOrEmpty(propertyName))
            {
                return null;
            }

            string msg = null;
            switch (propertyName)
            {
                case "sku":
                    if (string.IsNullOrEmpty(sender.sku))
                    {
                        LogUtil.WriteLog("Material Code is null", LogCategory.General, System.Diagnostics.TraceEventType.Error);
                        msg = string.Format(LanguageResource.GetLanguage("MSG_INP_001"), "Material Code");
                        break;
                    }

                    if (string.IsNullOrEmpty(sender.MaterialDescription) || ReturnRequest.Counter == null)
                    {
                        LogUtil.WriteLog(string.Format("Material Code/ EAN/UPC: {0} is not found.", sender.sku), LogCategory.General, System.Diagnostics.TraceEventType.Error);
                        msg = string.Format(LanguageResource.GetLanguage("MSG_LOG_011"));
                    }
                    else if ((ReturnRequest.ExchangeList != null) && (ReturnRequest.ExchangeList.Where( x => x.sku != null && x.sku.Equals(sender.sku)).Count() > 1))
                    {
                        LogUtil.WriteLog(string.Format("Material Code/ EAN/UPC: {0}  is duplicated", sender.sku), LogCategory.General, System.Diagnostics.TraceEventType.Error);
                        msg = string.Format(LanguageResource.GetLanguage("MSG_LOG_023"));
                    }

                    break;
                case "Qty":
                    if (sender.Qty == 0)
                    {
                        LogUtil.WriteLog("Qty is null", LogCategory.General, System.Diagnostics.TraceEventType.Error);
                        msg = string.Format(LanguageResource.GetLanguage("MSG_INP_001"), "Qty");
                        break;
                    }

                    break;
            }
            LogUtil.WriteLog("END OnValidateExchangeRequestDetail", LogCategory.General, System.Diagnostics.TraceEventType.Information);
            return msg;
        }

        /// <summary>
        /// Checks that a line's return type is set and is contained in ReturnTypes, returning the
        /// same message for either failure.
        /// </summary>
        private string OnValidateWithApprovalView(MivoLix.Models.StockInventory.ReturnRequestDetailDTO sender, string propertyName)
        {
            LogUtil.WriteLog("BEGIN OnValidateWithApprovalView", LogCategory.General, System.Diagnostics.TraceEventType.Information);
            if (sender == null || string.IsNullOrEmpty(propertyName))
            {
                return null;
            }

            string msg = null;
            switch (propertyName)
            {
                case "ReturnType":

                    if (sender.ReturnType == null)
                    {
                        msg = string.Format(LanguageResource.GetLanguage("MSG_INP_001"), "Exchange Or Return");
                    }
                    else if (!ReturnTypes.Contains(sender.ReturnType))
                    {
                        msg = string.Format(LanguageResource.GetLanguage("MSG_INP_001"), "Exchange Or Return");
                    }
                    break;
            }
            LogUtil.WriteLog("END OnValidateWithApprovalView", LogCategory.General, System.Diagnostics.TraceEventType.Information);
            return msg;
        }

        /// <summary>
        /// Passes the current request as a VO to the main view's image upload. If that sets the ref
        /// flag, the tab closes with a true result.
        /// </summary>
        public void Open_UploadImage(
                bool isReadOnly
            )
        {
            bool isDone = false;
            this.MainView.Open_UploadImage(ReturnRequest.PutReturnRequestVO(this.Staffs), isReadOnly, ref isDone);

            if (isDone)
                this.TryClose(true);
        }

        //export return request to excel
        public void ExportToFile()
        {
            // Refused while an import or export runs and when there are no return lines. After the
            // save dialog the work runs on a new thread, and DoExportReturnRequest resets isExport
            // and IsBusy.
            if (isExport || isImport)
                return;

            if (ReturnRequest.ReturnList == null || ReturnRequest.ReturnList.Count == 0)
            {
                DialogHelper.ShowErrorMessage(BriviRen.Framework.LanguageDOM.GetLanguageInstance(l_xmlProvider).GetLanguageByTagName("DataNotFound"));
                return;
            }

            try
            {
                if (ReturnRequest.ReturnList == null || ReturnRequest.ReturnList.Count == 0)
                {
                    DialogHelper.ShowErrorMessage(BriviRen.Framework.LanguageDOM.GetLanguageInstance(l_xmlProvider).GetLanguageByTagName("DataNotFound"));
                    return;
                }

                var save_dlg = new Microsoft.Win32.SaveFileDialog();
                save_dlg.DefaultExt = ".xlsx";
                save_dlg.Filter = "Excel Workbook (*.xlsx)|*.xlsx";
                
                if (DialogHelper.ShowSaveFileDialog(save_dlg) == true)
                {
                    // The guard and busy state are set before the thread starts, so a second click
                    // is refused while the file is written.
                    isExport = true;
                    this.IsBusy = Visibility.Visible;

                    Thread thr = new Thread(() =>
                    {
                        DoExportReturnRequest(save_dlg);
                    });
                    thr.Start();
                }
            }
            catch (Exception ex)
            {
                this.IsBusy = Visibility.Hidden;
                isExport = false;
                Microsoft.Practices.EnterpriseLibrary.ExceptionHandling.ExceptionPolicy.HandleException(ex, "Logistic");
                DialogHelper.ShowErrorMessage(LanguageResource.GetLanguage("MSG_EXP_001"));
            }
        }

        /// <summary>
        /// Loads the template from FormatFiles under the current directory and fills the first
        /// sheet, one row per return line with a non-blank sku, from row index 1 below the header.
        /// It then outlines the used range and saves to the chosen file.
        /// </summary>
        private void DoExportReturnRequest(Microsoft.Win32.SaveFileDialog save_dlg)
        {
            try
            {
                Workbook workBook = new Workbook();
                // VALVORIA uses its own template, with UPC as the first column. The other columns shift
                // one place to the right compared with the standard template.
                if (IsVALVORIADivision)
                {
                    workBook.LoadDocument(Environment.CurrentDirectory + "/FormatFiles/TemplateExportReturnRequestVALVORIA.xlsx");
                }
                else
                {
                    workBook.LoadDocument(Environment.CurrentDirectory + "/FormatFiles/TemplateExportReturnRequest.xlsx");
                }

                Worksheet workSheet = workBook.Worksheets[0];
                // rowIdx is the zero-based row to write; after the loop it is also the one-based
                // number of the last row written. Example: three lines fill rows 1 to 3 (Excel
                // rows 2 to 4), rowIdx ends at 4, and the border range is A1:I4.
                int rowIdx = 1;
                if (IsVALVORIADivision)
                {
                    foreach (var item in ReturnRequest.ReturnList)
                    {
                        if (!string.IsNullOrWhiteSpace(item.sku))
                        {
                            workSheet[rowIdx, 0].SetValue(item.Upc);
                            workSheet[rowIdx, 1].SetValue(item.sku);
                            workSheet[rowIdx, 2].SetValue(item.MaterialDescription);
                            workSheet[rowIdx, 3].SetValue(item.Qty);
                            // Confirmed and actual quantities are written only when they have
                            // values; otherwise the template cell stays empty.
                            if (item.ConfirmQty.HasValue)
                            {
                                workSheet[rowIdx, 4].SetValue(item.ConfirmQty.Value);
                            }
                            if (item.ActualQty.HasValue)
                            {
                                workSheet[rowIdx, 5].SetValue(item.ActualQty.Value);
                            }
                            if (item.ReturnType != null)
                            {
                                workSheet[rowIdx, 6].SetValue(item.ReturnType.name);
                            }
                            workSheet[rowIdx, 7].SetValue(item.ReturnRequestNote);
                            workSheet[rowIdx, 8].SetValue(item.ConfirmedNote);

                            rowIdx = rowIdx + 1;
                        }
                    }
                    Range fullRange = workSheet[string.Format("A1:I{0}", rowIdx)];
                    Borders rangeFormatting = fullRange.Borders;
                    rangeFormatting.SetAllBorders(Color.Black, BorderLineStyle.Thin);
                }
                else
                {
                    foreach (var item in ReturnRequest.ReturnList)
                    {
                        if (!string.IsNullOrWhiteSpace(item.sku))
                        {
                            // Standard layout: sku, description, quantity, confirmed, actual,
                            // return type, note, confirmed note, in columns 0 to 7.
                            workSheet[rowIdx, 0].SetValue(item.sku);
                            workSheet[rowIdx, 1].SetValue(item.MaterialDescription);
                            workSheet[rowIdx, 2].SetValue(item.Qty);
                            if (item.ConfirmQty.HasValue)
                            {
                                workSheet[rowIdx, 3].SetValue(item.ConfirmQty.Value);
                            }
                            if (item.ActualQty.HasValue)
                            {
                                workSheet[rowIdx, 4].SetValue(item.ActualQty.Value);
                            }
                            if (item.ReturnType != null)
                            {
                                workSheet[rowIdx, 5].SetValue(item.ReturnType.name);
                            }
                            workSheet[rowIdx, 6].SetValue(item.ReturnRequestNote);
                            workSheet[rowIdx, 7].SetValue(item.ConfirmedNote);

                            rowIdx = rowIdx + 1;
                        }
                    }
                    // Same range rule as the VALVORIA branch, but eight columns wide (A to H) because
                    // there is no UPC column.
                    Range fullRange = workSheet[string.Format("A1:H{0}", rowIdx)];
                    Borders rangeFormatting = fullRange.Borders;
                    rangeFormatting.SetAllBorders(Color.Black, BorderLineStyle.Thin);
                }
                // On success the guard and busy state are reset before the message, so another
                // import or export can start.
                workBook.SaveDocument(save_dlg.FileName);
                this.IsBusy = Visibility.Hidden;
                isExport = false;
                DialogHelper.ShowInformationMessage(LanguageResource.GetLanguage("EXPORT_SUCEESS"));
            }
            catch (Exception ex)
            {
                // On failure the same reset happens, the error goes through the UI Policy and
                // MSG_EXP_001 is shown.
                this.IsBusy = Visibility.Hidden;
                isExport = false;
                Microsoft.Practices.EnterpriseLibrary.ExceptionHandling.ExceptionPolicy.HandleException(ex, "UI Policy");
                DialogHelper.ShowErrorMessage(LanguageResource.GetLanguage("MSG_EXP_001"));
            }
        }

        ///import return request from excel

        public void ImportFromFile()
        {
            // Reads the first sheet of a chosen Excel file into a DataTable and queues DoImport on
            // a new dispatcher. It is refused while an import or export runs.
            if (isExport || isImport)
                return;
            try
            {
                var open_dlg = new Microsoft.Win32.OpenFileDialog();
                open_dlg.DefaultExt = ".xlsx;.xls";
                open_dlg.Filter = "Excel files (*.xls; *.xlsx)|*.xls;*xlsx";

                var dialogResult = DialogHelper.ShowOpenFileDialog(open_dlg);
                App._fpreset();
                if (dialogResult == true)
                {
                    // A file that no longer exists is reported, and the import does not start.
                    if (File.Exists(open_dlg.FileName) == false)
                    {
                        DialogHelper.ShowErrorMessage(LanguageResource.GetLanguage("FileNotFound"));
                        return;
                    }
                    this.IsBusy = Visibility.Visible;
                    isImport = true;

                    string filePath = open_dlg.FileName;
                    string fileExt = Path.GetExtension(open_dlg.FileName);
                    NPOI.SS.UserModel.IWorkbook hssfworkbook;
                    using (FileStream file = new FileStream(filePath, FileMode.Open, FileAccess.Read))
                    {
                        // The extension decides the reader: .xls, in any case, uses HSSF and
                        // anything else is opened as XSSF. The stream is closed once the workbook
                        // is read.
                        if (fileExt.ToLower().Equals(".xls"))
                        {   //HSSF
                            hssfworkbook = new HSSFWorkbook(file);
                        }
                        else
                        {   //XSSF
                            hssfworkbook = new XSSFWorkbook(file);
                        }
                    }

                    //get first sheet
                    ISheet currentSheet = hssfworkbook.GetSheetAt(0);
                    //Init datatable
                    DataTable data = new DataTable(currentSheet.SheetName);

                    //Build column
                    IRow headerRow = currentSheet.GetRow(0);
                    // Header row 0 gives the column names from cell text. Duplicate header texts
                    // make Columns.Add throw, which ends in the catch below.
                    foreach (ICell headerCell in headerRow)
                    {
                        data.Columns.Add(headerCell.ToString());
                    }

                    //Build row
                    for (int currentRow = 1; currentRow <= currentSheet.LastRowNum; currentRow++)
                    {
                        // Data rows run from 1 to LastRowNum. Missing rows are skipped, and
                        // missing cells read as blank strings, so each DataRow holds one string
                        // per header column.
                        IRow sheetRow = currentSheet.GetRow(currentRow);
                        if (sheetRow == null)
                            continue;
                        DataRow toAdd = data.NewRow();
                        toAdd.ItemArray = data.Columns.Cast<DataColumn>().Select(c => sheetRow.GetCell(c.Ordinal, MissingCellPolicy.CREATE_NULL_AS_BLANK).ToString()).ToArray();
                        data.Rows.Add(toAdd);
                    }

                    // The table reaches DoImport through the field, since the job takes no
                    // parameter.
                    this.dataTable = data;

                    CALDAVIODispatcher dispatcher = new CALDAVIODispatcher(true);
                    dispatcher.AddJob(new JobWithoutParam(DoImport));
                }
            }
            catch (Exception ex)
            {
                // On failure the busy state and guard are reset, the exception is logged, and it
                // is rethrown when the UI Policy asks for it.
                ImportFinished();
                logWriter.Write(string.Format("Exception when import purchase order form excel file, exception {0}", ex.ToString()), "General", 1);
                if (Microsoft.Practices.EnterpriseLibrary.ExceptionHandling.ExceptionPolicy.HandleException(ex, "UI Policy"))
                    throw;
            }
        }

        /// <summary>
        /// Clears IsBusy and isImport; called on every path out of DoImport and on failure in
        /// ImportFromFile.
        /// </summary>
        private void ImportFinished()
        {
            this.IsBusy = Visibility.Collapsed;
            isImport = false;
        }

        /// <summary>
        /// Drops empty rows, then stops with MSG_IMP_001 when nothing remains or MSG_IMP_004 when
        /// there are fewer than three columns. Otherwise it turns the rows into return lines.
        /// </summary>
        private void DoImport()
        {
            try
            {
                this.dataTable = FormatDataTable(this.dataTable);
                if (this.dataTable.Rows.Count == 0)
                {
                    ImportFinished();
                    DialogHelper.ShowErrorMessage(LanguageResource.GetLanguage("MSG_IMP_001"));
                    return;
                }
                if (!CheckFormat(this.dataTable))
                {
                    ImportFinished();
                    DialogHelper.ShowErrorMessage(LanguageResource.GetLanguage("MSG_IMP_004"));
                    return;
                }
                GenerateData(this.dataTable);
                ImportFinished();
            }
            catch (Exception ex)
            {
                ImportFinished();
                // Errors are shown on the UI thread with the ExcelException message and logged
                // with the full exception.
                string error = LanguageResource.GetLanguage("ExcelException");
                this.UIDispatcher.BeginInvoke(new System.Action(() => {
                    DialogHelper.ShowErrorMessage(error);
                }));
                
                logWriter.Write(string.Format("Exception when import from excel file, exception {0}", ex.ToString()), "General", 1);
            }
        }

        /// <summary>
        /// Only the column count is checked: three or more columns pass, whatever the headers.
        /// GenerateData reads up to column index 6, or 7 for VALVORIA, so a narrower sheet passes
        /// here but throws there, and DoImport reports ExcelException.
        /// </summary>
        private bool CheckFormat(DataTable dt)
        {
            if (dt.Columns.Count >= 3)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Builds return lines from the rows, walking from the last row up and inserting each at
        /// index 0. The new lines thus keep the file's order and come before any existing lines.
        /// Example: rows A1 and B2 with an existing list [blank] give [A1, B2, blank].
        /// </summary>
        private void GenerateData(DataTable dt)
        {
            if (ReturnRequest != null)
            {
                if (ReturnRequest.ReturnList == null)
                {
                    ReturnRequest.ReturnList = new BindableCollection<MivoLix.Models.StockInventory.ReturnRequestDetailDTO>();
                }
                if (IsVALVORIADivision)
                {
                    for (int i = dt.Rows.Count - 1; i >= 0; i--)
                    {
                        MivoLix.Models.StockInventory.ReturnRequestDetailDTO returnItem = new MivoLix.Models.StockInventory.ReturnRequestDetailDTO();
                        if (returnItem != null)
                            returnItem.PropertyChanged += new PropertyChangedEventHandler(ItemPropertyChanged);
                        // Each line gets the change handler and the return validator before sku is
                        // set. If the DTO raises PropertyChanged for sku, that triggers the SKU
                        // lookup for the imported line.
                        returnItem.OnGetError += new MivoLix.Models.StockInventory.ReturnRequestDetailDTO.GetErrorDelegate(OnValidateReturnRequestDetail);

                        // VALVORIA layout read by import: column 0 UPC, 1 sku, 3 quantity, 6 return
                        // type name, 7 note. This matches the VALVORIA export columns, so an exported
                        // file can be read back. Columns 2, 4 and 5 (description, confirmed and
                        // actual quantity) are ignored.
                        returnItem.Upc = dt.Rows[i][0].ToString().Trim();
                        returnItem.sku = dt.Rows[i][1].ToString().Trim();

                        // Rows with a blank sku are dropped. A quantity that does not parse as
                        // decimal leaves Qty at the DTO's default.
                        if (!string.IsNullOrWhiteSpace(returnItem.sku))
                        {
                            decimal qty = 0;
                            if (decimal.TryParse(dt.Rows[i][3].ToString().Trim(), out qty))
                            {
                                returnItem.Qty = qty;
                            }

                            // The return type is matched by name, ignoring case; no match leaves
                            // ReturnType unset.
                            var rType = dt.Rows[i][6].ToString().Trim().ToUpper();
                            var objReturnType = ReturnTypes.FirstOrDefault(x => x.name.ToUpper().Equals(rType));
                            if (objReturnType != null)
                            {
                                returnItem.ReturnType = objReturnType;
                            }

                            returnItem.ReturnRequestNote = dt.Rows[i][7].ToString().Trim();

                            ReturnRequest.ReturnList.Insert(0, returnItem);
                        }
                    }
                }
                else
                {
                    // Standard layout read by import: column 0 sku, 2 quantity, 5 return type
                    // name, 6 note, matching the standard export. Columns 1, 3, 4 and 7 are
                    // ignored.
                    for (int i = dt.Rows.Count - 1; i >= 0; i--)
                    {
                        MivoLix.Models.StockInventory.ReturnRequestDetailDTO returnItem = new MivoLix.Models.StockInventory.ReturnRequestDetailDTO();
                        if (returnItem != null)
                            returnItem.PropertyChanged += new PropertyChangedEventHandler(ItemPropertyChanged);
                        returnItem.OnGetError += new MivoLix.Models.StockInventory.ReturnRequestDetailDTO.GetErrorDelegate(OnValidateReturnRequestDetail);
                        
                        returnItem.sku = dt.Rows[i][0].ToString().Trim();

                        if (!string.IsNullOrWhiteSpace(returnItem.sku))
                        {
                            decimal qty = 0;
                            if (decimal.TryParse(dt.Rows[i][2].ToString().Trim(), out qty))
                            {
                                returnItem.Qty = qty;
                            }

                            var rType = dt.Rows[i][5].ToString().Trim().ToUpper();
                            var objReturnType = ReturnTypes.FirstOrDefault(x => x.name.ToUpper().Equals(rType));
                            if (objReturnType != null)
                            {
                                returnItem.ReturnType = objReturnType;
                            }

                            returnItem.ReturnRequestNote = dt.Rows[i][6].ToString().Trim();

                            ReturnRequest.ReturnList.Insert(0, returnItem);
                        }
                    }
                }
            }
        }

        
        /// <summary>
        /// Removes rows that ExcelUtility.IsEmtyRow reports as empty, from the bottom up, so
        /// RemoveAt does not shift rows still to be checked. Errors are logged and the table is
        /// returned as far as it got.
        /// </summary>
        public DataTable FormatDataTable(DataTable dt)
        {
            try
            {
                int i = dt.Rows.Count - 1;
                //validate from bottom to top
                while (i >= 0)
                {
                    if (ExcelUtility.IsEmtyRow(dt.Rows[i]))
                    {
                        dt.Rows.RemoveAt(i);
                    }
                    i--;
                }
            }
            catch (Exception ex)
            {
                logWriter.Write(string.Format("Exception when format data, exception{0}", ex), "General", 1);
            }

            return dt;
        }
    }
}
