#region

using System.Windows;

#endregion

namespace MivoLix.Views.Catalog
{
    /// <summary>
    /// Interaction logic for AddNewItemDlg.xaml
    /// </summary>
    public partial class AddNewItemDlg : System.Windows.Window
    {
        public AddNewItemDlg()
        {
            // Named controls such as txtItemNo and CrossGrid stay null until this runs.
            this.InitializeComponent();
        }
    }
}
