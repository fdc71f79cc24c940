namespace MivoLix.Views
{
    /// <summary>
    /// Texts of the price code list screen: the column headers of the price sheet it imports
    /// (matched to the sheet's headers, case-insensitively) and exports, the date format of its
    /// dates, its export templates and its export status.
    /// </summary>
    public class PriceCodeConstant
    {
        public string SalesOrganization = "Sales Organization";
        public string DistributionChannel = "Distribution Channel";
        public string MaterialNo = "Material No";
        public string description = "Description";
        public string Upc = "UPC";
        public string WmRate = "WM Rate";
        public string EmRate = "EM Rate";
        public string ValidFrom = "Valid From";
        public string ValidTo = "Valid To";
        public string ValidFromExport = "Valid From";
        public string ValidToExport = "Valid To";
        public string Division = "Division";
        public string ConditionTable = "Condition Table";
        public string AccessSequence = "Access Sequence";
        public string UserSelection = "User Selection";

        /// <summary>
        /// Format of the Valid From / Valid To cells held as text (the export writes the same).
        /// </summary>
        public string PriceDateFormat = "dd/MM/yyyy";

        /// <summary>
        /// Text used as the status while an export runs.
        /// </summary>
        public string Exporting = "Exporting...";

        /// <summary>
        /// Export templates, relative to the program's folder; the VALVORIA division's adds UPC.
        /// </summary>
        public string formatExport = @"\FormatFiles\TemplateExportPrice.xlsx";
        public string formatExportVALVORIA = @"\FormatFiles\TemplateExportPriceVALVORIA.xlsx";
    }
}
