/*
 * Code-behind for a user control holding a grid of material code mappings: when the grid generates
 * its columns, the three fixed columns named by the view model's data table get localized headers,
 * and every other column keeps its own name as its header.
 */
using DevExpress.Xpf.Grid;
using MivoLix.Views.Common;
using System;
using System.Windows.Controls;

namespace MivoLix.Views.Master_Data.ElredexCodeConversion
{
    /// <summary>
    /// Interaction logic for ElredexCodeConversionView.xaml
    /// </summary>
    public partial class ElredexCodeConversionView : UserControl
    {
        public ElredexCodeConversionView()
        {
            InitializeComponent();
        }

        private void _GridElreDexCode_AutoGeneratingColumn(object sender, AutoGeneratingColumnEventArgs e)
        {
            // Matching is exact and case-sensitive on the column's own name, so distributor-code
            // columns match none of the three and are left untouched.
            if (e.Column.ActualColumnChooserHeaderCaption.Equals("Material Code"))
            {
                e.Column.Header = LanguageResource.GetLanguage("ElredexCodeConversion/MaterialCode");
           }else if (e.Column.ActualColumnChooserHeaderCaption.Equals("EAN/UPC"))
            {
                e.Column.Header = LanguageResource.GetLanguage("ElredexCodeConversion/UPC");
            }
             else if(e.Column.ActualColumnChooserHeaderCaption.Equals("Material Description"))
            {
                e.Column.Header = LanguageResource.GetLanguage("ElredexCodeConversion/Description");
            }
            
        }
    }
}
