// Stand-in for Enterprise Library 5 Exception Handling Application Block: only the members this code base calls.
using System;
using System.Runtime.ExceptionServices;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling.Configuration;

namespace Microsoft.Practices.EnterpriseLibrary.ExceptionHandling
{
    /// <summary>
    /// Applies the policies of the <c>exceptionHandling</c> configuration section (format in
    /// ExceptionHandlingSettings) to caught exceptions.
    /// </summary>
    public static class ExceptionPolicy
    {
        private static readonly object s_lock = new object();
        private static ExceptionHandlingSettings s_settings;
        private static bool s_loaded;

        /// <summary>
        /// Runs the handlers that the named policy configures for the exception's type (the most
        /// derived configured type among the exception's type and its base types) and returns
        /// whether the caller should rethrow: false for postHandlingAction None, true for
        /// NotifyRethrow and for an exception type the policy does not list; ThrowNewException
        /// throws the exception from here. An unknown policy name throws
        /// ExceptionHandlingException.
        /// </summary>
        public static bool HandleException(Exception exceptionToHandle, string policyName)
        {
            if (exceptionToHandle == null)
            {
                throw new ArgumentNullException("exceptionToHandle");
            }
            if (string.IsNullOrEmpty(policyName))
            {
                throw new ArgumentException("A policy name is required.", "policyName");
            }

            ExceptionHandlingSettings settings = GetSettings();
            PolicyData policy = settings == null ? null : settings.FindPolicy(policyName);
            if (policy == null)
            {
                throw new ExceptionHandlingException(string.Format(
                    "The policy with name '{0}' cannot be found. Exception handling aborted. Define it in the '{1}' configuration section.",
                    policyName, ExceptionHandlingSettings.SectionName));
            }

            ExceptionTypeData entry = policy.FindEntry(exceptionToHandle.GetType());
            if (entry == null)
            {
                return true;
            }

            Guid handlingInstanceId = Guid.NewGuid();
            foreach (ExceptionHandlerData handler in entry.Handlers)
            {
                try
                {
                    handler.Handle(exceptionToHandle, policyName, handlingInstanceId);
                }
                catch (Exception handlerFailure)
                {
                    throw new ExceptionHandlingException(string.Format(
                        "Unable to handle exception '{0}': handler '{1}' of policy '{2}' failed.",
                        exceptionToHandle.GetType().Name, handler.Name, policyName), handlerFailure);
                }
            }

            switch (entry.PostHandlingAction)
            {
                case PostHandlingAction.None:
                    return false;
                case PostHandlingAction.ThrowNewException:
                    ExceptionDispatchInfo.Capture(exceptionToHandle).Throw();
                    return true;
                default:
                    return true;
            }
        }

        private static ExceptionHandlingSettings GetSettings()
        {
            lock (s_lock)
            {
                if (!s_loaded)
                {
                    s_settings = ExceptionHandlingSettings.Load();
                    s_loaded = true;
                }
                return s_settings;
            }
        }
    }
}
