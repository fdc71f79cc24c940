/*
 * Pairs a receipt detail ID with a BA code.
 */
namespace BriviRen.Services.LocalService.Models
{
    using BriviRen.DBEntity;

    public class SaleReceipBAVO
    {
        public long ReceiptDetailID { get; set; }
        public string BACode { get; set; }
    }
}
