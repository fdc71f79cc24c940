/*
 * Holds one return request's data for display in bound views. Every property except
 * ReturnRequestID raises a change notification with its own name on each set, so a bound view
 * updates when a value is assigned.
 */
using System;
using BriviRen.Services.Models;

namespace MivoLix.Views.StockInventory.TransferRequest
{
    public class ReturnRequestVO : NotifyPropertyChangedBase
    {   

        /// <summary>
        /// An auto-property that raises no change notification, so a binding does not see later
        /// assignments.
        /// </summary>
        public string ReturnRequestID { get; set; }
        
        /// <summary>
        /// The backing fields are public, and assigning one directly skips RaisePropertyChanged, so
        /// a bound view keeps showing the old value.
        /// </summary>
        public DateTime _requestedDate;
        public DateTime RequestedDate
        {
            get
            { return _requestedDate; }
            set
            {
                _requestedDate = value;
                RaisePropertyChanged("RequestedDate");
            }
        }

        public string _returnRequestNo;
        public string ReturnRequestNo
        {
            get
            { return _returnRequestNo; }
            set
            {
                _returnRequestNo = value;
                RaisePropertyChanged("ReturnRequestNo");
            }
        }

        public string _counter;
        public string Counter
        {
            get
            { return _counter; }
            set
            {
                _counter = value;
                RaisePropertyChanged("Counter");
            }
        }

        public string _requestedBy;
        public string RequestedBy
        {
            get
            { return _requestedBy; }
            set
            {
                _requestedBy = value;
                RaisePropertyChanged("RequestedBy");
            }
        }

        public string _approveBy;
        public string ApproveBy
        {
            get
            { return _approveBy; }
            set
            {
                _approveBy = value;
                RaisePropertyChanged("ApproveBy");
            }
        }

        public string _status;
        public string Status
        {
            get
            { return _status; }
            set
            {
                _status = value;
                RaisePropertyChanged("Status");
            }
        }

    }
}
