namespace MivoLix.Views.Common
{
    /// <summary>
    /// Progress dialog of ExcelExporterViewModel (found through its UseView attribute, as a generic
    /// model's name never matches the locator rule).
    /// </summary>
    public partial class ExcelExporterView
    {
        public ExcelExporterView()
        {
            InitializeComponent();
        }
    }
}
