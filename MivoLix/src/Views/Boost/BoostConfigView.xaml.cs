using System.Windows;

namespace MivoLix.Views.Boost
{
    /// <summary>
    /// The boost export dialog of BoostConfigViewModel.
    /// </summary>
    public partial class BoostConfigView : Window
    {
        public BoostConfigView()
        {
            InitializeComponent();
        }
    }
}
