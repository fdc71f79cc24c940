/*
 * Carries one set of min, max and replenishment formula strings plus an optional variance id and
 * name.
 */
namespace BriviRen.Procurement.Infrastructure.VO.PurchasingRequest
{
    public class ParameterVO
    {
        public string maxF { get; set; }
        public string minF { get; set; }
        public string repF { get; set; }
        public long? varianceId { get; set; }
        public string varianceName { get; set; }
    }
}
