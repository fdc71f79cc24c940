/*
 * Split-request window that builds its XAML on the UI thread through Caliburn.Micro.
 */
namespace BriviRen.Procurement.Views.PurchasingRequest
{
    using System.Windows;

    using Caliburn.Micro;

    /// <summary>
    /// Interaction logic for SplitPRView.xaml
    /// </summary>
    public partial class SplitPRView : Window
    {
        public SplitPRView()
        {
            Execute.OnUIThread(() =>
            {
                InitializeComponent();

                // Caps the window at the primary screen height minus 30 so a long sheet cannot
                // push it off screen.
                this.MaxHeight = SystemParameters.PrimaryScreenHeight - 30;
            });
        }
    }
}
