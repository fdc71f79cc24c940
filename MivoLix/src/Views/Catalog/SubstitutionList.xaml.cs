/*
 * Code-behind for a WPF user control whose constructor builds the visual layout declared in its
 * XAML.
 */
using System.Windows;
using System.Windows.Controls;

namespace MivoLix.Views.Catalog
{
    /// <summary>
    /// Interaction logic for SubstitutionList.xaml
    /// </summary>
    public partial class SubstitutionList : UserControl
    {
        public SubstitutionList()
        {
            // Must run before any named XAML element is used, since it creates those elements.
            InitializeComponent();
        }
    }
}
