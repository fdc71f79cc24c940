/*
 * Holds an approval code with its counter code, counter name and an optional validity window as
 * plain get/set properties.
 */
using System;

namespace BriviRen.Common.PoS
{
    public class ItemApprovalWrapper
    {
        private string counterCode;
        private string counterName;
        private string approvalCode;
        private DateTime? validFrom;
        private DateTime? validTo;

        public string CounterCode
        {
            get { return counterCode; }
            set { counterCode = value; }
        }
        public string CounterName
        {
            get { return counterName; }
            set { counterName = value; }
        }

        public string ApprovalCode
        {
            get { return approvalCode; }
            set { approvalCode = value; }
        }
        public DateTime? ValidFrom
        {
            get { return validFrom; }
            set { validFrom = value; }
        }

        public DateTime? ValidTo
        {
            get { return validTo; }
            set { validTo = value; }
        }

        /// <summary>
        /// The dates passed here are always set. The parameterless constructor leaves ValidFrom and
        /// ValidTo null and every string null.
        /// </summary>
        public ItemApprovalWrapper(string counterCodeS,
            string counterNameS, string approvalCodeS,
            DateTime validFromD, DateTime validToD)
        {
            counterCode = counterCodeS;
            counterName = counterNameS;
            approvalCode = approvalCodeS;
            validFrom = validFromD;
            validTo = validToD;
        }
        public ItemApprovalWrapper()
        {

        }
    }
}
