using BriviRen.DBEntity;
using Caliburn.Micro;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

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
    /// so bindings refresh. The requests are the terminal's upload queue, sync_upload_tbl, read
    /// when the report is made and again on each Load.
    /// </summary>
    public class RequestReport : BaseNotifyPropertyChanged
    {
        public ReportType ReportType { get; private set; }
        public BindableCollection<RequestReportDetail> ReportDetail { get; private set; }

        public RequestReport(ReportType p_ReportType)
        {
            ReportType = p_ReportType;
            ReportDetail = new BindableCollection<RequestReportDetail>();
            Load();
        }

        /// <summary>
        /// Reads the queued uploads of this report's kind again, oldest first: the request id is
        /// the row's id and the method its server operation. A queued upload has no expiry and
        /// no retry limit: the sync service posts it on every pass until the server takes it.
        /// Without the database the list stays empty and the failure is logged.
        /// </summary>
        public void Load()
        {
            ReportDetail.Clear();
            try
            {
                using (RmsEntities entities = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
                {
                    var rows = RetryDispatcher.Select(entities.sync_upload_tbl, ReportType)
                        .OrderBy(o => o.created_date)
                        .Select(o => new { o.sync_upload_id, o.url, o.created_date })
                        .ToList();
                    foreach (var row in rows)
                    {
                        ReportDetail.Add(new RequestReportDetail(row.sync_upload_id.ToString(), row.url, row.created_date ?? DateTime.MinValue, DateTime.MaxValue, 0));
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtil.WriteLog(string.Format("Can not read the {0} requests of sync_upload_tbl: {1}", ReportType, ex.Message), LogCategory.Sync, TraceEventType.Error);
            }
            finally
            {
                SQLConnectionManager.CloseSharedConnections();
            }
            NotifyPropertyChanged("ReportDetail");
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

    /// <summary>
    /// The terminal's upload queue, sync_upload_tbl. SyncUploadServices queues each change as a
    /// row; the sync service posts the rows oldest first, removes those the server took and writes
    /// the error on those it did not, which it posts again on its next pass. A row with an error is
    /// a failed request, one without is a remaining request; a row marked deleted is neither.
    /// </summary>
    public static class RetryDispatcher
    {
        /// <summary>
        /// The rows of the queue that a report of the given kind lists.
        /// </summary>
        public static IQueryable<sync_upload_tbl> Select(IQueryable<sync_upload_tbl> rows, ReportType type)
        {
            rows = rows.Where(o => o.delete_flag == false);
            if (type == ReportType.Failed)
            {
                return rows.Where(o => o.error_message != null);
            }
            return rows.Where(o => o.error_message == null);
        }

        /// <summary>
        /// Asks the sync service to run a pass now, as the synchronization screen does: it reads
        /// the force flag of db_server_tbl within seconds and posts the whole queue, oldest first,
        /// so no request goes ahead of one queued before it.
        /// </summary>
        public static void DispatchAll()
        {
            try
            {
                using (RmsEntities entities = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
                {
                    db_server_tbl dbserver = entities.db_server_tbl.FirstOrDefault();
                    if (dbserver != null)
                    {
                        dbserver.force_syn_flag = true;
                        entities.SaveChanges();
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtil.WriteLog(string.Format("Can not ask the sync service to upload the queue: {0}", ex.Message), LogCategory.Sync, TraceEventType.Error);
            }
            finally
            {
                SQLConnectionManager.CloseSharedConnections();
            }
        }

        /// <summary>
        /// Puts failed requests back among the remaining ones by clearing their error.
        /// </summary>
        public static void Requeue(IEnumerable<string> requestIDs)
        {
            Update(requestIDs, false);
        }

        /// <summary>
        /// Takes requests out of the queue for good: they are never posted.
        /// </summary>
        public static void Delete(IEnumerable<string> requestIDs)
        {
            Update(requestIDs, true);
        }

        private static void Update(IEnumerable<string> requestIDs, bool delete)
        {
            List<long> ids = requestIDs.Select(long.Parse).ToList();
            try
            {
                using (RmsEntities entities = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
                {
                    List<sync_upload_tbl> rows = entities.sync_upload_tbl.Where(o => ids.Contains(o.sync_upload_id)).ToList();
                    if (delete)
                    {
                        entities.sync_upload_tbl.RemoveRange(rows);
                    }
                    else
                    {
                        rows.ForEach(o => { o.error_message = null; o.update_date = DateTime.Now; });
                    }
                    entities.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                LogUtil.WriteLog(string.Format("Can not change the requests {0} of sync_upload_tbl: {1}", string.Join(",", ids), ex.Message), LogCategory.Sync, TraceEventType.Error);
            }
            finally
            {
                SQLConnectionManager.CloseSharedConnections();
            }
        }
    }
}
