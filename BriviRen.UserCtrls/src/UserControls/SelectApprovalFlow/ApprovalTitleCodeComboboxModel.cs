/*
 * Bindable model pairing an approval title with a staff member. It derives from Caliburn.Micro's
 * PropertyChangedBase, and each setter stores the new value and then raises a property-change
 * notification so bound views refresh. The setters do not compare the old and new values, so
 * assigning the same value still notifies.
 */
using Caliburn.Micro;

namespace BriviRen.UserControls.SelectApprovalFlow
{
    public class ApprovalTitleCodeComboboxModel : PropertyChangedBase
    {
        private Model.ApprovalTitleDTO _currentApprovalTitle;
        public Model.ApprovalTitleDTO currentApprovalTitle
        {
            get
            {
                return _currentApprovalTitle;
            }
            set
            {
                _currentApprovalTitle = value;
                NotifyOfPropertyChange(() => currentApprovalTitle);
            }
        }

        private Model.StaffDTO _currentStaff;
        public Model.StaffDTO currentStaff
        {
            get
            {
                return _currentStaff;
            }
            set
            {
                _currentStaff = value;
                NotifyOfPropertyChange(() => currentStaff);
            }
        }
    }
}
