/*
 * Carries a stock return request between the inventory web service and the UI. PutReturnRequestVO
 * builds a service returnRequestVO from the bound properties. GetDataFromReturnRequestVO fills a
 * full detail view, and GetDataForReturnRequestList fills only the header fields a list row needs.
 * The fill methods resolve display names by matching codes against lookup collections from the
 * caller, and leave a name unset when no entry matches. Return and exchange lines are converted
 * one by one through ReturnRequestDetailDTO. Validation runs through IDataErrorInfo, which hands
 * each property check to the OnGetError callback and remembers the first error reported.
 */
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using Caliburn.Micro;
using BriviRen.WSProxy.WcfInventoryService;
using BriviRen.WSProxy.WcfMasterDataService;
using BriviRen.WSProxy.WcfUserService;
using approvalVO = BriviRen.WSProxy.WcfInventoryService.approvalVO;
using BriviRen.Report.Template;
using System;
using BriviRen.Framework;
using System.Diagnostics;
namespace MivoLix.Models.StockInventory
{
    /// <summary>
    /// Notifying properties raise PropertyChanged on every set. The plain auto-properties (codes
    /// and names for counter, requester, confirmer and approvers, and LatestStatusCode) never do,
    /// so a view bound to them does not refresh when they change after binding.
    /// </summary>
    public class ReturnRequestDTO : PropertyChangedBase, IDataErrorInfo
    {
        #region Property

        #region Private members
        private string _latestStatus;
        private Boolean _latestStatusFieldSpecified;
        private DateTime? _requestedDate;
        private string _returnRequestNo;
        private inventoryVO _counter;
        private staffVO _requestedBy;
        private string _status;

        /// <summary>
        /// Numeric status as the service sends it; Status holds its display name, looked up from
        /// the request status list.
        /// </summary>
        private int _statusCode;

        /// <summary>
        /// Lines being returned, converted with PutReturnRequestDetailVO(false); must be non-null
        /// before PutReturnRequestVO runs.
        /// </summary>
        private BindableCollection<ReturnRequestDetailDTO> _returnList;
        /// <summary>
        /// Lines given in exchange, converted with PutReturnRequestDetailVO(true); must be non-null
        /// before PutReturnRequestVO runs.
        /// </summary>
        private BindableCollection<ReturnRequestDetailDTO> _exchangeList;

        private long _returnRequestId;
        private Boolean returnRequestIdFieldSpecified;

        private DateTime _updateDate;
        private Boolean _updateDateFieldSpecified;
        private BindableCollection<string> uploadResourceList;

        private categoryVO _reasonCode;

        //Create return staff approval
        private long _nextApprovalID;
        /// <summary>
        /// Next approval fields are sent as nextApproval only when the code is non-empty.
        /// </summary>
        private string _nextApprovalCode;
        private string _nextApprovalName;

        //Reject return staff approval
        private long _rejectedApprovalID;
        /// <summary>
        /// Rejected approval fields, including the comment, are sent as rejectedApproval only when
        /// the code is non-empty.
        /// </summary>
        private string _rejectedApprovalCode;
        private string _rejectedApprovalName;
        private string _rejectedApprovalComment;

        /// <summary>
        /// Its code is parsed as an integer and stamped on every return line when a request is
        /// built.
        /// </summary>
        private typeVO _returnType;
        #endregion

        #region Public UI Property
        public BindableCollection<string> UploadResourceList
        {
            get { return uploadResourceList; }
            set
            {
                uploadResourceList = value;
                NotifyOfPropertyChange(() => UploadResourceList);
            }
        }
        /// <summary>
        /// Filled from the service on load; PutReturnRequestVO sends today's date instead of this
        /// value.
        /// </summary>
        public DateTime UpdateDate
        {
            get { return this._updateDate; }
            
            set
            {
                this._updateDate = value;
                NotifyOfPropertyChange(() => UpdateDate);
            }
        }

