/*
 * Holds the header fields of an inventory transfer (source and destination inventory, author,
 * approver, date, comment, status) as a Caliburn screen for data binding. Each editable field has
 * a CanSet flag fixed by the constructor; a setter drops the new value when its flag is false but
 * still raises change notification, so the bound control reads the kept value back. Picking a
 * counter filters FullInventoryListFrom or FullInventoryListTo into the bindable inventory list
 * for that side, so callers fill the full lists and counter lists before LoadCounterFromInventory
 * or any counter selection. The longer constructor also reads the approval-flow setting from the
 * master-data service and, depending on the status code, shows the next or the rejected approver.
 * Validation text comes from the OnGetError delegate through IDataErrorInfo.
 */
using Caliburn.Micro;
using BriviRen.Framework;
using BriviRen.Language;
using BriviRen.Report.Template;
using BriviRen.Services;
using BriviRen.Services.MasterDataServices;
using BriviRen.Transformer;
using BriviRen.WSProxy.WcfInventoryService;
using BriviRen.WSProxy.WcfUserService;
using approvalVO = BriviRen.WSProxy.WcfInventoryService.approvalVO;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Threading;


namespace MivoLix.Views.Inventory
{
    public class InventoryTransferHeader : Screen,IDataErrorInfo
    {
        private inventoryVO _DestinationInventory;
        private inventoryVO _SourceInventory;
        private staffVO _Author;
        private staffVO _approver;
        private approvalVO _NextApprover;
        private approvalVO _RejectedApprover;

        private string _Date;
        private string _Comment;
        /// <summary>
        /// The status name is only displayed, while the numeric code decides in the longer
        /// constructor which approver label is shown.
        /// </summary>
        private string _StatusOfTransferRequest;
        private int _StatusOfTransferRequestCode;
        private string _RejectionComment;
        private inventoryVO[] _InventoriesList;
        private string _CodeNameSourceInventory;
        private string _CodeNameDestinationInventory;
        private string _DisplayedAuthorName;

        /// <summary>
        /// Unfiltered inventory lists that the counter selections filter; a side's list must be
        /// non-null before a non-null counter is selected on that side, or Enumerable.Where throws
        /// ArgumentNullException.
        /// </summary>
        public List<inventoryVO> FullInventoryListFrom;
        public List<inventoryVO> FullInventoryListTo;


        private BindableCollection<inventoryVO> _InventoriesListFrom;
        private BindableCollection<inventoryVO> _InventoriesListTo;
        /// <summary>
        /// Counters are held as inventoryVO items and matched to inventories only by counterCode.
        /// </summary>
        private BindableCollection<inventoryVO> counterListFrom;
        private inventoryVO selectedCounterListFrom;
        private BindableCollection<inventoryVO> counterListTo;
        private inventoryVO selectedCounterListTo;

        private staffVO[] _approversList;
        private staffVO[] _StaffsList;

        private long totalTransferQtyDefault;
        private bool _canShowApprover;
        private bool _canShowNextApproverLbl;
        private bool _canShowRejectedApproverLbl;

        /// <summary>
        /// Returns the error text for a property name, or null when that property has no error.
        /// </summary>
        public delegate String GetErrorDelegate (string PropertyName);
        public GetErrorDelegate OnGetError;
        /// <summary>
        /// Assigns the backing fields directly rather than through the property setters, so the
        /// initial values are kept even when their CanSet flag is false, and no change notification
        /// is raised for them.
        /// </summary>
        public InventoryTransferHeader(inventoryVO p_SrcInventory, bool p_CanSetSrcInventory,
                                        inventoryVO p_DestInventory, bool p_CanSetDestInventory,
                                        string p_TransferNo, staffVO p_Author, bool p_CanSetAuthor,
                                        string p_Date, bool p_CanSetDate, staffVO p_Approver, bool p_CanSetApprover, bool p_CanShowApprover,
                                        string p_Comment, bool p_CanSetComment)
        {
            _SourceInventory = p_SrcInventory;
            CanSetSourceInventory = p_CanSetSrcInventory;
            if (p_SrcInventory != null)
            {
                // The display text starts as the value object's own code name, so it shows before
                // the CodeNameSourceInventory setter ever runs.
                _CodeNameSourceInventory = p_SrcInventory.inventoryCodeName;
            }

            _DestinationInventory = p_DestInventory;
            CanSetDestinationInventory = p_CanSetDestInventory;
            if (p_DestInventory != null)
            {
                _CodeNameDestinationInventory = p_DestInventory.inventoryCodeName;
            }

            TransferNo = p_TransferNo;
            _Author = p_Author;
            CanSetAuthor = p_CanSetAuthor;

            _Date = p_Date;
            CanSetDate = p_CanSetDate;

            _Comment = p_Comment;
            CanSetComment = p_CanSetComment;


            _approver = p_Approver;
            CanSetApprover = p_CanSetApprover;
            // The transfer comment flag is always the inverse of p_CanSetComment.
            CanSetTransferComment = ! p_CanSetComment;

            CanShowApprover = p_CanShowApprover;
        }

