/*
 * Holds an optional lower and upper decimal bound; either end may be null.
 */
namespace BriviRen.Common.Report
{
    public class RangeItem
    {
        public decimal? From { get; set; }
        public decimal? To { get; set; }
    }
}
