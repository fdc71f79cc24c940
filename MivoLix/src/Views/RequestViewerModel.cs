using System;
using System.Windows;
using System.Collections.Generic;
using System.Collections;
using System.Linq;

using Microsoft.Practices.SmartClient.DisconnectedAgent;
using Caliburn.Micro;

using BriviRen.Framework;
using BriviRen.Report;

using MivoLix;
using BriviRen.Security;

namespace MivoLix.Views
{
    class RequestViewerModel : Screen
    {
        #region Property

        /// <summary>
        /// Store a reference of the common services provider.
        /// </summary>
        CALDAVIOCommonServicesProvider CommonService;

        /// <summary>
        /// Gets or sets the report of failed requests.
        /// </summary>
        public RequestReport Failed { get; set; }
        /// <summary>
        /// Gets or sets the report of remaining requests.
        /// </summary>
        public RequestReport Remaining { get; set; }

        #endregion

        #region Constructor

        public RequestViewerModel()
        {
            CommonService = CALDAVIOCommonServicesProvider.Current;
            // Without a services provider, Failed and Remaining stay null. RefreshList is skipped
            // because it would throw on them, and both Can properties then report false.
            if (CommonService != null)
            {
                Failed = new RequestReport(ReportType.Failed);
                Remaining = new RequestReport(ReportType.Remaining);
                RefreshList();
            }
            NotifyOfPropertyChange(() => CanDispatchRequest);
            NotifyOfPropertyChange(() => CanEnqueueRequest);
        }

        #endregion
        #region Events

        /// <summary>
        /// Ensures that the view model can close.
        /// </summary>
        /// <param name="callback">The result handler.</param>
        public override void CanClose(Action<Boolean> callback)
        {
            // Closing is never vetoed, even while requests remain queued.
            callback(true);
        }

        /// <summary>
        /// Add a client-side Event Handler for RequestEnqueued event of DeadLetterQueue.
        /// </summary>
        /// <param name="sender">The object that is initiating this event.</param>
        /// <param name="e">Event data for the Request</param>
        void DeadLetterQueue_RequestEnqueued(object sender, RequestEnqueuedEventArgs e)
        {
            RefreshList();
        }

        /// <summary>
        /// Add a client-side Event Handler for RequestEnqueued event of RequestQueue.
        /// </summary>
        /// <param name="sender">The object that is initiating this event.</param>
        /// <param name="e">Event data for the Request</param>
        void RequestQueue_RequestEnqueued(object sender, RequestEnqueuedEventArgs e)
        {
            RefreshList();
        }

        /// <summary>
        /// Add a client-side Event Handler for RequestDispatched event of RequestManager.
        /// </summary>
        /// <param name="sender">The object that is initiating this event.</param>
        /// <param name="e">Event data for the Request</param>
        void RequestManager_RequestDispatched(object sender, RequestDispatchedEventArgs e)
        {
            RefreshList();
        }

        /// <summary>
        /// Invoke user control refresh list
        /// </summary>
        private void RefreshList()
        {
            try
            {
                // Reads both reports from the upload queue again and then raises change notices so
                // the button states and bound lists update. Any exception, including null reports,
                // is swallowed so an event handler cannot crash the view.
                Failed.Load();
                Remaining.Load();
                NotifyOfPropertyChange(() => CanDispatchRequest);
                NotifyOfPropertyChange(() => CanEnqueueRequest);
                NotifyOfPropertyChange(() => CanDeleteRequest);
                NotifyOfPropertyChange(() => Failed);
                NotifyOfPropertyChange(() => Remaining);
            }
            catch (Exception)
            {
            }

        }

        /// <summary>
        /// Called when the dispatch request button is clicked.
        /// </summary>
        /// <param name="p_selectedList">The selected requests.</param>
        public void DispatchRequest(IList p_selectedList)
        {
            // A null or empty selection skips the loop, but the lists are still refreshed. The
            // service posts the whole queue in order, so dispatching asks it for a pass now.
            if (p_selectedList != null && p_selectedList.Count > 0)
            {
                for (int i = 0; i < p_selectedList.Count; i++)
                {
                    var value = (RequestReportDetail)p_selectedList[i];
                }
                RetryDispatcher.DispatchAll();
            }
            RefreshList();
        }
        
        /// <summary>
        /// Called when the delete request button is clicked.
        /// </summary>
        /// <param name="p_selectedList">The selected requests.</param>
        public void DeleteRequest(IList p_selectedList)
        {
            if (p_selectedList != null && p_selectedList.Count > 0)
            {
                string messageString = LanguageDOM.GetLanguageInstance((System.Windows.Data.XmlDataProvider)Application.Current.Resources["Language"]).GetLanguageByTagName("Message_Warning_Delete_Request");
                string messageCaption = LanguageDOM.GetLanguageInstance((System.Windows.Data.XmlDataProvider)Application.Current.Resources["Language"]).GetLanguageByTagName("Message_WarningCaption");
                // Deletion runs only after an explicit Yes. Any other answer returns early without
                // refreshing.
                MessageBoxResult result = BriviRen.UserCtrls.DialogHelper.DialogHelper.ShowMessage(messageString, messageCaption, MessageBoxButton.YesNo, MessageBoxImage.Question);
                if (result != MessageBoxResult.Yes)
                    return;

                List<string> requestIDs = new List<string>();
                for (int i = 0; i < p_selectedList.Count; i++)
                {
                    var value = (RequestReportDetail)p_selectedList[i];
                    requestIDs.Add(value.RequestID);
                }
                RetryDispatcher.Delete(requestIDs);
            }
            RefreshList();
        }

        /// <summary>
        /// Gets a value indicating whether the dispatch request can be performed.
        /// </summary>
        public bool CanDispatchRequest
        {
            get
            {
                // Dispatch needs at least one remaining request. A missing report or detail list
                // counts as empty.
                if (Remaining == null || Remaining.ReportDetail == null || Remaining.ReportDetail.Count() <= 0)
                    return false;
                return true;
            }
        }

        /// <summary>
        /// Called when the enqueue request button is clicked.
        /// </summary>
        /// <param name="p_selectedList">The selected requests.</param>
        public void EnqueueRequest(IList p_selectedList)
        {
            if (p_selectedList != null && p_selectedList.Count > 0)
            {
                List<string> requestIDs = new List<string>();
                for (int i = 0; i < p_selectedList.Count; i++)
                {
                    var value = (RequestReportDetail)p_selectedList[i];
                    requestIDs.Add(value.RequestID);
                    if (p_selectedList.Count == 0)
                        break;
                }
                RetryDispatcher.Requeue(requestIDs);
            }
            RefreshList();
        }

        /// <summary>
        /// Gets a value indicating whether the enqueue request can be performed.
        /// </summary>
        public bool CanEnqueueRequest
        {
            get
            {
                // Requeue needs at least one failed request, and delete depends on this same test.
                if (Failed == null || Failed.ReportDetail == null || Failed.ReportDetail.Count() <= 0)
                    return false;
                return true;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the delete request can be performed.
        /// </summary>
        public bool CanDeleteRequest
        {
            get
            {
                // Delete needs a non-empty failed list first, so the security lookup is skipped
                // when there is nothing to delete.
                if (!CanEnqueueRequest)
                    return false;
                CALDAVIOSecurityService objSecurityService = CALDAVIOUnityContainer.Current.GetInstance<CALDAVIOSecurityService>();
                // Beyond having failed requests, the current user must also be authorized for the
                // D_Failed_Request operation.
                if (!objSecurityService.Authorize(ListOperationName_New.D_Failed_Request))
                    return false;
                return true;
            }
        }

        #endregion
    }
}
