/*
 * Holds one staff member's code, name and PharmacyWorkingDTO entries. The total working time is
 * kept as a string, not a number.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace BriviRen.Transformer.Report.DTO
{
    public class StaffWorkingDTO
    {
        public string staffCode { get; set; }
        public string staffName { get; set; }
        public List<PharmacyWorkingDTO> pharmacyWorkingVOs { get; set; }
        public string totalWorkingTime { get; set; }
    }
}
