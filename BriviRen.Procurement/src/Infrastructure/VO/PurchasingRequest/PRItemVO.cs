/*
 * Holds the header of a purchasing request together with its detail lines, quantity totals and the
 * people who requested, reviewed and approved it. The constructor stamps the request date with the
 * local current time and sets an empty brand and an empty details list, so a new request can take
 * lines at once. The combined display strings for counter, requester, reviewer and approver are
 * each built by ProcurementUtils.GetReturn from a code and name pair.
 */
using System;
using System.Collections.Generic;
using BriviRen.Procurement.Infrastructure.Utils;

namespace BriviRen.Procurement.Infrastructure.VO.PurchasingRequest
{
    public class PRItemVO
    {
        public string departmentStore { get; set; }
        public decimal amso { get; set; }
        public string approverCode { get; set; } 
        public string approverName { get; set; } 
        public string counterCode { get; set; } 
        public string minF { get; set; }
        public string maxF { get; set; }
        public string repF { get; set; }
        public string varianceName { get; set; }
        public string counterName { get; set; } 
        public string counterSapCode { get; set; } 
        public string counterBrand { get; set; }

        public string counterAbb { get; set; }
        public string note { get; set; } 
        public string orderType { get; set; }
        public string orderTypeName { get; set; } 
        public string poResquestNumber { get; set; } 
        public long poRequestId { get; set; } 
        public DateTime? requestedDate { get; set; } 
        public string requesterCode { get; set; }
        public string requesterName { get; set; } 
        public string reviewerCode { get; set; } 
        public string reviewerName { get; set; } 
        public int status { get; set; } 
        public string statusName { get; set; } 
        public decimal totalApprovedQty { get; set; } 
        public decimal totalRequestQty { get; set; } 
        public decimal totalSuggestedQty { get; set; } 
        public decimal saleOutTarget { get; set; } 
        public string programId { get; set; }

        /// <summary>
        /// Detail lines of this request; the constructor makes the list non-null, though the setter
        /// can still replace it with null.
        /// </summary>
        public List<PRItemDetailVO> details { get; set; }
        public decimal sitValue { get; set; }
        public decimal finalSit { get; set; }
        
        /// <summary>
        /// The constructor does not set this, so it stays null until assigned.
        /// </summary>
        public long[] ids { get; set; }
        public int ID { get; set; } 
        public int ParentID { get; set; }


        /// <summary>
        /// Parameter sets for the request; unlike details, this list starts as null.
        /// </summary>
        public List<ParameterVO> paramVOs { get; set; }

        /// <summary>
        /// Read-only alias that returns poResquestNumber unchanged.
        /// </summary>
        public string poNumber { get { return poResquestNumber; } }
        public PRItemVO()
        {
            // DateTime.Now is local time, so a new request carries the client machine's clock.
            requestedDate = DateTime.Now;
            counterBrand = string.Empty;
            details = new List<PRItemDetailVO>();
        }

        public string Counter
        {
            get { return ProcurementUtils.GetReturn(counterCode, counterName); }
        }
        public string RequestedBy
        {
            get { return ProcurementUtils.GetReturn(requesterCode, requesterName); }
        }
        public string Reviewer
        {
            get { return ProcurementUtils.GetReturn(reviewerCode, reviewerName); }
        }
        public string ApprovedBy
        {
            get { return ProcurementUtils.GetReturn(approverCode, approverName); }
        }
    }
}
