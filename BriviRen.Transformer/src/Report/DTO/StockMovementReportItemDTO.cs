/*
 * Defines two report sheets and their rows. The customer care sheet has per-staff rows with survey
 * results and sell-out and target amounts. The stock movement sheet has flat rows of store,
 * material codes and descriptions, rsp and quantities. Both sheets expose an itemsList key
 * alongside what DRBaseListDTO provides.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace BriviRen.Transformer.Report.DTO
{
    public class CustomerCareReportItemDTO
    {
        public string staffCode { get; set; }

        public string staffName { get; set; }

        public List<SurveyResultReportDTO> items { get; set; }

        /// <summary>
        /// Nullable, so a missing sell-out or target amount stays null rather than 0.
        /// </summary>
        public decimal? sellOutAmount { get; set; }

        public decimal? targetAmount { get; set; }
    }

    public class StockMovementReportItemDTO
    {
        public string store { get; set; }
        public string sapCustomerCode { get; set; }
        public string inventoryLocation { get; set; }
        public string axis { get; set; }
        public string franchise { get; set; }
        public string materialCode { get; set; }
        public string eanUpc { get; set; }
        public string departmentStoreCode { get; set; }
        public string materialDescriptionEn { get; set; }
        public string materialDescriptionVn { get; set; }
        public decimal rsp { get; set; }
        public decimal openingQuantity { get; set; }
        public decimal sellInQuantity { get; set; }
        public decimal sellOutQuantity { get; set; }
        public decimal stockInTransitQuantity { get; set; }
        public decimal adjustmentQuantity { get; set; }
        public decimal transferQuantity { get; set; }
        public string materialType { get; set; }
    }

    public class CustomerCareReportSheetDTO : DRBaseListDTO<CustomerCareReportItemDTO>
    {
        /// <summary>
        /// surveyList matches by its own name. itemsList holds CustomerCareGroupDTO entries, a
        /// different type from the sheet's row type.
        /// </summary>
        public List<string> surveyList { get; set; }

        [JsonProperty("itemsList")]
        public List<CustomerCareGroupDTO> itemsList { get; set; }
    }

    public class StockMovementReportSheetDTO : DRBaseListDTO<StockMovementReportItemDTO>
    {
        /// <summary>
        /// Here itemsList holds the same row type the sheet is built over.
        /// </summary>
        [JsonProperty("itemsList")]
        public List<StockMovementReportItemDTO> itemsList { get; set; }
    }
}
