/*
 * Base view model for screens backed by a TService; its constructor resolves a log writer and the
 * security service and captures the current thread's dispatcher. CheckPermission and
 * CheckORPermission throw SecurityException on denial, while HavePermission returns a bool and
 * turns any exception into false. HandleException passes the exception to the Enterprise Library
 * policy, picks a message and posts the error dialog to the captured dispatcher. IsBusy and
 * IsInProgress raise change notifications for binding.
 */
using Caliburn.Micro;
using BriviRen.Framework;
using BriviRen.Security;
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using System;
using System.Windows;
using BriviRen.ServicesInterface.CustomException;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using System.Net;
using System.Windows.Threading;

namespace BriviRen.ServicesInterface.MDITab
{
    public abstract class ViewModelBase<TService> : Screen
    {
        protected LogWriter logWriter;
        private CALDAVIOSecurityService _securityService;
        private TService _dataService;
        /// <summary>
        /// Belongs to whichever thread built the view model, which lets HandleException be called
        /// from background threads and still reach the UI.
        /// </summary>
        private Dispatcher _UIDispatcher;
        private bool _IsInProgress;
        private Visibility _isBusy = Visibility.Collapsed;

        public ViewModelBase()
        {
            logWriter = EnterpriseLibraryContainer.Current.GetInstance<LogWriter>();
            _securityService = CALDAVIOUnityContainer.Current.GetInstance<CALDAVIOSecurityService>();
            _UIDispatcher = Dispatcher.CurrentDispatcher;
        }
        protected void CheckPermission(string authorizeRuleName)
        {
            if (!securityService.Authorize(authorizeRuleName))
            {
                // The detail is empty, so the exception message is empty and only the rule name
                // and staff code identify the failure.
                throw new SecurityException(authorizeRuleName, securityService.CurrentUser.StaffCode, "");
            }
        }

        /// <summary>
        /// Passes if any one rule authorizes and stops at the first success. With {"A","B"}, A
        /// denied and B allowed, nothing is thrown; with both denied the exception names "A, B". An
        /// empty array always throws with an empty operation name.
        /// </summary>
        protected void CheckORPermission(string[] authorizeRuleName)
        {
            bool authorized = false;
            foreach (string ruleName in authorizeRuleName)
            {
                if (securityService.Authorize(ruleName))
                {
                    authorized = true;
                    break;
                }
            }
            if (!authorized)
            {
                throw new SecurityException(string.Join(", ", authorizeRuleName), securityService.CurrentUser.StaffCode, "");
            }
        }

        protected bool HavePermission(string authorizeRuleName)
        {
            try
            {
                return securityService.Authorize(authorizeRuleName);
            }
            catch
            {
                return false;
            }
        }

        protected CALDAVIOSecurityService securityService
        {
            get
            {
                // The constructor already resolves this, so the container is queried again only if
                // that result was null.
                if (_securityService == null)
                {
                    _securityService = CALDAVIOUnityContainer.Current.GetInstance<CALDAVIOSecurityService>();
                }
                return _securityService;
            }
        }

        protected TService dataService
        {
            get
            {
                // Resolved from the container on first access, then cached.
                if (_dataService == null)
                {
                    _dataService = CALDAVIOUnityContainer.Current.GetInstance<TService>();
                }
                return _dataService;
            }
        }
        protected Dispatcher UIDispatcher
        {
            get
            {
                return _UIDispatcher;
            }
        }

        public Visibility IsBusy
        {
            get
            {
                return _isBusy;
            }
            set
            {
                _isBusy = value;
                NotifyOfPropertyChange(() => IsBusy);
            }
        }
        protected string HandleException(Exception ex)
        {
            ExceptionPolicy.HandleException(ex, "Data Access Policy");
            string error = (ex.InnerException != null) ? ex.InnerException.Message : ex.Message;
            var webEx = ex as WebException;
            if (webEx != null)
            {
                error = (webEx.InnerException == null) ? webEx.Message : webEx.InnerException.Message;
            }
            // BeginInvoke queues the dialog and returns at once, so the caller gets the message
            // without waiting for it to be dismissed.
            UIDispatcher.BeginInvoke(
                new Action(() =>
                {
                    BriviRen.UserCtrls.DialogHelper.DialogHelper.ShowErrorMessage(error);
                })
              );
            return error;
        }
        public bool IsInProgress
        {
            get
            {
                return _IsInProgress;
            }
            protected set
            {
                _IsInProgress = value;
                NotifyOfPropertyChange(() => IsInProgress);
            }
        }
    }
}
