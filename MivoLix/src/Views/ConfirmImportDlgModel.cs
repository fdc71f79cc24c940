/*
 * View model for an import-options dialog that offers replace or append, exposing each choice as a
 * property that raises change notification. It starts with append selected, and Select only closes
 * the dialog. Exceptions in the constructor or in Select are written to the log and passed to the
 * "UI Policy" exception policy, which rethrows them when HandleException returns true.
 */
using Caliburn.Micro;
using BriviRen.ServicesInterface.MDITab;
using System;
using BriviRen.Services.PurchaseServices;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;

namespace MivoLix.Views
{
    internal class ConfirmImportDlgModel : ViewModelBase<IPurchaseService>
    {
        /// <summary>
        /// The two flags are separate fields, and setting one never clears the other.
        /// </summary>
        private bool isReplace;
        private bool isAppend;

        public bool IsReplace
        {
            get
            {
                return isReplace;
            }
            set
            {
                isReplace = value;
                NotifyOfPropertyChange("IsReplace");
            }
        }

        public bool IsAppend
        {
            get
            {
                return isAppend;
            }
            set
            {
                isAppend = value;
                NotifyOfPropertyChange("IsAppend");
            }
        }

        public ConfirmImportDlgModel()
        {
            try
            {
                // Setting the field directly raises no change notification during construction,
                // and IsReplace stays false.
                isAppend = true;
            }
            catch (Exception ex)
            {
                logWriter.Write(String.Format("Exception when open import option dialog, exception{0}", ex.ToString()),
                                "General", 1);
                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                {
                    throw;
                }
            }
        }


        public void Select()
        {
            try
            {
                // Select changes neither flag, so the chosen option remains in the properties
                // after the dialog closes.
                TryClose();
            }
            catch (Exception ex)
            {
                logWriter.Write(String.Format("Exception when select import option, exception{0}", ex.ToString()),
                                "General", 1);
                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                {
                    throw;
                }
            }
        }
    }
}