        /// <summary>
        /// Selects, on each side, the counter whose counterCode equals the current inventory's; the
        /// SelectedCounterList setters then refilter the inventory lists. If no counter matches,
        /// FirstOrDefault gives null and that side's inventory list stays as it was. Every counter
        /// in the lists needs a non-null counterCode, because Equals is called on it.
        /// </summary>
        public void LoadCounterFromInventory()
        {
            if ((_SourceInventory != null) && (counterListFrom != null))
            {
                SelectedCounterListFrom = counterListFrom.Where(x => x.counterCode.Equals(_SourceInventory.counterCode)).FirstOrDefault();
            }

            if ((_DestinationInventory != null) && (counterListTo != null))
            {
                SelectedCounterListTo = counterListTo.Where(x => x.counterCode.Equals(_DestinationInventory.counterCode)).FirstOrDefault();
            }
        }


        /// <summary>
        /// Sets the same fields as the shorter constructor, then adds the status and, only when the
        /// approval flow is active, the rejection comment and one approver label.
        /// </summary>
        public InventoryTransferHeader(inventoryVO p_SrcInventory, bool p_CanSetSrcInventory,
                                        inventoryVO p_DestInventory, bool p_CanSetDestInventory,
                                        string p_TransferNo, staffVO p_Author, bool p_CanSetAuthor,
                                        string p_Date, bool p_CanSetDate, staffVO p_Approver, bool p_CanSetApprover, bool p_CanShowApprover,
                                        string p_Comment, bool p_CanSetComment,
                                        int p_TransferRequestStatusCode, string p_TransferRequestStatusName,
                                        approvalVO p_NextApprover, approvalVO p_RejectedApprover, string p_RejectionComment)
        {
            _SourceInventory = p_SrcInventory;
            CanSetSourceInventory = p_CanSetSrcInventory;
            if (p_SrcInventory != null)
            {
                _CodeNameSourceInventory = p_SrcInventory.inventoryCodeName;
            }

            _DestinationInventory = p_DestInventory;
            CanSetDestinationInventory = p_CanSetDestInventory;
            if (p_DestInventory != null)
            {
                _CodeNameDestinationInventory = p_DestInventory.inventoryCodeName;
            }

            TransferNo = p_TransferNo;
            _Author = p_Author;
            CanSetAuthor = p_CanSetAuthor;

            _Date = p_Date;
            CanSetDate = p_CanSetDate;

            _Comment = p_Comment;
            CanSetComment = p_CanSetComment;


            _approver = p_Approver;
            CanSetApprover = p_CanSetApprover;

            CanSetTransferComment = ! p_CanSetComment;

            CanShowApprover = p_CanShowApprover;

            // These go through the property setters, so they raise notifications even though
            // nothing is bound yet.
            StatusOfTransferRequestCode = p_TransferRequestStatusCode;
            StatusOfTransferRequest = p_TransferRequestStatusName;

            // Both labels start hidden so that only the case matched below can show one.
            this.CanShowNextApproverLbl = false;
            this.CanShowRejectedApproverLbl = false;
            // Calls the master-data service during construction, so the container must be set up
            // before this object is created; when the flag is false, the rejection comment and
            // both approvers passed in are ignored.
            if (this.GetApprovalFlowFlag() == true)
            {
                if (p_RejectionComment != null)
                {
                    _RejectionComment = p_RejectionComment;
                }

                // Only codes 5 and 3 show a label: for example code 5 with a non-null
                // p_NextApprover shows the next approver, while code 5 with a null one leaves both
                // labels hidden; any other code shows neither.
                switch (StatusOfTransferRequestCode)
                {
                    case 5:
                        if (p_NextApprover != null)
                        {
                            
                            _NextApprover = p_NextApprover;
                            this.CanShowNextApproverLbl = true;
                        }

                        break;
                    case 3:
                        if (p_RejectedApprover != null)
                        {
                            _RejectedApprover = p_RejectedApprover;
                            this.CanShowRejectedApproverLbl = true;
                        }
                        break;
                }

            }
        }
        /// <summary>
        /// When CanSetDate is false the new value is dropped, but the notification still makes a
        /// bound control read the old date back.
        /// </summary>
        public string Date
        {
            get { return _Date; }
            set
            {
                if (CanSetDate)
                {
                    _Date = value;
                }
                NotifyOfPropertyChange(() => Date);
            }
        }

