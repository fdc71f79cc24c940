using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace BriviRen.Transformer.Report.DTO
{
    /// <summary>
    /// Uniform size report, with one item per staff member.
    /// </summary>
    public class BAUniformSizeReportDTO : DRBaseListDTO<BAUniformSizeReportItemDTO> { }

    public class BAUniformSizeReportItemDTO
    {
        /// <summary>
        /// mã nhân viên
        /// </summary>
        [JsonProperty("staffId")]
        public string StaffId;
        /// <summary>
        /// tên danh sách tiếng việt
        /// </summary>
        [JsonProperty("staffNameVN")]
        public string StaffNameVN;

        /// <summary>
        /// tên danh sách tiếng anh
        /// </summary>
        [JsonProperty("staffNameEN")]
        public string StaffNameEN;

        /// <summary>
        /// ngày sinh
        /// </summary>
        [JsonProperty("birthday")]
        public DateTime? Birthday;
        /// <summary>
        /// CMND
        /// </summary>
        [JsonProperty("personalId")]
        public string PersonalId;

        /// <summary>
        /// số điện thoại
        /// </summary>
        [JsonProperty("telephone")]
        public string Telephone;

        /// <summary>
        /// quầy
        /// </summary>
        [JsonProperty("counter")]
        public string Counter;

        /// <summary>
        /// Danh sách các loại size
        /// </summary>
        [JsonProperty("uniformSizeVOs")]
        public List<UniformDTO> UniformSizeDTOs;



    }

    public class UniformDTO 
    {
        [JsonProperty("uniformSize")]
        public string UniformSize;

        [JsonProperty("uniformName")]
        public string UniformName;
    }
}
