using System.Windows.Controls;

namespace MivoLix.Views.PendingTask
{
    /// <summary>
    /// Interaction logic for PendingTaskView.xaml: layout only; the bindings come from
    /// PendingTaskViewModel.
    /// </summary>
    public partial class PendingTaskView : UserControl
    {
        public PendingTaskView()
        {
            InitializeComponent();
        }
    }
}