        public Boolean UpdateDateFieldSpecified
        {
            get { return this._updateDateFieldSpecified; }            
            set
            {
                this._updateDateFieldSpecified = value;;
                NotifyOfPropertyChange(() => UpdateDateFieldSpecified);
            }
        }

        public long ReturnRequestId
        {
            get { return this._returnRequestId; }
            
            set
            {
                this._returnRequestId = value;
                NotifyOfPropertyChange(() => ReturnRequestId);
            }
        }

        public string LatestStatus
        {
            get { return this._latestStatus; }           
            set
            {
                this._latestStatus = value;
                NotifyOfPropertyChange(() => LatestStatus);
            }
        }

        public Boolean LatestStatusFieldSpecified
        {
            get { return this._latestStatusFieldSpecified; }           
            set
            {
                this._latestStatusFieldSpecified = value;
                NotifyOfPropertyChange(() => LatestStatusFieldSpecified);
            }
        }

        public DateTime? RequestedDate
        {
            get { return this._requestedDate; }
            set
            {
                this._requestedDate = value;
                NotifyOfPropertyChange(() => RequestedDate);
            }
        }

        public string ReturnRequestNo
        {
            get { return this._returnRequestNo; }
            set
            {
                this._returnRequestNo = value;
                NotifyOfPropertyChange(() => ReturnRequestNo);
            }
        }
        /// <summary>
        /// Filled by the fill methods from the service's counterCode and the matching counter's
        /// inventoryName; those methods leave Counter itself unset.
        /// </summary>
        public string CounterCode { get; set; }
        public string CounterName { get; set; }
        public inventoryVO Counter
        {
            get { return this._counter; }
            set
            {
                this._counter = value;
                NotifyOfPropertyChange(() => Counter);
            }
        }

        /// <summary>
        /// Filled from requesterCode and the matching staff's staffFullName; RequestedBy itself is
        /// only read, when a request is built.
        /// </summary>
        public string RequestedByCode { get; set; }
        public string RequestedByName { get; set; }
        public staffVO RequestedBy
        {
            get { return this._requestedBy; }
            set
            {
                this._requestedBy = value;
                NotifyOfPropertyChange(() => RequestedBy);
            }
        }
        /// <summary>
        /// GetDataFromReturnRequestVO takes the name from the service's confirmByName, while
        /// GetDataForReturnRequestList looks it up in the staff list.
        /// </summary>
        public string ConfirmedByCode { get; set; }
        public string ConfirmedByName { get; set; }
        public string Status
        {
            get { return this._status; }
            set
            {
                this._status = value;
                NotifyOfPropertyChange(() => Status);
            }
        }
        public int LatestStatusCode { get; set; }
        public int StatusCode
        {
            get { return this._statusCode; }
            set
            {
                this._statusCode = value;
                NotifyOfPropertyChange(() => StatusCode);
            }
        }



        public categoryVO ReasonCode
        {
            get { return this._reasonCode; }
            set
            {
                this._reasonCode = value;
                NotifyOfPropertyChange(() => ReasonCode);
            }
        }

        public BindableCollection<ReturnRequestDetailDTO> ReturnList
        {
            get { return this._returnList; }
            set
            {
                this._returnList = value;
                NotifyOfPropertyChange(() => ReturnList);
            }
        }

        public BindableCollection<ReturnRequestDetailDTO> ExchangeList
        {
            get { return this._exchangeList; }
            set
            {
                this._exchangeList = value;
                NotifyOfPropertyChange(() => ExchangeList);
            }
        }

        public typeVO ReturnType
        {
            get { return this._returnType; }
            set
            {
                this._returnType = value;
                NotifyOfPropertyChange(() => ReturnType);
            }
        }

        public long NextApprovalID
        {
            get { return this._nextApprovalID; }
            set
            {
                this._nextApprovalID = value;
                NotifyOfPropertyChange(() => NextApprovalID);
            }
        }

        public string NextApprovalCode
        {
            get { return this._nextApprovalCode; }
            set
            {
                this._nextApprovalCode = value;
                NotifyOfPropertyChange(() => NextApprovalCode);
            }
        }

