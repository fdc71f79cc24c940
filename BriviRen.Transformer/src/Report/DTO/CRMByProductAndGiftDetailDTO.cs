/*
 * Describes two report payloads read with Newtonsoft.Json. The product report nests downward from
 * CRMByProductDTO, whose inherited item list holds CRMByProductReportDTO rows per axis, through
 * franchises to category rows, and each category row carries five CRMByProductCategoryValueDTO
 * groups. CRMGiftDetailDTO stands apart and carries header lines in ListInfos and one row per gift
 * use in ListItems.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace BriviRen.Transformer.Report.DTO
{
    public class CRMByProductCategoryItemDTO
    {
        [JsonProperty("categoryName")]
        public string categoryName;

        [JsonProperty("franchiseName")]
        public string franchiseName;

        [JsonProperty("axisName")]
        public string axisName;

        [JsonProperty("totalCustomerNoCustomer")]
        public long totalCustomerNoCustomer;

        [JsonProperty("totalCustomerPercentEvol")]
        public decimal totalCustomerPercentEvol;

        /// <summary>
        /// Each of the five groups below is its own object. A group absent from the JSON stays
        /// null, so readers must check it before reading noCustomer or the rates.
        /// </summary>
        [JsonProperty("recruitment")]
        public CRMByProductCategoryValueDTO recruitment;

        [JsonProperty("repeat")]
        public CRMByProductCategoryValueDTO repeat;

        [JsonProperty("retention")]
        public CRMByProductCategoryValueDTO retention;

        [JsonProperty("abandon")]
        public CRMByProductCategoryValueDTO abandon;

        [JsonProperty("active")]
        public CRMByProductCategoryValueDTO active;
    }

    public class CRMByProductCategoryValueDTO
    {
        [JsonProperty("noCustomer")]
        public long noCustomer;

        [JsonProperty("percentRate")]
        public decimal percentRate;

        [JsonProperty("percentEvol")]
        public decimal percentEvol;
    }

    /// <summary>
    /// The rows come in through the inherited ReportList, keyed "itemsList"; this class only adds
    /// the brand name.
    /// </summary>
    public class CRMByProductDTO : DRBaseListDTO<CRMByProductReportDTO>
    {
        [JsonProperty("brandName")]
        public string brandName;
    }

    public class CRMByProductFranchiseDTO
    {
        [JsonProperty("franchiseName")]
        public string franchiseName;

        [JsonProperty("axisName")]
        public string axisName;

        /// <summary>
        /// The JSON key ends in "VOs" while the field is named DTOs. The attribute string, not the
        /// field name, must match the payload.
        /// </summary>
        [JsonProperty("crmByProductCategoryItemVOs")]
        public List<CRMByProductCategoryItemDTO> CRMByProductCategoryItemDTOs;
    }

    public class CRMByProductReportDTO
    {
        [JsonProperty("axis")]
        public string axis;

        [JsonProperty("crmByProductFranchiseVOs")]
        public List<CRMByProductFranchiseDTO> CRMByProductFranchiseDTOs;
    }

    public class CRMGiftDetailDTO
    {
        [JsonProperty("listInfos")]
        public List<CRMGiftDetailInfoDTO> ListInfos;

        [JsonProperty("listItems")]
        public List<CRMGiftDetailItemDTO> ListItems;
    }

    public class CRMGiftDetailInfoDTO
    {
        [JsonProperty("giftName")]
        public string GiftName;

        [JsonProperty("point")]
        public decimal Point;
    }

    public class CRMGiftDetailItemDTO
    {
        [JsonProperty("barCode")]
        public string BarCode;

        [JsonProperty("customerCode")]
        public string CustomerCode;

        [JsonProperty("customerName")]
        public string CustomerName;

        [JsonProperty("giftName")]
        public string GiftName;

        [JsonProperty("point")]
        public decimal Point;

        [JsonProperty("description")]
        public string Description;

        [JsonProperty("quantity")]
        public decimal Quantity;

        /// <summary>
        /// These are three separate values taken as sent; nothing in this class computes TotalPoint
        /// or PointAfter from the others.
        /// </summary>
        [JsonProperty("pointBefore")]
        public decimal PointBefore;

        [JsonProperty("totalPoint")]
        public decimal TotalPoint;

        [JsonProperty("pointAfter")]
        public decimal PointAfter;

        /// <summary>
        /// This field is not nullable, so a missing key leaves DateTime.MinValue rather than null.
        /// </summary>
        [JsonProperty("useDate")]
        public System.DateTime UseDate;

        [JsonProperty("baName")]
        public string BAName;

        [JsonProperty("personalId")]
        public string PersonalId;
    }
}
