using System.Windows.Controls;

namespace MivoLix.Views.Purchasing
{
    /// <summary>
    /// Interaction logic for ASNView.xaml
    /// </summary>
    public partial class ASNView : UserControl
    {
        public ASNView()
        {
            InitializeComponent();
        }
    }
}