        public string NextApprovalName
        {
            get { return this._nextApprovalName; }
            set
            {
                this._nextApprovalName = value;
                NotifyOfPropertyChange(() => NextApprovalName);
            }
        }

        public string NextApproverStaffCodeAndName { get; set; }

        public long RejectedApprovalID
        {
            get { return this._rejectedApprovalID; }
            set
            {
                this._rejectedApprovalID = value;
                NotifyOfPropertyChange(() => RejectedApprovalID);
            }
        }

        public string RejectedApprovalCode
        {
            get { return this._rejectedApprovalCode; }
            set
            {
                this._rejectedApprovalCode = value;
                NotifyOfPropertyChange(() => RejectedApprovalCode);
            }
        }

        public string RejectedApprovalName
        {
            get { return this._rejectedApprovalName; }
            set
            {
                this._rejectedApprovalName = value;
                NotifyOfPropertyChange(() => RejectedApprovalName);
            }
        }

        public string RejectedApproverStaffCodeAndName { get; set; }

        public string RejectedApprovalComment
        {
            get { return this._rejectedApprovalComment; }
            set
            {
                this._rejectedApprovalComment = value;
                NotifyOfPropertyChange(() => RejectedApprovalComment);
            }
        }
        #endregion

        #endregion

        #region Method

        /// <summary>
        /// Convert ReturnRequestDTO to ReturnRequestVO
        /// </summary>
        /// <param name="StaffList"></param>
        /// <returns>returnRequestVO</returns>
        public returnRequestVO PutReturnRequestVO(BindableCollection<staffVO> StaffList)
        {
            // Preconditions: RequestedDate must have a value, because .Value throws otherwise.
            // Counter, RequestedBy, ReturnList, ExchangeList and ReturnType must be non-null,
            // since each is dereferenced without a check.
            LogUtil.WriteLog("BEGIN PutReturnRequestVO", LogCategory.General, TraceEventType.Information);

            returnRequestVO returnRequestVO = new returnRequestVO();

            if (string.IsNullOrEmpty(ReturnRequestNo))
            {
                returnRequestVO.requestNumber = ReturnRequestNo;
            }

            // updateDate is always today's date at midnight local time, not the UpdateDate
            // property; the paired Specified flag marks the value as present.
            returnRequestVO.updateDateSpecified = true;
            returnRequestVO.updateDate = DateTime.Today;

            returnRequestVO.createdDate = RequestedDate.Value;
            returnRequestVO.createdDateSpecified = true;

            returnRequestVO.counterCode = Counter.inventoryCode;

            returnRequestVO.requesterCode = RequestedBy.staffCode;

            returnRequestVO.statusSpecified = true;


            returnRequestVO.requestNumber = ReturnRequestNo;
            // status is sent as the raw StatusCode; the display name in Status is not sent.
            returnRequestVO.status = StatusCode;

            if (ReasonCode != null)
            {
                // Without a selected reason, reasonCode stays at its default.
                returnRequestVO.reasonCode = ReasonCode.Code;
            }

                

            //CreateNextApproval
            if (!string.IsNullOrEmpty(NextApprovalCode))
            {
                // approvalIdSpecified is set even when NextApprovalID is 0; the approval carries
                // the request number as its referenced document.
                returnRequestVO.nextApproval = new approvalVO
                {
                    approvalId = this.NextApprovalID,
                    approvalIdSpecified = true,
                    approverCode = this.NextApprovalCode,
                    refDocNumber = this.ReturnRequestNo,
                };
            }
            //Create RejectedApproval
            if (!string.IsNullOrEmpty(RejectedApprovalCode))
            {
                returnRequestVO.rejectedApproval = new approvalVO
                {
                    approvalId = this.RejectedApprovalID,
                    approvalIdSpecified = true,
                    approverCode = this.RejectedApprovalCode,
                    refDocNumber = this.ReturnRequestNo,
                    comment = this.RejectedApprovalComment
                };
            }

            // returnRequestId is always copied but is flagged as specified only when positive, so
            // a new request with id 0 goes out without the flag.
            returnRequestVO.returnRequestId = ReturnRequestId;
            if (ReturnRequestId > 0)
                returnRequestVO.returnRequestIdSpecified = true;

            // Both lists become arrays in their current order; an empty list gives an empty array.
            returnRequestVO.returnList = ReturnList.Select(x => { return x.PutReturnRequestDetailVO(false); }).ToArray();

            returnRequestVO.exchangeList = ExchangeList.Select(x => { return x.PutReturnRequestDetailVO(true); }).ToArray();

            // Only return lines get the request-level return type; exchange lines keep what
            // PutReturnRequestDetailVO set. Example: ReturnType.code "2" sets returnType 2 on each
            // line. A code that does not parse leaves returnType as it was, yet
            // returnTypeSpecified is still set to true.
            foreach (var item in returnRequestVO.returnList)
            {
                int ttype;
                if (Int32.TryParse(this.ReturnType.code, out ttype))
                {
                    item.returnType = ttype;

                }
                item.returnTypeSpecified = true;
            }

            returnRequestVO.requestNumber = ReturnRequestNo;

            LogUtil.WriteLog("END PutReturnRequestVO", LogCategory.General, TraceEventType.Information);
            return returnRequestVO;
        }

