/*
 * A dialog that collects a rejection note. Rejecting is allowed only when the note contains
 * non-whitespace text. DoReject sets the public Rejected flag before closing, so a caller can read
 * Rejected and RejectNote afterwards; closing any other way leaves Rejected false.
 */
using Caliburn.Micro;
using BriviRen.Framework;
using MivoLix.Views.Common;
using System;

namespace MivoLix.Views.Inventory
{
    public class RejectNoteDlgModel : Screen
    {
        public bool Rejected = false;

        private string _RejectNote;
        public RejectNoteDlgModel()
        {
            var l_xmlProvider = System.Windows.Application.Current.Resources["Language"] as System.Windows.Data.XmlDataProvider;
            var l_language = LanguageDOM.GetLanguageInstance(l_xmlProvider);

            DisplayName = l_language.GetLanguageByTagName("RejectNote");
        }

        public string RejectNote
        {
            get
            {
                return _RejectNote;
            }
            set
            {
                _RejectNote = value;
                NotifyOfPropertyChange(() => RejectNote);
                // Re-raising CanDoReject on every edit lets a control bound to the reject action
                // enable or disable itself as the user types.
                NotifyOfPropertyChange(() => CanDoReject);
            }
        }

        public bool CanDoReject
        {
            get
            {
                // Null, empty and whitespace-only notes all block rejection.
                if (this.RejectNote == null || RejectNote.Trim() == string.Empty)
                {
                    return false;
                }
                return true;
            }
        }

        public void DoReject()
        {
            // The guard is checked again here, so a direct call with a blank note does nothing.
            if (!this.CanDoReject)
                return;
            Rejected = true;
            Close();

        }
        public void Close()
        {
            TryClose();
        }

    }
}
