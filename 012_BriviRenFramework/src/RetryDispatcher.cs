using Caliburn.Micro;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using System;
using System.Collections.Generic;

namespace BriviRen.Framework
{
    /// <summary>
    /// Bindable description of one queued request: id, method name, enqueue and expiry times and
    /// retry limit, each raising change notification.
    /// </summary>
    public class RequestReportDetail : BaseNotifyPropertyChanged
    {
        string _RequestID = string.Empty;
        public string RequestID
        {
            get
            {
                return _RequestID;
            }
            // Id and method name are fixed at construction; the times and retry limit can be
            // changed later.
            private set
            {
                _RequestID = value;
                NotifyPropertyChanged("RequestID");
            }
        }

        string _MethodName = string.Empty;
        public string MethodName
        {
            get
            {
                return _MethodName;
            }
            private set
            {
                _MethodName = value;
                NotifyPropertyChanged("MethodName");
            }
        }

        DateTime _DateTimeEnqueue;

        public DateTime DateTimeEnQueue
        {
            get
            {
                return _DateTimeEnqueue;
            }
            set
            {
                _DateTimeEnqueue = value;
                NotifyPropertyChanged("DateTimeEnQueue");
            }
        }

        DateTime _DateTimeExpired;

        public DateTime DateTimeExpired
        {
            get
            {
                return _DateTimeExpired;
            }
            set
            {
                _DateTimeExpired = value;
                NotifyPropertyChanged("DateTimeExpired");
            }
        }

        int _MaxRetries;
        public int MaxRetries
        {
            get
            {
                return _MaxRetries;
            }
            set
            {
                _MaxRetries = value;
                NotifyPropertyChanged("MaxRetries");
            }
        }

        public RequestReportDetail(string p_strRequestID, string p_strMethodName, DateTime pDateTimeQueue, DateTime pDateTimeExpired, int pMaxRetries)
        {
            RequestID = p_strRequestID;
            MethodName = p_strMethodName;
            DateTimeEnQueue = pDateTimeQueue;
            DateTimeExpired = pDateTimeExpired;
            MaxRetries = pMaxRetries;
        }
    }

    /// <summary>
    /// Bindable list of request details for one ReportType; each change also raises "ReportDetail"
    /// so bindings refresh.
    /// </summary>
    public class RequestReport : BaseNotifyPropertyChanged
    {
        public ReportType ReportType { get; private set; }
        public BindableCollection<RequestReportDetail> ReportDetail { get; private set; }

        public RequestReport(ReportType p_ReportType)
        {
            ReportType = p_ReportType;
            ReportDetail = new BindableCollection<RequestReportDetail>();
        }
        public void AddDetail(RequestReportDetail p_Detail)
        {
            ReportDetail.Add(p_Detail);
            NotifyPropertyChanged("ReportDetail");
        }
        public void RemoveDetail(RequestReportDetail p_Detail)
        {
            if (ReportDetail != null)
            {
                ReportDetail.Remove(p_Detail);
                NotifyPropertyChanged("ReportDetail");
            }
        }
        public void RemoveDetail(string p_strRequestID)
        {
            if (ReportDetail != null)
            {
                // Removes only the first detail with a matching id; the loop breaks at once, so
                // modifying the collection mid-enumeration does not throw.
                foreach (RequestReportDetail objDetail in ReportDetail)
                {
                    if (objDetail.RequestID.Equals(p_strRequestID))
                    {
                        ReportDetail.Remove(objDetail);
                        break;
                    }
                }

                // Raised even when no detail matched.
                NotifyPropertyChanged("ReportDetail");
            }
        }

    }
}