        /// <summary>
        /// Get Data From return request VO
        /// </summary>
        /// <param name="returnRequVO"></param>
        /// <param name="StaffList"></param>
        /// <param name="CounterList"></param>
        /// <param name="RequestStatusList"></param>
        public void GetDataFromReturnRequestVO(returnRequestVO returnRequVO, BindableCollection<staffVO> StaffList, BindableCollection<inventoryVO> CounterList, typeVO[] RequestStatusList, BindableCollection<categoryVO> Reasons,BindableCollection<typeVO> returnTypes)
        {
            // Copies header fields from the service object and resolves display values against the
            // lookup collections. Staff and counter lists may be null or empty, in which case
            // those names are not set, but Reasons and returnTypes are queried without a null
            // check.
            LogUtil.WriteLog("BEGIN GetDataFromReturnRequestVO", LogCategory.General, TraceEventType.Information);
            returnRequestVO returnReqVO = new returnRequestVO();
            int returnTypeCode = 0;
            returnReqVO = returnRequVO;

            this.RequestedDate = returnReqVO.createdDate;
            this.ReturnRequestNo = returnReqVO.requestNumber;
            this.ReturnRequestId = returnReqVO.returnRequestId;
            this.UpdateDate = returnRequVO.updateDate;

            this.RequestedByCode = returnReqVO.requesterCode;
            // Each staff entry needs a non-null staffCode, since Equals is called on it; the first
            // match wins.
            if (StaffList != null && StaffList.Count > 0)
            {
                staffVO staffItem = StaffList.Where(x => x.staffCode.Equals(returnReqVO.requesterCode)).FirstOrDefault();
                if (staffItem != null)
                    this.RequestedByName = staffItem.staffFullName;
            }

            if (returnReqVO.nextApproval != null)
            {
                NextApprovalID = returnReqVO.nextApproval.approvalId;
                NextApprovalCode = returnReqVO.nextApproval.approverCode;
                NextApprovalName = returnReqVO.nextApproval.approverName;
                // Display text is approver code, a space, then approver name; e.g. "A1" and "B"
                // give "A1 B".
                NextApproverStaffCodeAndName = returnReqVO.nextApproval.approverCode + " " + returnReqVO.nextApproval.approverName;

            }

            if (returnReqVO.rejectedApproval != null)
            {
                RejectedApprovalID = returnReqVO.rejectedApproval.approvalId;
                RejectedApprovalCode = returnReqVO.rejectedApproval.approverCode;
                RejectedApprovalName = returnReqVO.rejectedApproval.approverName;
                // The rejection comment is read from the request's note rather than from the
                // approval object.
                RejectedApprovalComment = returnReqVO.note;
                RejectedApproverStaffCodeAndName = returnReqVO.rejectedApproval.approverCode + " " + returnReqVO.rejectedApproval.approverName;
            }

            // Unlike GetDataForReturnRequestList, the confirmer's name comes straight from the
            // service object.
            this.ConfirmedByCode = returnReqVO.confirmBy;
            this.ConfirmedByName = returnReqVO.confirmByName;
            this.ReturnRequestNo = returnRequVO.requestNumber;
            this.ReturnRequestId = returnRequVO.returnRequestId;

            this.CounterCode = returnReqVO.counterCode;
            if (CounterList != null && CounterList.Count > 0)
            {
                // Counters are matched by counterCode, while the display name comes from
                // inventoryName.
                inventoryVO counterItem = CounterList.Where(x => x.counterCode == returnReqVO.counterCode).FirstOrDefault();
                if (counterItem != null)
                    this.CounterName = counterItem.inventoryName;
            }

            // StatusCode must be set before the line loops below, because each detail line
            // receives it when converted.
            this.StatusCode = returnReqVO.status;

            // No matching reason leaves ReasonCode null; every reason entry needs a non-null Code.
            this.ReasonCode = Reasons.Where(x => x.Code.Equals(returnReqVO.reasonCode)).FirstOrDefault();

            if (RequestStatusList != null && RequestStatusList.Length > 0)
            {
                // The numeric status is compared as text; e.g. status 3 matches the entry whose
                // code is "3".
                var statusItem = RequestStatusList.Where(x => x.code.Equals(returnReqVO.status.ToString())).FirstOrDefault();
                if (statusItem != null)
                    this.Status = statusItem.name;
            }

            // Both line collections are replaced by new instances, so earlier lines are dropped
            // and bindings receive the new collection through the setter's notification.
            this.ReturnList = new BindableCollection<ReturnRequestDetailDTO>();
            if (returnReqVO.returnList != null)
            {
                returnReqVO.returnList.Apply(x =>
                {
                    ReturnRequestDetailDTO returnItem = new ReturnRequestDetailDTO();
                    returnItem.GetDataFromReturnRequestDetailVO(x,StatusCode);
                    this.ReturnList.Add(returnItem);
                    // Records the return type of each line in turn, so after the loop it holds the
                    // last line's value.
                    returnTypeCode = x.returnType;
                });
            }

            this.ExchangeList = new BindableCollection<ReturnRequestDetailDTO>();
            if (returnReqVO.exchangeList != null)
            {
                returnReqVO.exchangeList.Apply(x =>
                {
                    ReturnRequestDetailDTO exchangeItem = new ReturnRequestDetailDTO();
                    exchangeItem.GetDataFromReturnRequestDetailVO(x,StatusCode);
                    this.ExchangeList.Add(exchangeItem);
                });
            }
            // With no return lines, returnTypeCode stays 0 and the lookup searches for code "0";
            // no match leaves ReturnType null.
            this.ReturnType = (returnTypes.Where(x => x.Code.Equals(returnTypeCode.ToString())).FirstOrDefault());
            LogUtil.WriteLog("END GetDataFromReturnRequestVO", LogCategory.General, TraceEventType.Information);
        }


