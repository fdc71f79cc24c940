/*
 * Converts purchase orders between the purchase web service's classes and the client-side POItemVO
 * and POItemDetailVO, and holds an order header with its detail lines. The extension methods on
 * GenericTransformManager copy same-named fields with ValueInjecter. The header converters call
 * the detail converters once per line, so TransformPOFull and the header TransformBackPO carry the
 * lines in both directions. TransformPO on a header does not fill details itself.
 */
using BriviRen.Transformer.Procurement.Manager;
using BriviRen.WSProxy.WcfPurchaseService;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Omu.ValueInjecter;
using BriviRen.Procurement.Infrastructure.Utils;



namespace BriviRen.Procurement.Infrastructure.VO.PurchasingOrder
{
    public static class POTransformManagerExt
    {
        public static POItemDetailVO TransformPO(this GenericTransformManager manager, purchaseOrderDetailVO vo)
        {
            POItemDetailVO dto = new POItemDetailVO();
            dto.InjectFrom(vo);
            return dto;
        }

        public static purchaseOrderDetailVO TransformBackPO(this GenericTransformManager manager, POItemDetailVO dto)
        {
            purchaseOrderDetailVO wsVO = new purchaseOrderDetailVO();
            wsVO.InjectFrom(dto);
            // Runs after the injection, so whatever it sets on the service object is not
            // overwritten by the copied fields.
            ProcurementUtils.SetSpecificValue(wsVO);
            return wsVO;
        }
    }

    public class POItemVO
    {
        public long purchaseOrderId { get; set; }
        public string orderNumber { get; set; }

        public string poResquestNumber { get; set; }
        public string orderName { get; set; }
        public string orderType { get; set; }

        public int poStatus { get; set; }
        public string reasonCode { get; set; }
        public string cashierCode { get; set; }
        public string counterCode { get; set; }
        public string counterAbb { get; set; }
        public string note { get; set; }
        public DateTime createdDate { get; set; }
        public decimal totalQty { get; set; }
        public decimal totalAmount { get; set; }
        public DateTime updateDate { get; set; }
        public decimal totalOrderQuantity { get; set; }
        public string counterSapCode { get; set; }
        public string counterName { get; set; }
        public List<POItemDetailVO> details { get; set; }
        public override string ToString()
        {
            return orderNumber;
        }

        public string poNumber => orderNumber;

        /// <summary>
        /// Starts with empty strings for both counter codes and an empty detail list, so a header
        /// built without service data still has a non-null details collection.
        /// </summary>
        public POItemVO()
        {
            counterAbb = string.Empty;
            counterSapCode = string.Empty;
            details = new List<POItemDetailVO>();
        }

        /// <summary>
        /// Joins code and name with a dash: counterCode "C01" and counterName "Main" give "C01 -
        /// Main", and a null name leaves "C01 - ".
        /// </summary>
        public string DisplayText
        {
            get
            {
                return $"{counterCode} - {counterName}";
            }
        }
    }

    public static class PODetailTransformManagerExt
    {
        public static POItemVO TransformPO(this GenericTransformManager manager, purchaseOrderVO vo)
        {
            POItemVO dto = new POItemVO();
            dto.InjectFrom(vo);
           
            return dto;
        }

        public static POItemVO TransformPOFull(this GenericTransformManager manager, purchaseOrderVO vo)
        {
            POItemVO dto = new POItemVO();
            dto.InjectFrom(vo);
            // A missing detail array keeps the constructor's empty list instead of setting details
            // to null.
            if (vo.purchaseOrderDetailVOs != null)
            {
                dto.details = vo.purchaseOrderDetailVOs.Select(x => manager.TransformPO(x)).ToList();
            }
            return dto;
        }

        public static purchaseOrderVO TransformBackPO(this GenericTransformManager manager, POItemVO vo)
        {
            purchaseOrderVO wsVO = manager.TransformBack<purchaseOrderVO, POItemVO>(vo);

            // When details is null, the detail array is left as TransformBack produced it;
            // otherwise each line goes through the detail TransformBackPO, which also calls
            // SetSpecificValue.
            if (vo.details != null)
            {
                wsVO.purchaseOrderDetailVOs = vo.details.Select(x => manager.TransformBackPO(x))
                                                         .ToArray();
            }

            return wsVO;
        }
    }
}
