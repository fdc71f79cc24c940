/*
 * Root of the report tree: extends DRBaseDTO with a timeGone string and the list of regions read
 * from targetReionVOs.
 */
using System.Collections.Generic;

namespace BriviRen.Transformer.Report.DTO.PharmacyTargetReport
{
    public class PharmacyTargetDTO : DRBaseDTO
    {
        public string timeGone { get; set; }
        public List<PharmacyTargetRegionDTO> targetReionVOs { get; set; }
    }
}
