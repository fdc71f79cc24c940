/*
 * Bindable pair of strings, a code and its display name, built on Caliburn.Micro's
 * PropertyChangedBase. Each setter stores the value and then raises a change notification, even
 * when the value is unchanged.
 */
using Caliburn.Micro;

namespace BriviRen.UserControls.SelectApprovalFlow
{
    public class CreatorTitleCodeModel : PropertyChangedBase
    {
        private string _creatorCode;
        public string creatorCode
        {
            get
            {
                return _creatorCode;
            }
            set
            {
                _creatorCode = value;
                NotifyOfPropertyChange(() => creatorCode);
            }
        }
        private string _creatorCodeName;
        public string creatorCodeName
        {
            get
            {
                return _creatorCodeName;
            }
            set
            {
                _creatorCodeName = value;
                NotifyOfPropertyChange(() => creatorCodeName);
            }
        }
    };
}