        /// <summary>
        /// Get Data For Return Request List
        /// </summary>
        /// <param name="returnRequVO"></param>
        /// <param name="StaffList"></param>
        /// <param name="CounterList"></param>
        /// <param name="RequestStatusList"></param>
        public void GetDataForReturnRequestList(returnRequestVO returnRequVO, BindableCollection<staffVO> StaffList, inventoryVO[] CounterList, typeVO[] RequestStatusList)
        {
            // Fills only the header fields a list row shows: id, date, number, counter, requester,
            // approvals, confirmer and status. Lines, reason and return type are left untouched.
            // StaffList, CounterList and RequestStatusList must be non-null, as they are queried
            // without a check.
            LogUtil.WriteLog("BEGIN GetDataForReturnRequestList", LogCategory.General, TraceEventType.Information);
            returnRequestVO returnReqVO = new returnRequestVO();

            returnReqVO = returnRequVO;
            this.ReturnRequestId = returnReqVO.returnRequestId;
            this.RequestedDate = returnReqVO.createdDate;
            this.ReturnRequestNo = returnReqVO.requestNumber;

            this.CounterCode = returnReqVO.counterCode;
            inventoryVO counterItem = CounterList.Where(x => x.counterCode == returnReqVO.counterCode).FirstOrDefault();
            if (counterItem != null)
                this.CounterName = counterItem.inventoryName;

            this.RequestedByCode = returnReqVO.requesterCode;
            staffVO staffItem = StaffList.Where(x => x.staffCode.Equals(returnReqVO.requesterCode)).FirstOrDefault();
            if (staffItem != null)
                this.RequestedByName = staffItem.staffFullName;

            if (returnReqVO.nextApproval != null)
            {
                NextApprovalID = returnReqVO.nextApproval.approvalId;
                NextApprovalCode = returnReqVO.nextApproval.approverCode;
                NextApprovalName = returnReqVO.nextApproval.approverName;
                NextApproverStaffCodeAndName = returnReqVO.nextApproval.approverCode + " " + returnReqVO.nextApproval.approverName;
            }

            if (returnReqVO.rejectedApproval != null)
            {
                RejectedApprovalID = returnReqVO.rejectedApproval.approvalId;
                RejectedApprovalCode = returnReqVO.rejectedApproval.approverCode;
                RejectedApprovalName = returnReqVO.rejectedApproval.approverName;
                RejectedApprovalComment = returnReqVO.note;
                RejectedApproverStaffCodeAndName = returnReqVO.rejectedApproval.approverCode + " " + returnReqVO.rejectedApproval.approverName;
            }

            this.ConfirmedByCode = returnReqVO.confirmBy;
            // The confirmer's name is looked up by confirmBy in the same staff list; with no
            // match, ConfirmedByName keeps its earlier value.
            staffItem = StaffList.Where(x => x.staffCode.Equals(returnReqVO.confirmBy)).FirstOrDefault();
            if (staffItem != null)
            { 
                this.ConfirmedByName = staffItem.staffFullName;
            }

            this.StatusCode = returnReqVO.status;
            typeVO statusItem = RequestStatusList.Where(x => x.code.Equals(returnReqVO.status.ToString())).FirstOrDefault();
            if (statusItem != null)
                this.Status = statusItem.name;
        }

