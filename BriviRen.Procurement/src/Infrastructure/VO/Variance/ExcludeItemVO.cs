/*
 * Maps variance exclusions between the service's varianceExcludedItemVO and the client's
 * ExcludeItemVO, pairing counterCode with Counter and upc with UPC by hand because the names
 * differ.
 */
using BriviRen.Transformer.Procurement.Manager;
using BriviRen.WSProxy.WcfPurchaseService;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace BriviRen.Procurement.Infrastructure.VO.Variance
{
    public class ExcludeItemVO
    {
        public string UPC { get; set; }
        public string Counter { get; set; }
    }

    public static class ExcludeItemVOExt
    {
        public static varianceExcludedItemVO TransformBack(this GenericTransformManager manager, ExcludeItemVO dto)
        {
            return new varianceExcludedItemVO() {counterCode = dto.Counter, upc = dto.UPC};
        }

        public static varianceExcludedItemVO[] TransformBack(this GenericTransformManager manager, List<ExcludeItemVO> dtos)
        {
            // The list overloads return null for null input rather than an empty collection, so
            // callers must check for null; each element goes through the single-item overload.
            if (dtos != null)
                return dtos.Select(x => TransformBack(manager, x)).ToArray();
            return null;
        }

        public static ExcludeItemVO Transform(this GenericTransformManager manager, varianceExcludedItemVO vo)
        {
            return new ExcludeItemVO() { UPC = vo.upc, Counter = vo.counterCode };
        }

        public static List<ExcludeItemVO> Transform(this GenericTransformManager manager, varianceExcludedItemVO[] vos)
        {
            if (vos != null)
                return vos.Select(x => Transform(manager, x)).ToList();
            return null;
        }
    }
}
