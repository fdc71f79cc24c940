/*
 * Holds one leaf row of the pharmacy target tree: target and actual pairs for si, so and t, with
 * the t pair as int. There are no attributes, so JSON keys must match these names.
 */
using System;

namespace BriviRen.Transformer.Report.DTO.PharmacyTargetReport
{
    public class PharmacyTargetDADTO
    {
        public string daName { set; get; }
        public string regionName { set; get; }
        public string siType { set; get; }
        public string siTypeName { set; get; }

        public Decimal siTarget { get; set; }
        public Decimal soTarget { get; set; }
        public int tTarget { get; set; }

        public Decimal siActual { get; set; }
        public Decimal soActual { get; set; }
        public int tActual { get; set; }
    }
}
