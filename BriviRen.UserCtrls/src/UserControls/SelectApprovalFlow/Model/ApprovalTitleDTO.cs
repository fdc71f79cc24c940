/*
 * Describes one approval title read from JSON: the creator title it pairs with an approver title,
 * its sequence, module and counter brand, and the staff who can approve at that step.
 */
using Caliburn.Micro;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace BriviRen.UserControls.SelectApprovalFlow.Model
{
    public class ApprovalTitleDTO : PropertyChangedBase
    {
        #region Hien thi ket qua kiem tra he thong phan nguoi phe duyet

        [JsonProperty("approvalTitleId")]
        public long approvalTitleId {get;set;}

        [JsonProperty("creatorTitleCode")]
        public string creatorTitleCode { get; set; }

        [JsonProperty("creatorTitleName")]
        public string creatorTitleName { get; set; }

        [JsonProperty("approverTitleCode")]
        public string approverTitleCode { get; set; }

        [JsonProperty("approverTitleName")]
        public string approverTitleName { get; set; }

        /// <summary>
        /// Position of this title in the flow, taken as-is from the JSON; nothing here sorts or
        /// checks it.
        /// </summary>
        [JsonProperty("sequence")]
        public int sequence { get; set; }

        [JsonProperty("module")]
        public string module { get; set; }

        [JsonProperty("moduleName")]
        public string moduleName { get; set; }

        [JsonProperty("counterBrand")]
        public string counterBrand { get; set; }

        /// <summary>
        /// The JSON key approvers fills approversDTO; with no initializer, an absent key leaves it
        /// null.
        /// </summary>
        [JsonProperty("approvers")]
        public List<StaffDTO> approversDTO { get; set; }
        #endregion
    }
}
