/*
 * Describes a report sheet as header and body rows of string cells, where a row may hold further
 * rows through subRowVOs, plus a set of filters, each with a code, a name and string value arrays.
 */
namespace BriviRen.Transformer.Report.DTO.CRMReport
{
    public class CRMReportSheetDTO : DRBaseDTO
    {
        public RowDTO[] headerRowVOs { get; set; }
        public RowDTO[] bodyRowVOs { get; set; }
        public FilterDTO[] filterVOs { get; set; }
        public int numberColumnHd { get; set; }
    }
    public class RowDTO
    {
        public string[] cells { get; set; }
        public RowDTO[] subRowVOs { get; set; }
    }

    public class FilterDTO
    {
        public string code { get; set; }
        public string name { get; set; }
        public string[] values { get; set; }
        public string[] valueNames { get; set; }
    }
}
