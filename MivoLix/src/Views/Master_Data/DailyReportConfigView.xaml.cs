using System.Windows.Controls;

namespace MivoLix.Views.Master_Data
{
    /// <summary>
    /// The screen of DailyReportConfigViewModel (its collections in grids, its actions as buttons bound by name).
    /// </summary>
    public partial class DailyReportConfigView : UserControl
    {
        public DailyReportConfigView()
        {
            InitializeComponent();
        }
    }
}
