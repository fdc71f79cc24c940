/*
 * Groups leaf rows for one supervisor in daTargetVOs, and carries its own regionName at this level
 * as well.
 */
using System.Collections.Generic;

namespace BriviRen.Transformer.Report.DTO.PharmacyTargetReport
{
    public class PharmacyTargetSupervisorDTO
    {
        public string supName { get; set; }
        public string regionName { get; set; }
        public List<PharmacyTargetDADTO> daTargetVOs { get; set; }
    }
}
