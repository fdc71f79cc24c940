using System.Windows.Controls;

namespace MivoLix.Views
{
    /// <summary>
    /// The view of CfgPOSInfoModel.
    /// </summary>
    public partial class CfgPOSInfo : UserControl
    {
        public CfgPOSInfo()
        {
            InitializeComponent();
        }
    }
}