        public bool CanSetDate
        {
            get;
            protected set;
        }
        
        public inventoryVO SourceInventory
        {
            get
            {
                return _SourceInventory;
            }
            set
            {
                
                if (CanSetSourceInventory)
                {
                    _SourceInventory = value;
                }
                NotifyOfPropertyChange(() => SourceInventory);                
            }
        }

       

        /// <summary>
        /// Stores the typed text at once, then queues a rewrite on the current thread's dispatcher
        /// that runs after the binding update finishes: with an inventory selected the text becomes
        /// code + " - " + name (code "A1", name "Main" gives "A1 - Main"); otherwise the typed text
        /// is trimmed. It must be set on a thread whose dispatcher is running, or the queued
        /// rewrite never runs.
        /// </summary>
        public string CodeNameSourceInventory
        {
            get
            {
                return _CodeNameSourceInventory;
            }
            set
            {
                _CodeNameSourceInventory = value;

                Dispatcher.CurrentDispatcher.BeginInvoke(
                    new System.Action(delegate
                    {
                        if (_SourceInventory != null)
                        {
                            _CodeNameSourceInventory = _SourceInventory.inventoryCode + " - " + _SourceInventory.inventoryName;
                        }
                        else if (_CodeNameSourceInventory != null)
                        {
                            _CodeNameSourceInventory = _CodeNameSourceInventory.Trim();
                        }
                        NotifyOfPropertyChange(() => CodeNameSourceInventory);
                    }));
            }
        }

        public bool CanSetSourceInventory
        {
            get;
            protected set;
        }

        public inventoryVO DestinationInventory
        {
            get
            {
                return _DestinationInventory;
            }
            set
            {

                if (CanSetDestinationInventory)
                {
                    _DestinationInventory = value;
                }

                NotifyOfPropertyChange(() => DestinationInventory);
                
            }
        }

        /// <summary>
        /// Same deferred rewrite as CodeNameSourceInventory, using the destination inventory.
        /// </summary>
        public string CodeNameDestinationInventory
        {
            get
            {
                return _CodeNameDestinationInventory;
            }
            set
            {
                _CodeNameDestinationInventory = value;

                Dispatcher.CurrentDispatcher.BeginInvoke(
                    new System.Action(delegate
                    {
                        if (_DestinationInventory != null)
                        {
                            _CodeNameDestinationInventory = _DestinationInventory.inventoryCode + " - " + _DestinationInventory.inventoryName;
                        }
                        else if (_CodeNameDestinationInventory != null)
                        {
                            _CodeNameDestinationInventory = _CodeNameDestinationInventory.Trim();
                        }
                        NotifyOfPropertyChange(() => CodeNameDestinationInventory);
                    }));
            }
        }

        public bool CanSetDestinationInventory
        {
            get;
            protected set;
        }
        /// <summary>
        /// The value is kept only when CanSetAuthor is true; the notification is raised either way.
        /// </summary>
        public staffVO Author
        {
            get
            {
                return _Author;
            }
            set
            {
                if (CanSetAuthor)
                {
                    _Author = value;
                }

                NotifyOfPropertyChange(() => Author);
                
            }
        }

