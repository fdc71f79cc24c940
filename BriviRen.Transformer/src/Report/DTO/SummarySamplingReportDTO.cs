/*
 * Shapes a sampling stock summary. SummarySamplingReportSheetDTO holds date strings and named
 * groups of per-counter detail rows with nullable stock movements. Separate per-counter groups
 * hold monthly item rows with non-nullable quantities, and customer care groups hold survey items
 * per counter. None of these properties carry JsonProperty attributes, so they bind to JSON by
 * member name.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace BriviRen.Transformer.Report.DTO
{
    public class SummarySamplingGroupDTO
    {
        /// <summary>
        /// counteCode and counteName are bound as spelled, so renaming them changes the expected
        /// JSON keys; the other groups use counterCode.
        /// </summary>
        public string counteCode { get; set; }
        public string counteName { get; set; }
        public List<SummarySamplingReportItemDTO> Items { get; set; }
    }

    public class CustomerCareGroupDTO
    {
        public string counterCode { get; set; }
        public string counterName { get; set; }
        public List<CustomerCareReportItemDTO> surveyItems { get; set; }
    }

    public class SummarySamplingReportDetailDTO
    {
        public string counterCode { get; set; }
        public string counterName { get; set; }
        /// <summary>
        /// Every movement is a nullable decimal, so a counter with no data for a column keeps null
        /// instead of 0.
        /// </summary>
        public decimal? openingStock { get; set; }
        public decimal? sellIn { get; set; }
        public decimal? gift { get; set; }
        public decimal? stockInTransit { get; set; }
        public decimal? adjustment { get; set; }
        public decimal? transfer { get; set; }
        public decimal? endingStock { get; set; }
        public decimal? transaction { get; set; }
        public decimal? newCust { get; set; }
    }


    public class SummarySamplingReportGroupDTO
    {
        public string groupName { get; set; }

        public List<SummarySamplingReportDetailDTO> reportDetail { get; set; }
    }

    public class SummarySamplingReportItemDTO
    {

        /// <summary>
        /// Month is a string label here, while the quantities below are non-nullable and default to
        /// 0 when absent.
        /// </summary>
        public string month { get; set; }

        /// <summary>
        /// Đầu kỳ
        /// </summary>
        public decimal openingQuantity { get; set; }
        /// <summary>
        /// mua vào
        /// </summary>
        public decimal sellInQuantity { get; set; }
        /// <summary>
        /// bán ra
        /// </summary>
        public decimal sellOutQuantity { get; set; }
        /// <summary>
        /// hàng đang chuyển
        /// </summary>
        public decimal stockInTransitQuantity { get; set; }
        /// <summary>
        /// điều chỉnh
        /// </summary>
        public decimal adjustmentQuantity { get; set; }
        /// <summary>
        /// chuyển kho
        /// </summary>
        public decimal transferQuantity { get; set; }
        /// <summary>
        /// cuối kỳ
        /// </summary>
        public decimal endingQuantity { get; set; }

        public decimal transaction { get; set; }

        public decimal newCust { get; set; }
    }
    public class SummarySamplingReportSheetDTO : DRBaseListDTO<SummarySamplingReportGroupDTO>
    {
        public string fromDateString { get; set; }
        public string toDateString { get; set; }
        public List<SummarySamplingReportGroupDTO> reportGroups { get; set; }
    }


}
