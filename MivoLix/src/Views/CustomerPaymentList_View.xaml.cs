/*
 * Code-behind holding no logic of its own; the control only loads its XAML layout.
 */
using System.Windows;
using System.Windows.Controls;

namespace MivoLix.Views
{
    /// <summary>
    /// The view of CustomerPaymentList_ViewModel.
    /// </summary>
    public partial class CustomerPaymentList_View : UserControl
    {
        public CustomerPaymentList_View()
        {
            // Builds the controls declared in the XAML; without it the control stays empty.
            InitializeComponent();
        }
    }
}
