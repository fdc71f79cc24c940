/*
 * Models one purchase planning detail line for UI binding and converts it to and from the
 * service's poPlanningDetailVO. PPItemDetailVO keeps the raw values and adds read-only display
 * strings built from them. PPDetailTransformManagerExt copies properties by matching name in both
 * directions with ValueInjecter, and on the way back marks every ...Specified flag true so
 * optional values are treated as present.
 */
using Omu.ValueInjecter;
using BriviRen.Procurement.Infrastructure.Utils;
using BriviRen.Transformer.Procurement.Manager;
using BriviRen.WSProxy.WcfPurchaseService;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using System;
using System.Linq;
using Caliburn.Micro;
using BriviRen.Procurement.Infrastructure.VO.PurchasingOrder;

namespace BriviRen.Procurement.Infrastructure.VO.PurchasingPlanning
{
    public class PPItemDetailVO : PropertyChangedBase
    {
        public string productClass { get; set; }
        public string itemNameVn { get; set; }
        public string itemNameEn { get; set; }
        public string counterSapCode { get; set; }
        public string counterAbb { get; set; }
        public string barcode { get; set; }
        public string counterBrand { get; set; }
        public string countryOrg { get; set; }
        public string regionName { get; set; }
        public decimal averageQty { get; set; }
        public string counterCode { get; set; }
        public string counterName { get; set; }
        public string itemStatus { get; set; }
        public decimal maxQty { get; set; }
        public decimal merchandizingQty { get; set; }
        public decimal minQty { get; set; }
        public string notes { get; set; }
        public decimal orderedQty { get; set; }
        public long poPlanningDetailId { get; set; }
        public decimal price { get; set; }
        public decimal proposedQty { get; set; }
        public decimal realQty { get; set; }
        public string sku { get; set; }
        public int stockCoverageDays { get; set; }
        public DateTime createDate { get; set; }
        public decimal sitValue { get; set; }
        public decimal finalSit { get; set; }
        public string elredexCode { get; set; }
        public decimal elredexPrice { get; set; }
        public long rlt { get; set; }
        public decimal sitDay { get; set; }
        public decimal maxDay { get; set; }
        public decimal minDay { get; set; }

        public decimal swh { get; set; }
        public decimal git { get; set; }

        /// <summary>
        /// Joins code and name with " - ", e.g. "C01" and "Store A" give "C01 - Store A"; a null
        /// part becomes an empty string in the result.
        /// </summary>
        public string Counter
        {
            get
            {
                return counterCode + " - " + counterName;
            }
        }
        public string CounterAbbr
        {
            get
            {
                return ProcurementUtils.GetReturn(counterBrand, counterAbb);
            }
        }

        /// <summary>
        /// Both counter strings start empty rather than null, so CounterAbbr receives empty strings
        /// until a source value replaces them.
        /// </summary>
        public PPItemDetailVO()
        {
            counterSapCode = string.Empty;
            counterAbb = string.Empty;
        }

        public string Price
        {
            get
            {
                // Price, SWH and GIT only format their decimals with Constants.NUMBER_FORMAT for
                // display; the lowercase properties remain the values that are edited and sent
                // back.
                return this.price.ToString(Constants.NUMBER_FORMAT);
            }
        }
        public string SWH
        {
            get
            {
                return this.swh.ToString(Constants.NUMBER_FORMAT);
            }
        }
        public string GIT
        {
            get
            {
                return this.git.ToString(Constants.NUMBER_FORMAT);
            }
        }
    }

    public static class PPDetailTransformManagerExt
    {
        public static PPItemDetailVO TransformPP(this GenericTransformManager manager, poPlanningDetailVO vo)
        {
            // A null service object yields null rather than an empty detail.
            PPItemDetailVO dto = null;
            if (vo != null)
            {
                dto = new PPItemDetailVO();
                // InjectFrom copies each property whose name and type match; properties with no
                // match keep their defaults.
                dto.InjectFrom(vo);
            }
            return dto;
        }

        public static poPlanningDetailVO TransformBackPP(this GenericTransformManager manager, PPItemDetailVO dto)
        {
            poPlanningDetailVO vo = new poPlanningDetailVO();
            vo.InjectFrom(dto);

            // The service proxy pairs optional fields with bool ...Specified properties; setting
            // each to true makes every copied value count as set, including zeros and default
            // dates.
            foreach (var prop in vo.GetType().GetProperties().Where(x => x.Name.EndsWith("Specified")))
            {
                try
                {
                    prop.SetValue(vo, true);
                }
                catch (Exception ex)
                {
                    // A failure on one flag is logged under the Procurement category and the loop
                    // continues with the remaining flags.
                    Logger.Write(ex, "Procurement");
                }
            }

            return vo;
        }
    }
}
