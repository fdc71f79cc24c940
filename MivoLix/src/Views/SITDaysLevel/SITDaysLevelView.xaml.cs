/*
 * A user control with a grid that swaps three fixed English column captions for localized headers
 * as it auto-generates its columns; the headers are looked up from the language resource.
 */
using DevExpress.Xpf.Grid;
using MivoLix.Views.Common;
using System.Windows.Controls;

namespace MivoLix.Views.SITDaysLevel
{
    /// <summary>
    /// Interaction logic for SITDaysLevelView.xaml
    /// </summary>
    public partial class SITDaysLevelView : UserControl
    {
        public SITDaysLevelView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Matching is exact and case-sensitive on the column chooser caption, and any other
        /// caption keeps its generated header.
        /// </summary>
        private void _GridElreDexCode_AutoGeneratingColumn(object sender, AutoGeneratingColumnEventArgs e)
        {
            if (e.Column.ActualColumnChooserHeaderCaption.Equals("Material Code"))
            {
                e.Column.Header = LanguageResource.GetLanguage("ElredexCodeConversion/MaterialCode");
            }
            else if (e.Column.ActualColumnChooserHeaderCaption.Equals("EAN/UPC"))
            {
                e.Column.Header = LanguageResource.GetLanguage("ElredexCodeConversion/UPC");
            }
            else if (e.Column.ActualColumnChooserHeaderCaption.Equals("Material Description"))
            {
                e.Column.Header = LanguageResource.GetLanguage("ElredexCodeConversion/Description");
            }
        }
    }
}