        /// <summary>
        /// The value is kept only when CanSetApprover is true; the notification is raised either
        /// way.
        /// </summary>
        public staffVO Approver
        {
            get
            {
                return _approver;
            }
            set
            {
                if(CanSetApprover)
                {
                    _approver = value;
                }

                NotifyOfPropertyChange(() => Approver);
                
            }
        }


        /// <summary>
        /// Unlike the editable fields, NextApprover and RejectedApprover have no CanSet guard and
        /// always accept the new value.
        /// </summary>
        public approvalVO NextApprover
        {
            get
            {
                return _NextApprover;
            }
            set
            {
                _NextApprover = value;

                NotifyOfPropertyChange(() => NextApprover);
            }
        }

        public approvalVO RejectedApprover
        {
            get
            {
                return _RejectedApprover;
            }
            set
            {
                _RejectedApprover = value;

                NotifyOfPropertyChange(() => RejectedApprover);
            }
        }


        /// <summary>
        /// While Author is set, each get overwrites the cached name with Author.staffCodeName, so a
        /// name given through the setter is returned only while Author is null.
        /// </summary>
        public string DisplayedAuthorName
        {
            get
            {

                if (Author != null)
                {
                    return _DisplayedAuthorName = Author.staffCodeName;
                }

                return _DisplayedAuthorName;
            }
            set
            {
                if (CanSetAuthor)
                {
                    _DisplayedAuthorName = value;
                }

                NotifyOfPropertyChange(() => Author);
            }
        }



        public bool CanSetAuthor
        {
            get;
            protected set;
        }

        public bool CanSetApprover
        {
            get;
            protected set;
        }



        /// <summary>
        /// Set only by the constructors and raises no notification, so it does not change after
        /// construction.
        /// </summary>
        public string TransferNo
        {
            get;
            protected set;
        }

        public string StatusOfTransferRequest
        {
            get { return _StatusOfTransferRequest; }
            set
            {
                _StatusOfTransferRequest = value;                
                NotifyOfPropertyChange(() => StatusOfTransferRequest);
            }
        }

        public int StatusOfTransferRequestCode
        {
            get { return _StatusOfTransferRequestCode; }
            set
            {
                _StatusOfTransferRequestCode = value;
                NotifyOfPropertyChange(() => StatusOfTransferRequestCode);
            }
        }

        public string Comment
        {
            get { return _Comment; }
            set
            {
                // With the flags as the constructors set them, one of the two is true, so the
                // comment is stored whatever p_CanSetComment was; only a subclass using the
                // protected setters can make both false.
                if (CanSetComment || CanSetTransferComment)
                {
                    _Comment = value;
                }
                NotifyOfPropertyChange(() => Comment);
            }
        }

        /// <summary>
        /// Set only by the longer constructor when the approval flow is active, or directly through
        /// this setter.
        /// </summary>
        public string RejectionComment
        {
            get { return _RejectionComment; }
            set
            {                
                _RejectionComment = value;
                NotifyOfPropertyChange(() => RejectionComment);
            }
        }

        public bool CanSetComment
        {
            get;
            protected set;
        }

        public bool CanSetTransferComment
        {
            get;
            protected set;
        }

        /// <summary>
        /// Filled by the counter selection setters with the inventories of the chosen counter,
        /// replacing the whole collection each time.
        /// </summary>
        public BindableCollection<inventoryVO> InventoriesListFrom
        {
            get { return _InventoriesListFrom; }
            set { _InventoriesListFrom = value;
                NotifyOfPropertyChange(() => InventoriesListFrom);
            }
        }

        public BindableCollection<inventoryVO> InventoriesListTo
        {
            get { return _InventoriesListTo; }
            set { _InventoriesListTo = value;
                NotifyOfPropertyChange(() => InventoriesListTo);
            }
        }

        public BindableCollection<inventoryVO> CounterListFrom
        {
            get { return counterListFrom; }
            set
            {
                counterListFrom = value;
                NotifyOfPropertyChange(() => CounterListFrom);
            }
        }

