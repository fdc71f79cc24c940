/*
 * Builds a return order from a return request and sends it to the inventory service. It also lets
 * the user pick a customer, one of that customer's saved sale orders from a local XML file, and
 * items to return with payment amounts. The constructor runs Init, checks the add permission,
 * loads the inventory list for the terminal's channel and then calls LoadData. LoadData turns the
 * request lines whose confirmed quantity is not zero or below into the returnOrderVO that Save
 * sends. Pressing Return in the customer code box runs a customer search and reloads that
 * customer's saved orders. Choosing an order resets the return items and amounts, and adding an
 * item recomputes the total and RemainingAmount.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;
using System.Xml.Serialization;
using Caliburn.Micro;
using BriviRen.Common;
using BriviRen.Common.PoS;
using BriviRen.Framework;
using BriviRen.ServicesInterface.MDITab;
using BriviRen.Services;
using BriviRen.Services.MasterDataServices;
using BriviRen.Services.UserServices;
using BriviRen.UserCtrls.DialogHelper;
using BriviRen.WSProxy.WcfInventoryService;
using BriviRen.WSProxy.WcfMasterDataService;
using BriviRen.WSProxy.WcfUserService;
using MivoLix.Models.StockInventory;
using MivoLix.Views.Sale.Objects;
using MivoLix.Views.Common;
using inventorySCO = BriviRen.WSProxy.WcfInventoryService.inventorySCO;

namespace MivoLix.Views.Sale.SaleOrder
{
    /// <summary>
    /// Tab view model for adding a return order. IDataErrorInfo lets WPF bindings ask the indexer
    /// below for per-property error text, but only while validate is true.
    /// </summary>
    class AddReturnOrderModel
        : MDITabViewBase<BriviRen.Services.InventoryServices.ISSMInventoryService>
        , IDataErrorInfo
    {
        #region Field
        private BindableCollection<ReturnRequestDetailDTO> _returnList;

        /// <summary>
        /// Receives a fresh copy of the request lines in LoadData, minus lines with a non-positive
        /// confirmed quantity. These are the lines that become order details.
        /// </summary>
        private ReturnRequestDTO _newReturnRequest;
        private ReturnSaleOrderVO returnSaleOrder;
        private BindableCollection<returnRequestDetailVO> _returnItemList;
        private returnOrderVO _returnOrder;
        /// <summary>
        /// LoadData reads the request number, status code, requester and counter from this object.
        /// LoadData runs inside the constructor, so values assigned here afterwards only take
        /// effect if LoadData is called again.
        /// </summary>
        public returnRequestVO returnRequest = new returnRequestVO();
        private BindableCollection<OrderInfo> listSaleOrder;
        private OrderInfo selectedSaleOrder;
        private List<BriviRen.Common.PoS.ItemWrapper> listItems;
        private BriviRen.Common.PoS.ItemWrapper selectedItem;
        private BindableCollection<BriviRen.Common.PoS.ItemWrapper> listReturnItems;
        /// <summary>
        /// Filled once in the constructor from the inventory service. It is the source of the
        /// SelectedInventory dropdown, which validation requires.
        /// </summary>
        private inventoryVO[] inventoryList;
        private inventoryVO selectedInventory;
        /// <summary>
        /// A relative path, so it resolves against the process's current directory. Read by
        /// LoadSaleOrderFile.
        /// </summary>
        private String xmlSaleOrderPath = "XmlData/SavedSaleOrder/SavedSaleOrder.xml";
        /// <summary>
        /// Read by LoadReturnSaleOrderFile, which opens it with OpenOrCreate, so an empty file
        /// appears here if none exists.
        /// </summary>
        public String xmlReturnSaleOrderPath = "XmlData/ReturnSaleOrder.xml";
        private string selectedPaymentTerm;
        private string selectedPaymentBy;
        private DateTime? deadline;
        /// <summary>
        /// The four amounts keep RemainingAmount = TotalPaymentAmount - (ClaimAmount +
        /// PromptPaymentAmount). The claim and prompt setters and UpdateTotalPaymentAmount each
        /// recompute it.
        /// </summary>
        private decimal totalPaymentAmount;
        private decimal remainingAmount;
        private decimal claimAmount;
        private decimal promptPaymentAmount;
        #endregion

        #region Constructor
        public AddReturnOrderModel()
        {
            // Init must run first because LoadData reads the ReturnRequest and NewReturnRequest
            // objects that Init creates.
            Init();

            CheckPermission(ListOperationName_New.A_Return_Ord);

            // Computed once here. CanViewList is a plain auto-property, so this notification is
            // the only one it gets.
            CanViewList = HavePermission(ListOperationName_New.V_Return_Ord_L);
            NotifyOfPropertyChange(() => CanViewList);
            ReturnSaleOrder = new ReturnSaleOrderVO();
            // Created before any user action because OnSelectedSaleOrderChanged clears this
            // collection and AddReturnItem appends to it without a null check.
            ListReturnItems = new BindableCollection<BriviRen.Common.PoS.ItemWrapper>();
            // init dropdown inventory
            var inventorySCO = new inventorySCO
            {
                channel = Config.GetInstance.Terminal.Channel
            };
            // The search is filtered only by the terminal's channel. The result feeds the
            // inventory dropdown.
            InventoryList = CALDAVIOUnityContainer.Current.GetInstance<BriviRen.Services.InventoryServices.ISSMInventoryService>().searchInventory(inventorySCO);
            // Must exist before CustomerCode or CustomerName is read, since both properties
            // forward to this helper and keep no value of their own.
            CustomerHelperObj = new CustomerHelper();
            // load data from return request
            LoadData();
        }

        #endregion

        #region Binding
        public ReturnRequestDTO NewReturnRequest
        {
            get { return _newReturnRequest; }
            set
            {
                _newReturnRequest = value;
                NotifyOfPropertyChange(() => NewReturnRequest);
            }
        }
        public BindableCollection<ReturnRequestDetailDTO> ReturnList
        {
            get
            {
                return _returnList;
            }
            set
            {
                _returnList = value;
                NotifyOfPropertyChange(() => ReturnList);
            }
        }
        /// <summary>
        /// A plain auto-property with no change notification. LoadData takes the lines for the
        /// order from its ReturnList.
        /// </summary>
        public ReturnRequestDTO ReturnRequest
        {
            get;
            set;
        }

        public BindableCollection<returnRequestDetailVO> ReturnItemsList
        {
            get
            {
                return _returnItemList;
            }
            set
            {
                _returnItemList = value;
                NotifyOfPropertyChange(() => ReturnItemsList);
            }
        }

        public returnOrderVO ReturnOrder
        {
            get
            {
                return _returnOrder;
            }
            set
            {
                _returnOrder = value;
                NotifyOfPropertyChange(() => ReturnOrder);
            }
        }

        /// <summary>
        /// Has no change notification, so replacing it does not refresh bindings.
        /// </summary>
        public ReturnSaleOrderVO ReturnSaleOrder
        {
            get { return returnSaleOrder; }
            set { returnSaleOrder = value; }
        }

        public BindableCollection<OrderInfo> ListSaleOrder
        {
            get
            {
                return listSaleOrder;
            }
            set
            {
                listSaleOrder = value;
                this.NotifyOfPropertyChange(() => this.ListSaleOrder);
            }
        }

        public OrderInfo SelectedSaleOrder
        {
            get
            {
                return selectedSaleOrder;
            }
            set
            {
                selectedSaleOrder = value;
                this.NotifyOfPropertyChange(() => this.SelectedSaleOrder);
            }
        }

        /// <summary>
        /// Replaced with the selected sale order's items whenever that order changes. It is the
        /// pick list for SelectedItem.
        /// </summary>
        public List<BriviRen.Common.PoS.ItemWrapper> ListItems
        {
            get
            {
                return listItems;
            }
            set
            {
                listItems = value;
                this.NotifyOfPropertyChange(() => this.ListItems);
            }
        }

        public BriviRen.Common.PoS.ItemWrapper SelectedItem
        {
            get
            {
                return selectedItem;
            }
            set
            {
                selectedItem = value;
                this.NotifyOfPropertyChange(() => this.SelectedItem);
            }
        }

        /// <summary>
        /// The total is summed from this collection. Replacing it through this setter does not
        /// recompute TotalPaymentAmount; only AddReturnItem and UpdateTotalPaymentAmount do.
        /// </summary>
        public BindableCollection<BriviRen.Common.PoS.ItemWrapper> ListReturnItems
        {
            get
            {
                return listReturnItems;
            }
            set
            {
                listReturnItems = value;
                this.NotifyOfPropertyChange(() => this.ListReturnItems);
            }
        }

        public BriviRen.WSProxy.WcfInventoryService.inventoryVO[] InventoryList
        {
            get
            { return inventoryList; }
            set
            {
                inventoryList = value;
                NotifyOfPropertyChange("InventoryList");
            }
        }

        public BriviRen.WSProxy.WcfInventoryService.inventoryVO SelectedInventory
        {
            get { return selectedInventory; }
            set
            {
                selectedInventory = value;
                NotifyOfPropertyChange("SelectedInventory");
            }
        }

        public String SelectedPaymentTerm
        {
            get { return selectedPaymentTerm; }
            set
            {
                selectedPaymentTerm = value;
                NotifyOfPropertyChange("SelectedPaymentTerm");
            }
        }

        public String SelectedPaymentBy
        {
            get { return selectedPaymentBy; }
            set
            {
                selectedPaymentBy = value;
                NotifyOfPropertyChange("SelectedPaymentBy");
            }
        }

        public CustomerHelper CustomerHelperObj { get; private set; }

        /// <summary>
        /// Reads and writes go straight to CustomerHelperObj. A search done inside the helper is
        /// not announced until SearchCustomerByCode notifies it.
        /// </summary>
        public String CustomerCode
        {
            get { return CustomerHelperObj.CustomerID; }
            set
            {
                CustomerHelperObj.CustomerID = value;
                NotifyOfPropertyChange(() => CustomerCode);
            }
        }

        public String CustomerName
        {
            get { return CustomerHelperObj.CustomerName; }
            set
            {
                CustomerHelperObj.CustomerName = value;
                NotifyOfPropertyChange(() => CustomerName);
            }
        }

        public DateTime? Deadline
        {
            get { return deadline; }
            set
            {
                deadline = value;
                NotifyOfPropertyChange(() => Deadline);
            }
        }

        public decimal TotalPaymentAmount
        {
            get { return totalPaymentAmount; }
            set
            {
                totalPaymentAmount = value;
                NotifyOfPropertyChange(() => TotalPaymentAmount);
            }
        }

        public decimal RemainingAmount
        {
            get { return remainingAmount; }
            set
            {
                remainingAmount = value;
                NotifyOfPropertyChange(() => RemainingAmount);
            }
        }

        /// <summary>
        /// Remaining is recomputed before ClaimAmount is announced. Example: total 500, claim 100,
        /// prompt 50 gives remaining 350.
        /// </summary>
        public decimal ClaimAmount
        {
            get { return claimAmount; }
            set
            {
                claimAmount = value;
                UpdateRemainingAmount();
                NotifyOfPropertyChange(() => ClaimAmount);
            }
        }

        /// <summary>
        /// Same recompute as ClaimAmount. Raising the prompt amount from 50 to 150 with total 500
        /// and claim 100 moves remaining from 350 to 250.
        /// </summary>
        public decimal PromptPaymentAmount
        {
            get { return promptPaymentAmount; }
            set
            {
                promptPaymentAmount = value;
                UpdateRemainingAmount();
                NotifyOfPropertyChange(() => PromptPaymentAmount);
            }
        }
        #endregion

        #region  Load Parameter


        string _returnRequestNo;

        /// <summary>
        /// Copied from returnRequest.requestNumber in LoadData and stamped onto the new order's
        /// requestNumber.
        /// </summary>
        public string ReturnRequestNo
        {
            get { return _returnRequestNo; }
            set
            {
                _returnRequestNo = value;
                NotifyOfPropertyChange(() => ReturnRequestNo);
            }
        }

        string _returnOrderNo;

        public string ReturnOrderNo
        {
            get { return _returnOrderNo; }
            set
            {
                _returnOrderNo = value;
                NotifyOfPropertyChange(() => ReturnOrderNo);
            }
        }

        string _requestedBy;

        public string RequestedBy
        {
            get { return _requestedBy; }
            set
            {
                _requestedBy = value;
                NotifyOfPropertyChange(() => RequestedBy);
            }
        }

        string _approver;

        public string Approver
        {
            get { return _approver; }
            set
            {
                _approver = value;
                NotifyOfPropertyChange(() => Approver);
            }
        }

        string _status;

        /// <summary>
        /// Holds the display name looked up from master data for the request's numeric status, not
        /// the code itself.
        /// </summary>
        public string Status
        {
            get { return _status; }
            set
            {
                _status = value;
                NotifyOfPropertyChange(() => Status);
            }
        }

        string _counter;


        /// <summary>
        /// Copied from the request's counterCode.
        /// </summary>
        public string Counter
        {
            get { return _counter; }
            set
            {
                _counter = value;
                NotifyOfPropertyChange(() => Counter);
            }
        }




        #endregion

        #region Methods
        /// <summary>
        /// Sets the tab title and the empty containers only when securityService is non-null.
        /// </summary>
        public void Init()
        {
            if (this.securityService != null)
            {
                // The "Language" resource is cast directly, which throws if it is present but is
                // not an XmlDataProvider.
                var xmlDataProvider = (XmlDataProvider)Application.Current.Resources["Language"];
                this.DisplayName = BriviRen.Framework.LanguageDOM.GetLanguageInstance(xmlDataProvider).GetLanguageByTagName("AddReturnOrder");
                this.ReturnItemsList = new BindableCollection<returnRequestDetailVO>();
                this.ReturnOrder = new returnOrderVO();
                this.ReturnRequest = new ReturnRequestDTO();
                this.NewReturnRequest = new ReturnRequestDTO();
            }
        }
        /// <summary>
        /// Works in four steps: copy the header fields and map the status code to a name, copy the
        /// DTO lines while resolving each ReturnType, drop the non-positive lines, then build the
        /// detail array.
        /// </summary>
        public void LoadData()
        {
            ReturnRequestNo = returnRequest.requestNumber;

            // Codes 0 to 4 each select a different R_REQUEST_STATUS code. Each lookup is a service
            // call whose result must not be null, since .name is read from it.
            switch (returnRequest.status)
            {
                case 0://R_NEW
                    Status = CALDAVIOUnityContainer.Current.GetInstance<ISSMMasterDataService>().GetTypeByClassAndCode(BriviRen.Framework.Constants.R_REQUEST_STATUS, BriviRen.Framework.Constants.R_REQUEST_STATUS_OPEN.ToString()).name;
                    break;
                case 1://R_SUBMITED
                    Status = CALDAVIOUnityContainer.Current.GetInstance<ISSMMasterDataService>().GetTypeByClassAndCode(BriviRen.Framework.Constants.R_REQUEST_STATUS, BriviRen.Framework.Constants.R_REQUEST_STATUS_CONFIRMED.ToString()).name;
                    break;
                case 2://R_CANCELED
                    Status = CALDAVIOUnityContainer.Current.GetInstance<ISSMMasterDataService>().GetTypeByClassAndCode(BriviRen.Framework.Constants.R_REQUEST_STATUS, BriviRen.Framework.Constants.R_REQUEST_STATUS_CLOSED.ToString()).name;
                    break;
                case 3://R_DISAPROVED
                    Status = CALDAVIOUnityContainer.Current.GetInstance<ISSMMasterDataService>().GetTypeByClassAndCode(BriviRen.Framework.Constants.R_REQUEST_STATUS, BriviRen.Framework.Constants.R_REQUEST_STATUS_WAITING_APPROVAL.ToString()).name;
                    break;
                case 4://R_APROVED
                    Status = CALDAVIOUnityContainer.Current.GetInstance<ISSMMasterDataService>().GetTypeByClassAndCode(BriviRen.Framework.Constants.R_REQUEST_STATUS, BriviRen.Framework.Constants.R_REQUEST_STATUS_APPROVED.ToString()).name;
                    break;
                // Any other status code leaves Status as it was, which is null on the first load.
                default:
                    break;
            }

            RequestedBy = returnRequest.requesterName;
            Counter = returnRequest.counterCode;
            // The lines come from the ReturnRequest DTO, not from the returnRequest VO used for
            // the header above.
            if (ReturnRequest.ReturnList != null)
            {
                BindableCollection<ReturnRequestDetailDTO> _returnsaleList = new BindableCollection<ReturnRequestDetailDTO>();
                for (int i = 0; i < ReturnRequest.ReturnList.Count(); i++)
                {
                    var rqdetail = ReturnRequest.ReturnList[i];
                    // ReturnTypeCode is looked up under RETURN_TYPE in master data. The resulting
                    // type's code is parsed to an int when the detail is built below.
                    rqdetail.ReturnType = CALDAVIOUnityContainer.Current.GetInstance<ISSMMasterDataService>().GetTypeByClassAndCode(BriviRen.Framework.Constants.RETURN_TYPE, ReturnRequest.ReturnList[i].ReturnTypeCode.ToString());
                    _returnsaleList.Add(ReturnRequest.ReturnList[i]);
                }
                // NewReturnRequest gets a new collection, so the removals below change only this
                // copy's membership, not the collection in ReturnRequest.
                NewReturnRequest.ReturnList = _returnsaleList;
            }
            if (NewReturnRequest.ReturnList != null)
            {
                // RemoveAt(i--) steps the index back so the element that shifted into slot i is
                // checked next. Example: quantities [0, 2, -1, 3] leave [2, 3]. A null ConfirmQty
                // compares false with <= 0, so such lines are kept.
                for (int i = 0; i < NewReturnRequest.ReturnList.Count(); i++)
                {
                    if (NewReturnRequest.ReturnList[i].ConfirmQty <= 0)
                        NewReturnRequest.ReturnList.RemoveAt(i--);
                }
            }
            if (NewReturnRequest.ReturnList != null)
            {
                returnOrderVO returnOrderVO = new returnOrderVO();

                // The array is sized after filtering, so each surviving line maps to exactly one
                // detail at the same index.
                returnOrderDetailVO[] list = new returnOrderDetailVO[NewReturnRequest.ReturnList.Count];
                // Header values: updateDate is today with its flag set so it is sent, status is 0,
                // and requestNumber links the order to the request.
                returnOrderVO.updateDateSpecified = true;
                returnOrderVO.updateDate = DateTime.Today;
                returnOrderVO.status = 0;
                returnOrderVO.requestNumber = ReturnRequestNo;
                for (int i = 0; i < NewReturnRequest.ReturnList.Count; i++)
                {
                    list[i] = new returnOrderDetailVO();
                    list[i].materialDescription = NewReturnRequest.ReturnList[i].MaterialDescription;
                    // Each line needs a non-null ReasonCode and ReturnType. Int32.Parse throws if
                    // the type code is null or not a whole number.
                    list[i].reasonCode = NewReturnRequest.ReturnList[i].ReasonCode.Code;
                    list[i].returnType = Int32.Parse(NewReturnRequest.ReturnList[i].ReturnType.code);
                    list[i].sku = NewReturnRequest.ReturnList[i].sku;
                    // A line kept with a null ConfirmQty is sent with quantity 0.
                    list[i].quantity = NewReturnRequest.ReturnList[i].ConfirmQty ?? 0;
                    // The *Specified flags tell the WCF serializer to send the matching value-type
                    // fields; a field left false is not sent even when it holds a value. quantity
                    // is taken from the confirmed quantity of the request line.
                    list[i].returnOrderDetailIdSpecified = true;
                    list[i].quantitySpecified = true;
                }
                returnOrderVO.returnOrderDetailVOs = list;

                // Replaces the empty order from Init. If NewReturnRequest has no list, the Init
                // order stays and Save sends it without details.
                ReturnOrder = returnOrderVO;

            }
        }

        /// <summary>
        /// Sends ReturnOrder to the inventory service. On success it shows the saved message and
        /// closes the tab. On failure the tab stays open and Failed is shown.
        /// </summary>
        public void Save()
        {
            logWriter.Write("Begin Add ReturnOrder", "General", 2);
            try
            {
                // These flags make the serializer send returnOrderId and createdDate with whatever
                // values they hold. Neither is assigned anywhere in this class.
                ReturnOrder.returnOrderIdSpecified = true;
                ReturnOrder.createdDateSpecified = true;
                ReturnOrder.updateDateSpecified = true;

                CALDAVIOUnityContainer.Current.GetInstance<BriviRen.Services.InventoryServices.ISSMInventoryService>().addReturnOrder(ReturnOrder);

                this.CurrentTaskStatus = LanguageResource.DataSavedSuccess;
                DialogHelper.ShowInformationMessage(this.CurrentTaskStatus);

                TryClose();
            }
            catch (Exception ex)
            {
                CurrentTaskStatus = LanguageResource.Failed;
                // Only a FaultException carrying the master data service's BusinessException is
                // treated as a business error. Any other exception, including a fault of another
                // detail type, takes the system-error branch.
                FaultException<BriviRen.WSProxy.WcfMasterDataService.BusinessException> faultBE = ex as FaultException<BriviRen.WSProxy.WcfMasterDataService.BusinessException>;
                if (faultBE != null)
                {
                    // The fault's error code goes through WSErrorCode.TranslateErrorCode and then
                    // the language resources to become the message shown.
                    DialogHelper.ShowErrorMessage(LanguageResource.GetLanguage(WSErrorCode.TranslateErrorCode(faultBE.Detail.errorCode)));
                }
                else //system error
                {
                    //show failure and pass the exception on to the exception handler

                    DialogHelper.ShowInformationMessage(this.CurrentTaskStatus);
                    logWriter.Write("End Add Membership", "General", 2);

                    // The Enterprise Library policy returns true when it recommends rethrowing.
                    // The bare throw then keeps the original stack trace.
                    if (Microsoft.Practices.EnterpriseLibrary.ExceptionHandling.ExceptionPolicy.HandleException(ex, "UI Policy"))
                        throw;
                }
            }
        }

        public void Close()
        {
            TryClose();
        }

        /// <summary>
        /// Gates all checks in the indexer. While false, every property reports no error.
        /// </summary>
        public bool validate;

        #region IDataErrorInfo Members
        private string ValidateInventory()
        {
            if (SelectedInventory == null)
                return LanguageResource.MustChooseInventory;
            return null;
        }

        public bool hasError;
        public string Error { get { return null; } }

        /// <summary>
        /// WPF calls this for each bound property that has data-error validation. After a check it
        /// calls InvalidateRequerySuggested so command CanExecute states are re-evaluated against
        /// the new errors.
        /// </summary>
        public string this[string propertyName]
        {
            get
            {
                string result = null;

                if (validate)
                {
                    switch (propertyName)
                    {
                        case "SelectedInventory":
                            result = this.ValidateInventory();
                            break;
                        case "Deadline":
                            result = this.ValidateDeadline();
                            break;
                    }

                    CommandManager.InvalidateRequerySuggested();
                }

                // raise processing error once
                if (result != null)
                    this.hasError = true;

                return result;
            }
        }

        /// <summary>
        /// Assigning each property to itself raises PropertyChanged, which makes WPF call the
        /// indexer again for those bindings. Set validate to true first, or the checks return
        /// nothing.
        /// </summary>
        public void Revalidate()
        {
            this.Deadline = this.Deadline;
            this.SelectedInventory = this.SelectedInventory;
        }

        /// <summary>
        /// The deadline counts as missing only when it has no value. Any date, past or future,
        /// passes.
        /// </summary>
        private string ValidateDeadline()
        {
            if (IsDateMissing(this.Deadline))
                return LanguageResource.MustInputDeadline;
            return null;
        }


        #endregion

        #region Validate Methods

        private static bool IsDateMissing(DateTime? value)
        {
            if (value.HasValue)
                return false;
            return true;
        }

        /// <summary>
        /// True for null, empty or whitespace-only text. For example, "  " trims to empty and
        /// counts as missing.
        /// </summary>
        private static bool IsStringMissing(string value)
        {
            return String.IsNullOrEmpty(value) || value.Trim() == String.Empty;
        }

        public bool CanViewList { get; set; }
        #endregion

        #endregion

        /// <summary>
        /// A null selection changes nothing. Otherwise the item pick list is replaced, the chosen
        /// return items are cleared and all four amounts end at zero. The claim and prompt setters
        /// rerun the remaining-amount formula, which then gives 0.
        /// </summary>
        public void OnSelectedSaleOrderChanged()
        {
            try
            {
                if (SelectedSaleOrder != null)
                {
                    ListItems = SelectedSaleOrder.Items;
                    this.ListReturnItems.Clear();
                    TotalPaymentAmount = 0;
                    RemainingAmount = 0;
                    ClaimAmount = 0;
                    PromptPaymentAmount = 0;

                }
            }
            catch (Exception ex)
            {
                logWriter.Write("Exception {0}", ex.Message);
            }
        }

        public void OnSelectedItemChanged()
        {
            try
            {
                if (SelectedItem != null)
                {

                }
            }
            catch (Exception ex)
            {
                logWriter.Write("Exception {0}", ex.Message);
            }
        }

        /// <summary>
        /// Keeps only saved orders whose CustomerCode equals the current code, compared
        /// case-sensitively. Any failure is logged only; if it happens inside the loop,
        /// ListSaleOrder is left partly filled.
        /// </summary>
        public void LoadSaleOrderFile()
        {
            try
            {
                XmlSaleOrder xmlSaleOrder = new XmlSaleOrder();
                FileStream fs = new FileStream(xmlSaleOrderPath, FileMode.Open);
                XmlSerializer xmlSerializer = new XmlSerializer(typeof(XmlSaleOrder));
                xmlSaleOrder = (XmlSaleOrder)xmlSerializer.Deserialize(fs);
                fs.Close();

                OrderInfo[] listSavedSaleOrder = xmlSaleOrder.SaleOrderList;
                ListSaleOrder = new BindableCollection<OrderInfo>();
                foreach (OrderInfo savedSaleOrder in listSavedSaleOrder)
                {
                    if (savedSaleOrder.CustomerCode.Equals(CustomerCode))
                    {
                        this.ListSaleOrder.Add(savedSaleOrder);
                    }
                }
            }
            catch (Exception ex)
            {
                logWriter.Write("Exception {0}", ex.Message);
            }
        }

        /// <summary>
        /// Unlike the other loaders here, failures are rethrown after logging, so callers see them.
        /// </summary>
        public List<ReturnSaleOrderVO> LoadReturnSaleOrderFile()
        {
            List<ReturnSaleOrderVO> listReturnSaleOrder = new List<ReturnSaleOrderVO>();
            try
            {
                ReturnSaleOrderXml returnSaleOrderXml = new ReturnSaleOrderXml();
                FileStream fs = new FileStream(xmlReturnSaleOrderPath, FileMode.OpenOrCreate);
                XmlSerializer xmlSerializer = new XmlSerializer(typeof(ReturnSaleOrderXml));
                try
                {
                    returnSaleOrderXml = (ReturnSaleOrderXml)xmlSerializer.Deserialize(fs);
                }
                catch
                {
                    // Length separates a newly created or zero-byte file, whose deserialize
                    // failure is expected, from a file with content that failed to parse.
                    if (fs.Length > 0)
                    {
                        fs.Close();
                        throw;
                    }
                    returnSaleOrderXml = new ReturnSaleOrderXml();
                    returnSaleOrderXml.ListReturnSaleOrder = new List<ReturnSaleOrderVO>();
                }
                fs.Close();

                listReturnSaleOrder = returnSaleOrderXml.ListReturnSaleOrder;
            }
            catch (Exception ex)
            {
                logWriter.Write("Exception {0}", ex.Message);
                throw;
            }
            // A missing or empty file gives an empty list; an unreadable one throws, so a save
            // does not overwrite it. A document with no list gives null.
            return listReturnSaleOrder;
        }

        /// <summary>
        /// Copies the screen state into the caller's object. Inventory and order number are written
        /// only when selected, so otherwise the object keeps its earlier values. Null payment
        /// fields become empty strings.
        /// </summary>
        public void GetReturnSaleOrder(ref ReturnSaleOrderVO returnSale)
        {
            try
            {
                if (SelectedInventory != null)
                {
                    returnSale.InventoryCode = SelectedInventory.inventoryCode;
                    returnSale.InventoryName = SelectedInventory.inventoryName;
                }

                if (SelectedSaleOrder != null)
                {
                    returnSale.OrderNumber = SelectedSaleOrder.OrderNumber;
                }

                returnSale.PaymentBy = SelectedPaymentBy == null ? "" : SelectedPaymentBy;
                returnSale.PaymentTerm = SelectedPaymentTerm == null ? "" : SelectedPaymentTerm;

                returnSale.CustomerCode = CustomerCode;
                returnSale.CustomerName = CustomerName;
                returnSale.TotalPaymentAmount = TotalPaymentAmount;
                returnSale.RemainingAmount = RemainingAmount;
                returnSale.ClaimAmount = ClaimAmount;
                returnSale.PromptPaymentAmount = PromptPaymentAmount;

                // Items becomes a new list, so later changes to ListReturnItems do not alter the
                // list in returnSale.
                returnSale.Items = new List<BriviRen.Common.PoS.ItemWrapper>();
                returnSale.Items.AddRange(ListReturnItems);

                returnSale.Deadline = Deadline;
            }
            catch (Exception ex)
            {
                logWriter.Write("Exception {0}", ex.Message);
            }
        }

        /// <summary>
        /// There is no duplicate check, so adding the same item twice counts its SellPriceVND twice
        /// in the total.
        /// </summary>
        public void AddReturnItem()
        {
            try
            {
                if (SelectedItem != null)
                {
                    this.ListReturnItems.Add(SelectedItem);
                    UpdateTotalPaymentAmount();
                }
            }
            catch (Exception ex)
            {
                logWriter.Write("Exception {0}", ex.Message);
            }
        }

        /// <summary>
        /// Only the Return key triggers a search; other keys and non-key arguments are ignored.
        /// Code and name are announced because the helper changes them without notification. Then
        /// the saved orders are reloaded for the new code.
        /// </summary>
        public void SearchCustomerByCode(object obj)
        {
            KeyEventArgs e = obj as KeyEventArgs;
            if (e != null && Key.Return == e.Key)
            {
                CustomerHelperObj.DoSearch();
                this.NotifyOfPropertyChange(() => this.CustomerCode);
                this.NotifyOfPropertyChange(() => this.CustomerName);
                LoadSaleOrderFile();
            }
        }

        /// <summary>
        /// Sums SellPriceVND over the return items. Example: items at 120 and 80 give 200, and with
        /// claim 50 and prompt 0 the remaining amount is 150.
        /// </summary>
        public void UpdateTotalPaymentAmount()
        {
            TotalPaymentAmount = 0;
            foreach (var item in this.ListReturnItems)
            {
                TotalPaymentAmount += item.SellPriceVND;

            }
            this.NotifyOfPropertyChange(() => this.TotalPaymentAmount);
            UpdateRemainingAmount();
        }

        public void UpdateRemainingAmount()
        {
            // No floor is applied, so claim plus prompt above the total gives a negative
            // remainder, for example 200 - (150 + 100) = -50.
            RemainingAmount = TotalPaymentAmount - (ClaimAmount + PromptPaymentAmount);
            this.NotifyOfPropertyChange(() => this.TotalPaymentAmount);
        }

    }

    /// <summary>
    /// Row model with a selectable flag. Only IsSelected raises change notifications; changes to
    /// the other properties after binding do not refresh the view.
    /// </summary>
    public class Product : PropertyChangedBase
    {
        private bool _IsSelected;
        public string SKU { get; set; }

        public bool IsSelected
        {
            get { return _IsSelected; }
            set
            {
                _IsSelected = value;
                NotifyOfPropertyChange(() => IsSelected);
            }
        }
        public string ProductName { get; set; }
        public decimal Quantity { get; set; }
        public string Department { get; set; }
    }
}
