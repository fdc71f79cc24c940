using System.Windows.Controls;

namespace MivoLix.Views
{
    /// <summary>
    /// The view of CfgPOSIdModel.
    /// </summary>
    public partial class CfgPOSId : UserControl
    {
        public CfgPOSId()
        {
            InitializeComponent();
        }
    }
}
