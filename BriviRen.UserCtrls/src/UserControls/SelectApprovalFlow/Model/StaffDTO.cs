/*
 * Staff member read from JSON, with a display name built from its name parts.
 */
using Caliburn.Micro;
using Newtonsoft.Json;

namespace BriviRen.UserControls.SelectApprovalFlow.Model
{
    public class StaffDTO : PropertyChangedBase
    {
        #region Hien thi ket qua kiem tra he thong phan nguoi phe duyet

        [JsonProperty("staffCode")]
        public string staffCode { get; set; }

        [JsonProperty("firstName")]
        public string firstName { get; set; }

        [JsonProperty("lastName")]
        public string lastName { get; set; }

        public string staffFullName {
            get
            {
                // Puts the last name before the first name, joined by one space; a null part
                // becomes empty, so the space remains even when a name is missing.
                return lastName + " " + firstName;
            }
        }
        #endregion
    }
}
