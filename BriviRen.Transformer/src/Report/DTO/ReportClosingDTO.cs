using System;

namespace BriviRen.Transformer.Report.DTO
{
    /// <summary>
    /// A named service with its value for the closing report.
    /// </summary>
    public class ServicesDTO
    {
         [Newtonsoft.Json.JsonProperty("name")]
        public string name { get; set; }
         [Newtonsoft.Json.JsonProperty("value")]
        public decimal value { get; set; }
    }

    /// <summary>
    /// Closing report
    /// </summary>
    public class ClosingReportDTO
    {
        /// <summary>
        /// Date
        /// </summary>
        public DateTime Date { get; set; }
        /// <summary>
        /// ReceiptNo
        /// </summary>
        public string ReceiptNo { get; set; }

        /// <summary>
        /// Material
        /// </summary>
        public string Material { get; set; }
        /// <summary>
        /// Description_EN
        /// </summary>
        public string Description_EN { get; set; }
        /// <summary>
        /// Description_VN
        /// </summary>
        public string Description_VN { get; set; }
        /// <summary>
        /// Qty
        /// </summary>
        public decimal Qty { get; set; }
        /// <summary>
        /// Real Price
        /// </summary>
        public decimal? Price { get; set; }
        /// <summary>
        /// Customer code in crm
        /// </summary>
        public string CustomerCode { get; set; }
        /// <summary>
        /// SoldPrice
        /// </summary>
        public decimal SoldPrice { get; set; }
        /// <summary>
        /// Customer Info
        /// </summary>
        public string CustomerInfo { get; set; }

        /// <summary>
        /// Members below carry no documentation; they bind by name if serialized.
        /// </summary>
        public string PromotionApplied { get; set; }

        public string CreateBy { get; set; }

        public string Note { get; set; }

        public long ID { get; set; }

        /// <summary>
        /// What Discount means depends on DiscountType; null DiscountType means no type was sent.
        /// </summary>
        public decimal Discount { get; set; }
        public int? DiscountType { get; set; }
    }

    /// <summary>
    /// Wraps one closing line with the customer name and phone shown beside it.
    /// </summary>
    public class ClosingReportDetailDTO
    { public ClosingReportDTO Detail{ get; set; }
      public string Customer{ get; set; }
      public string CustomerPhone{ get; set; }
     
    }




}
