using System.Windows;

namespace MivoLix.Views
{
    /// <summary>
    /// The view of DetailedDailyReportModel.
    /// </summary>
    public partial class DetailedDailyReport : Window
    {
        public DetailedDailyReport()
        {
            InitializeComponent();
        }
    }
}
