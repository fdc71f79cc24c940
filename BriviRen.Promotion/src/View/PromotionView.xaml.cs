/*
 * Code-behind for a WPF user control whose layout and behavior come from its paired XAML.
 */
using System.Windows;
using System.Windows.Controls;
using BriviRen.UserControls;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Spreadsheet;
using DevExpress.Xpf.Editors;

namespace BriviRen.Promotion.View
{
    public partial class PromotionView : UserControl
    {
        public PromotionView()
        {
            // Builds the XAML-declared elements; named fields stay null until this runs.
            InitializeComponent();
        }
    }
}
