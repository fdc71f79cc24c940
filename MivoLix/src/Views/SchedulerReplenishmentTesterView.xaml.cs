/*
 * Code-behind for a WPF window whose constructor only loads the content defined in its XAML.
 */
using System.Windows;
using System.Windows.Controls;

namespace MivoLix.Views
{
    /// <summary>
    /// Interaction logic for SchedulerReplenishmentTesterView.xaml
    /// </summary>
    public partial class SchedulerReplenishmentTesterView : Window
    {
        public SchedulerReplenishmentTesterView()
        {
            InitializeComponent();
        }

       
    }
}
