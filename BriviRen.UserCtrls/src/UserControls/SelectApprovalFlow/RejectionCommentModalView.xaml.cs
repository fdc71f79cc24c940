namespace BriviRen.UserControls.SelectApprovalFlow
{
    /// <summary>
    /// The rejection note dialog of RejectionCommentModalViewModel.
    /// </summary>
    public partial class RejectionCommentModalView
    {
        public RejectionCommentModalView()
        {
            InitializeComponent();
        }
    }
}
