using BriviRen.Framework;

namespace MivoLix.Views.Sale.Objects
{
    /// <summary>
    /// Kind of sale receipt (sale_receipt_tbl receipt type), numbered as Constants.SR_TYPE_*.
    /// </summary>
    public enum ReceiptType
    {
        Product = Constants.SR_TYPE_PRODUCT,
        GiftService = Constants.SR_TYPE_GIFT_SERVICE_CARD
    }
}
