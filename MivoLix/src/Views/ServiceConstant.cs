namespace MivoLix.Views
{
    /// <summary>
    /// Texts of the service list screen: its export status, the export template and the column
    /// names of the exported service sheet.
    /// </summary>
    public class ServiceConstant
    {
        /// <summary>
        /// Text used as the status while an export runs.
        /// </summary>
        public string Exporting = "Exporting...";

        /// <summary>
        /// The export template, relative to the program's folder.
        /// </summary>
        public string formatExport = @"\FormatFiles\TemplateExportService.xlsx";

        public string ServiceID = "Service ID";

        public string ServiceNameEn = "Service Name (EN)";

        public string ServiceNameVn = "Service Name (VN)";

        /// <summary>
        /// Duration of the service (the item's volume).
        /// </summary>
        public string Time = "Time";

        /// <summary>
        /// Additional service time (the item's weight).
        /// </summary>
        public string ServiceTime = "Service Time";

        public string RegularPrice = "Regular Price";
    }
}
