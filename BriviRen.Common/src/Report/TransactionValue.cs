/*
 * Holds an optional total unit count and total value; either may be null.
 */
namespace BriviRen.Common.Report
{
    public class TransactionValue
    {
        public decimal? TotalUnit { get; set; }
        public decimal? TotalValue { get; set; }
    }
}
