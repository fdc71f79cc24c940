/*
 * Pairs a SKU with a quantity; ISaleLocalService.GetServiceInredient returns an array of them.
 */
namespace BriviRen.Services.LocalService.Models
{
    public class ServiceDetailVO
    {
        public string SKU { get; set; }

        public decimal Quantity { get; set; }
    }
}
