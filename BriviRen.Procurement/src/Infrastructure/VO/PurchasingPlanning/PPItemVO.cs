/*
 * Models a purchase planning header for UI binding and converts it to and from the service's
 * poPlanningVO, detail lines included. PPItemVO holds the header values and an optional details
 * list; NotifyAll raises change notifications so bound views refresh after values are replaced in
 * bulk. PPTransformManagerExt offers a header-only conversion, a full conversion that also maps
 * each detail line, and a reverse conversion that maps the header through the manager's generic
 * TransformBack and then the details.
 */
using Omu.ValueInjecter;
using BriviRen.Procurement.Infrastructure.VO;
using BriviRen.Transformer.Procurement.Manager;
using BriviRen.WSProxy.WcfPurchaseService;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using System;
using System.Collections.Generic;
using System.Linq;
using Caliburn.Micro;
using BriviRen.Procurement.Infrastructure.VO.PurchasingOrder;

namespace BriviRen.Procurement.Infrastructure.VO.PurchasingPlanning
{
    public class PPItemVO : PropertyChangedBase
    {
        public string assigneeCode { get; set; }
        public string assigneeName { get; set; }
        public string brandCode { get; set; }
        public string brandName { get; set; }
        public DateTime createdDate { get; set; }
        /// <summary>
        /// The setter discards its value, so this string is always createdDate formatted with
        /// Constants.DATE_FORMAT.
        /// </summary>
        public string createDateString
        {
            get
            {
                string result = string.Empty;
                result = createdDate.ToString(Constants.DATE_FORMAT);
                return result;
            }
            set
            {
            }
        }
        public string plannerCode { get; set; }
        public string plannerName { get; set; }
        public long poPlanningId { get; set; }
        public string poPlanningNumber { get; set; }
        public int poPlanningType { get; set; }
        public int year { get; set; }
        public int month { get; set; }
        public decimal saleOutTarget { get; set; }
        public List<PPItemDetailVO> details { get; set; }

        /// <summary>
        /// The auto-properties raise nothing when set, so callers invoke this after bulk changes
        /// such as InjectFrom; poPlanningId and details are not announced.
        /// </summary>
        public void NotifyAll()
        {
            NotifyOfPropertyChange(() => assigneeCode);
            NotifyOfPropertyChange(() => assigneeName);
            NotifyOfPropertyChange(() => brandCode);
            NotifyOfPropertyChange(() => brandName);
            NotifyOfPropertyChange(() => createdDate);
            NotifyOfPropertyChange(() => createDateString);
            NotifyOfPropertyChange(() => plannerCode);
            NotifyOfPropertyChange(() => plannerName);
            NotifyOfPropertyChange(() => poPlanningNumber);
            NotifyOfPropertyChange(() => year);
            NotifyOfPropertyChange(() => poPlanningType);
            NotifyOfPropertyChange(() => month);
            NotifyOfPropertyChange(() => saleOutTarget);
        }

    }

    public static class PPTransformManagerExt
    {
        public static PPItemVO TransformPP(this GenericTransformManager manager, poPlanningVO vo)
        {
            PPItemVO dto = null;
            if (vo != null)
            {
                dto = new PPItemVO();
                dto.InjectFrom(vo);
            }
            return dto;
        }

        public static PPItemVO TransformPPFull(this GenericTransformManager manager, poPlanningVO vo)
        {
            PPItemVO dto = null;
            if (vo != null)
            {
                dto = new PPItemVO();
                dto.InjectFrom(vo);

                // With no detail lines, details stays null instead of becoming an empty list, so
                // consumers must check for null.
                if (vo.poPlanningDetailVOs != null && vo.poPlanningDetailVOs.Count() > 0)
                {
                    // Each line is resolved to the poPlanningDetailVO overload of TransformPP by
                    // its argument type.
                    dto.details = vo.poPlanningDetailVOs.Select(x => manager.TransformPP(x)).ToList();
                }
            }
            return dto;
        }

        public static poPlanningVO TransformBackPP(this GenericTransformManager manager, PPItemVO vo)
        {
            poPlanningVO dto = manager.TransformBack<poPlanningVO, PPItemVO>(vo);

            // When details are null or empty, poPlanningDetailVOs keeps whatever TransformBack
            // produced.
            if (vo.details != null && vo.details.Count > 0)
            {
                // Each line goes through the detail TransformBackPP, which also sets that line's
                // Specified flags.
                dto.poPlanningDetailVOs = vo.details.Select(x => manager.TransformBackPP(x)).ToArray();
            }
            return dto;
        }
    }
}
