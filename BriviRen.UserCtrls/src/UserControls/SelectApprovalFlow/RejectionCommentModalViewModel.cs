/*
 * View model for a modal dialog that collects a rejection comment. Every assignment to
 * RejectionComment recomputes CanApply, which Caliburn.Micro uses as the guard for the Apply
 * action. Apply closes the dialog and leaves the comment as entered, while Close sets it to null
 * before closing.
 */
using Caliburn.Micro;
using System;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using BriviRen.Language;

namespace BriviRen.UserControls.SelectApprovalFlow
{
    public class RejectionCommentModalViewModel : Screen
    {
        private string _rejectionComment = null;
        private bool _canApply;

        public bool CanApply
        {
            get
            {
                return _canApply;
            }
            set
            {
                _canApply = value;
                NotifyOfPropertyChange(() => CanApply);
            }
        }
        public string RejectionComment 
        { 
            get
            {
                return _rejectionComment;
            } 
            set
            {
                _rejectionComment = value;
                NotifyOfPropertyChange(() => RejectionComment);
                UpdateCanApply();
            }
        }

        public RejectionCommentModalViewModel() 
        {
            DisplayName = LanguageManager.GetResource("RejectNote");
            // Assigning through the property rather than the field runs UpdateCanApply, so
            // CanApply starts false.
            RejectionComment = "";
        }

        public void UpdateCanApply()
        {
            // Null, empty or whitespace-only text such as "  " leaves Apply disabled.
            if (!string.IsNullOrWhiteSpace(RejectionComment))
            {
                CanApply = true;
            }
            else
            {
                CanApply = false;
            }
        }

        public void Apply()
        {
            // Apply stays disabled while TryClose runs, and the finally block recomputes it from
            // the comment whether closing succeeds or throws.
            CanApply = false;
            try
            {
                TryClose();
            }
            catch (Exception ex)
            {
                Microsoft.Practices.EnterpriseLibrary.Logging.Logger.Write("Exception on load Save :" + ex.Message + "\n" + ex.StackTrace);
            }
            finally
            {
                UpdateCanApply();
            }
        }

        public void Close()
        {
            RejectionComment = null;
            TryClose();
        }
    }
}
