/*
 * Holds one pharmacy's code and name with its list of DateWorkingDTO entries.
 */
using System.Collections.Generic;

namespace BriviRen.Transformer.Report.DTO
{
    public class PharmacyWorkingDTO
    {
        public string pharmacyCode { get; set; }
        public string pharmacyName { get; set; }
        public List<DateWorkingDTO> dateWorkingVOs { get; set; }

    }
}
