/*
 * Code-behind for the StartingForm window; the constructor only builds the layout defined in XAML
 * through InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;
using System.Timers;

namespace MivoLix.Views.MainView
{
    /// <summary>
    /// Interaction logic for StartingForm.xaml
    /// </summary>
    public partial class StartingForm : Window
    {
        public StartingForm()
        {
            InitializeComponent();
        }
    }
}