        #region IDataErrorInfo

        /// <summary>
        /// Error text of the property that first reported one, kept until that same property is
        /// validated again; _propertyError names that property.
        /// </summary>
        string _error = null;

        /// <summary>
        /// Exposes the remembered error; setting it replaces the text without changing which
        /// property it belongs to.
        /// </summary>
        public string FistError
        {
            get
            {
                return _error;
            }
            set
            {
                _error = value;
            }
        }

        #region GetErrorDelegate
        public delegate string GetErrorDelegate(ReturnRequestDTO sender, String PropertyName); 
        #endregion
        /// <summary>
        /// Callback that supplies the error text for one property; when it is null, every property
        /// validates as correct.
        /// </summary>
        public GetErrorDelegate OnGetError;

        /// <summary>
        /// The object-level error is always null, so only per-property errors reach the view.
        /// </summary>
        public string Error
        {
            get { return null; }
        }
        string _propertyError;
        /// <summary>
        /// Runs the callback for the given property and updates the remembered first error. Trace:
        /// A returns null, so _error stays null and A is recorded; B returns "x", so _error becomes
        /// "x" for B; C's error is then ignored; when B later returns null, _error clears and the
        /// next property checked is recorded.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                string error = null;

                if (OnGetError != null)
                    error = OnGetError(this, columnName);
                if (_error != null)
                {
                    if (columnName.Equals(_propertyError))
                    {
                        _error = error;
                        _propertyError = columnName;
                    }
                }
                else
                {
                    _error = error;
                    _propertyError = columnName;
                }
                return error;
            }
        }
        #endregion
        #endregion

    }
}
