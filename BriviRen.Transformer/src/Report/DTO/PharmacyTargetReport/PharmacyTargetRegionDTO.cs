/*
 * Middle level of the tree: a region name and its supervisors, which in turn hold the leaf rows.
 */
using System.Collections.Generic;

namespace BriviRen.Transformer.Report.DTO.PharmacyTargetReport
{
    public class PharmacyTargetRegionDTO
    {
        public string regionName { get; set; }
        public List<PharmacyTargetSupervisorDTO> targetSupVOs { get; set; }
    }
}
