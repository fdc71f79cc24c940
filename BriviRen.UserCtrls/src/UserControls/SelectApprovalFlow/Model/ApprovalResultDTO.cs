/*
 * Deserialized result of an approval-flow check, with each property bound to the JSON key named in
 * its attribute.
 */
using Caliburn.Micro;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace BriviRen.UserControls.SelectApprovalFlow.Model
{
    public class ApprovalResultDTO : PropertyChangedBase
    {
        #region Hien thi ket qua kiem tra he thong phan nguoi phe duyet

        [JsonProperty("result")]
        public bool result { get; set; }

        [JsonProperty("documentNumber")]
        public string documentNumber { get; set; }

        /// <summary>
        /// Maps the JSON key approvalTitles onto a property with a different name.
        /// </summary>
        [JsonProperty("approvalTitles")]
        public List<ApprovalTitleDTO> approvalTitlesDTO { get; set; }

        #endregion
    }
}
