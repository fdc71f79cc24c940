/*
 * Holds a plain row of the redeem-point report and its sheet wrapper. With no JsonProperty
 * attributes, Newtonsoft binds these fields by their own names, so renaming one changes its JSON
 * key.
 */
using System;

namespace BriviRen.Transformer.Report.DTO
{
    public class CRMRedeemReportDTO
    {
        public DateTime date;

        public string customerCode;

        public string customerName;

        public string address;

        public string tel;

        public decimal earningPoint;

        public decimal redeemPoint;

        public decimal remainPoint;

        public string counter;
    }

    public class CRMRedeemReportSheetDTO : DRBaseListDTO<CRMRedeemReportDTO> { }
}
