/*
 * Describes a customer analysis report as a list of per-day entries plus the report date and a
 * list of source-origin labels. Each day carries seven purchase breakdowns of one shared shape,
 * each splitting counts into old and new customers with normal and one-time subcounts, along with
 * decimal totals, a list of long values in originVO, and three skin groups holding old and new
 * counts.
 */
using System;
using System.Collections.Generic;

namespace BriviRen.Transformer.Report.DTO.Customer_Analysis
{
    public class CustAnazRptBuyDTO
    {
        public long oldCustomer { get; set; }
        public long oldCustomerNormal { get; set; }
        public long oldCustomerOneTime { get; set; }
        public long newCustomer { get; set; }
        public long newCustomerNormal { get; set; }
        public long newCustomerOneTime { get; set; }
    }

    public class CustAnazRptDayDTO
    {
        public string day { get; set; }
        public string dayMonth { get; set; }

        public CustAnazRptBuyDTO buyPOnlyVO { get; set; }
        public CustAnazRptBuyDTO buySOnlyVO { get; set; }
        public CustAnazRptBuyDTO doSVO { get; set; }
        public CustAnazRptBuyDTO buyPSVO { get; set; }
        public CustAnazRptBuyDTO buyPDoSVO { get; set; }
        public CustAnazRptBuyDTO buySDoSVO { get; set; }
        public CustAnazRptBuyDTO buyPSDoSVO { get; set; }
        public decimal totalAmount { get; set; }
        public decimal totalAmountByNewCust { get; set; }
        public decimal totalAmountByOldCust { get; set; }
        public decimal serviceTime { get; set; }
        public List<long> originVO { get; set; }

        public CustAnazRptSkinDTO noAllergyVO { get; set; }
        public CustAnazRptSkinDTO normalAllergyVO { get; set; }
        public CustAnazRptSkinDTO critAllergyVO { get; set; }
    }
    
    public class CustAnazRptDTO : DRBaseListDTO<CustAnazRptDayDTO>
    {
        public List<string> sourceOriginList { get; set; }
        private string month { get; set; }
        public DateTime date { get; set; }
    }

    /// <summary>
    /// Holds one long count per named origin; the day entries keep origins as a plain list of longs
    /// in originVO and not as this type.
    /// </summary>
    public class CustAnazRptOriginDTO
    {
        public long friend { get; set; }
        public long newspaper { get; set; }
        public long internet { get; set; }
        public long kvl { get; set; }
        public long usedVichy { get; set; }
        public long buyFor { get; set; }
        public long drugStore { get; set; }
        public long custWorkshop { get; set; }
        public long doctor { get; set; }
    }

    /// <summary>
    /// Uses the same old and new split as the buy breakdown, without the normal and one-time
    /// subcounts.
    /// </summary>
    public class CustAnazRptSkinDTO
    {
        public long oldCustomer { get; set; }
        public long newCustomer { get; set; }
    }
}
