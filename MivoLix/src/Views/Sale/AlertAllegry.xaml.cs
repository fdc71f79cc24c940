using System.Windows;

namespace MivoLix.Views.Sale
{
    /// <summary>
    /// The view of AlertAllegryModel.
    /// </summary>
    public partial class AlertAllegry : Window
    {
        public AlertAllegry()
        {
            InitializeComponent();
        }
    }
}
