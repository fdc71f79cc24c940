using System.Windows;
using System.Windows.Controls;

namespace MivoLix.Views.Sale
{
    /// <summary>
    /// The view of Reminder_DlgViewModel.
    /// </summary>
    public partial class Reminder_DlgView : UserControl
    {
        public Reminder_DlgView()
        {
            InitializeComponent();
        }
    }
}
