/*
 * Code-behind for the allergy alert confirmation window, which limits its height to fit the
 * screen.
 */
using System.Windows;

namespace MivoLix.Views.Sale.PoS.Alert
{
    /// <summary>
    /// Interaction logic for AllergyAlertConfirmView.xaml
    /// </summary>
    public partial class AllergyAlertConfirmView : Window
    {
        public AllergyAlertConfirmView()
        {
            InitializeComponent();

            // Subtracting 20 keeps the window slightly shorter than the primary screen.
            this.MaxHeight = System.Windows.SystemParameters.PrimaryScreenHeight - 20;
        }
    }
}
