/*
 * Holds one working date with its start and end time strings as lists.
 */
using System.Collections.Generic;

namespace BriviRen.Transformer.Report.DTO
{
    public class DateWorkingDTO
    {
        public string workingDate { get; set; }
        public List<string> startTime { get; set; }
        public List<string> endTime { get; set; }
    }
}
