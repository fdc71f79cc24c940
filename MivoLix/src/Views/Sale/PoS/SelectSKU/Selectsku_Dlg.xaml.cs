/*
 * Window code-behind that only loads its XAML layout and has no logic of its own.
 */
using System.Windows;
using System.Windows.Controls;

using DevExpress.Xpf.Grid;
using Caliburn.Micro;

namespace MivoLix.Views.Sale.PoS.SelectSKU
{
    /// <summary>
    /// Interaction logic for SelectSKU_Dlg.xaml
    /// </summary>
    public partial class SelectSKU_Dlg : Window
    {
        public SelectSKU_Dlg()
        {
            InitializeComponent();
        }
    }
}
