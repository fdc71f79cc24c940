using System.Windows;

namespace MivoLix.Views
{
    /// <summary>
    /// The view of SynchronizationModel.
    /// </summary>
    public partial class Synchronization : Window
    {
        public Synchronization()
        {
            InitializeComponent();
        }
    }
}
