/*
 * Extension methods on GenericTransformManager that map purchase requests between the service type
 * poRequestVO and the client type PRItemVO. In both directions matching properties are copied by
 * ValueInjecter's InjectFrom. The full forward mapping also converts the detail and parameter
 * lists. The backward mapping fills the variance fields from the first detail when none are set.
 */
using System.Linq;
using Omu.ValueInjecter;
using BriviRen.WSProxy.WcfPurchaseService;
using BriviRen.Transformer.Procurement.Manager;
using BriviRen.Common;

namespace BriviRen.Procurement.Infrastructure.VO.PurchasingRequest
{
    public static class PRDetailTransformManagerExt
    {
        public static PRItemVO TransformPR(this GenericTransformManager manager, poRequestVO vo)
        {
            PRItemVO prVO = new PRItemVO();
            prVO.InjectFrom(vo);
            // requestedDate is assigned explicitly in addition to the property copy that
            // InjectFrom does.
            prVO.requestedDate = vo.requestedDate;
            return prVO;
        }

        public static PRItemVO TransformPRFull(this GenericTransformManager manager, poRequestVO vo)
        {
            PRItemVO prVO = new PRItemVO();
            prVO.InjectFrom(vo);
            prVO.requestedDate = vo.requestedDate;

            // When the source list is null or empty, details is not assigned and keeps the value
            // set by the PRItemVO constructor.
            if (vo.poRequestDetailVOs !=  null && vo.poRequestDetailVOs.Any())
            {
                prVO.details =
                    vo.poRequestDetailVOs.Select(
                        x => { PRItemDetailVO detailVO = new PRItemDetailVO(); detailVO.InjectFrom(x); return detailVO; })
                        .ToList();
            }

            if (vo.paramVOs != null && vo.paramVOs.Any())
            {
                prVO.paramVOs =
                    vo.paramVOs.Select(
                        x => { ParameterVO paramVO = new ParameterVO(); paramVO.InjectFrom(x); return paramVO; })
                        .ToList();
            }

            return prVO;
        }

        public static poRequestVO TransformBackPR(this GenericTransformManager manager, PRItemVO vo)
        {
            var prVO = manager.TransformBack<poRequestVO, PRItemVO>(vo);

            if (vo.details != null && vo.details.Count > 0)
            {
                // Each detail is converted back by PRTransformManagerExt.TransformBackPR.
                prVO.poRequestDetailVOs = vo.details.Select(x => PRTransformManagerExt.TransformBackPR(manager, x)).ToArray();
                //Set Compare and Variance info
                if (string.IsNullOrEmpty(prVO.minF) && string.IsNullOrEmpty(prVO.maxF) && string.IsNullOrEmpty(prVO.repF) && string.IsNullOrEmpty(prVO.varianceName))
                {
                    // This copy happens only when minF, maxF, repF and varianceName are all null
                    // or empty on the request; if any one of them is set, all four are kept.
                    var item = vo.details.ElementAt(0);//take first element
                    prVO.minF = item.minF;
                    prVO.maxF = item.maxF;
                    prVO.repF = item.repF;
                    prVO.varianceName = item.varianceName;
                }

                // Parameters are mapped back only inside the branch that handles details, so a
                // request with no details gets no converted parameters here.
                if (vo.paramVOs != null && vo.paramVOs.Any())
                {
                    prVO.paramVOs = vo.paramVOs.Select(
                            x =>
                            {
                                parameterVO paramVO = new parameterVO();
                                paramVO.InjectFrom(x);
                                return paramVO;
                            }
                        ).ToArray();
                }
            }

            return prVO;
        }
    }
}