        /// <summary>
        /// Each non-null selection replaces InventoriesListFrom with the FullInventoryListFrom
        /// items that have the same counterCode; setting null keeps the previous list.
        /// </summary>
        public inventoryVO SelectedCounterListFrom
        {
            get
            {
                return selectedCounterListFrom;
            }
            set
            {
                selectedCounterListFrom = value;
                NotifyOfPropertyChange(() => SelectedCounterListFrom);
                if (selectedCounterListFrom != null)
                {
                    InventoriesListFrom = new BindableCollection<inventoryVO>(FullInventoryListFrom.Where(x => x.counterCode.Equals(selectedCounterListFrom.counterCode)));
                }
            }
        }

        public BindableCollection<inventoryVO> CounterListTo
        {
            get { return counterListTo; }
            set
            {
                counterListTo = value;
                NotifyOfPropertyChange(() => CounterListTo);
            }
        }

        /// <summary>
        /// Same filtering as SelectedCounterListFrom, applied to FullInventoryListTo and
        /// InventoriesListTo.
        /// </summary>
        public inventoryVO SelectedCounterListTo
        {
            get
            {
                return selectedCounterListTo;
            }
            set
            {
                selectedCounterListTo = value;
                NotifyOfPropertyChange(() => SelectedCounterListTo);
                if (selectedCounterListTo != null)
                {
                    InventoriesListTo = new BindableCollection<inventoryVO>(FullInventoryListTo.Where(x => x.counterCode.Equals(selectedCounterListTo.counterCode)));
                }
            }
        }

        public staffVO[] ApproversList
        {
            get { return _approversList; }
            set { _approversList = value;
                NotifyOfPropertyChange(() => ApproversList);
            }
        }

        public staffVO[] StaffsList
        {
            get { return _StaffsList; }
            set { _StaffsList = value;
                NotifyOfPropertyChange(() => StaffsList);
            }
        }

        public long TotalTransferQtyDefault
        {
            get { return totalTransferQtyDefault; }
            set { totalTransferQtyDefault = value;
                NotifyOfPropertyChange(() => TotalTransferQtyDefault);
            }
        }

        /// <summary>
        /// Public setter, so the approver's visibility can change after construction, unlike the
        /// CanSet flags.
        /// </summary>
        public bool CanShowApprover
        {
            get { return _canShowApprover; }
            set { _canShowApprover = value;
                NotifyOfPropertyChange(() => CanShowApprover);
            }
        }


        public bool CanShowNextApproverLbl
        {
            get { return _canShowNextApproverLbl; }
            set
            {
                _canShowNextApproverLbl = value;
                NotifyOfPropertyChange(() => CanShowNextApproverLbl);
            }
        }

        public bool CanShowRejectedApproverLbl
        {
            get { return _canShowRejectedApproverLbl; }
            set
            {
                _canShowRejectedApproverLbl = value;
                NotifyOfPropertyChange(() => CanShowRejectedApproverLbl);
            }
        }

        /// <summary>
        /// This function will check whether the approval flow process is active or not.
        /// </summary>
        /// <returns>True if the flag is active, False is vise versa</returns>
        private Boolean GetApprovalFlowFlag()
        {
            // Resolves the service from the container on each call and reads the
            // "transfer_approval_flag" setting, with no caching.
            ISSMMasterDataService mds = CALDAVIOUnityContainer.Current.GetInstance<CALDAVIOMasterDataService>();
            return mds.GetConfigBooleanByKey("transfer_approval_flag");
        }

        /// <summary>
        /// No object-level error is reported; validation is per property only.
        /// </summary>
        string IDataErrorInfo.Error
        {
            get { return null; }
        }

        /// <summary>
        /// WPF calls this for each bound property; with no OnGetError handler attached, every
        /// property counts as valid.
        /// </summary>
        string IDataErrorInfo.this[string propertyName]
        {
            get
            {
                string result = null;

                if (OnGetError != null)
                {
                    result = OnGetError(propertyName);
                }

                return result;
            }
        }


        // End of property functions
    }
}
