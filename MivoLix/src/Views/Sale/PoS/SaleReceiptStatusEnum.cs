using BriviRen.Framework;

namespace MivoLix.Views.Sale.PoS
{
    /// <summary>
    /// Receipt statuses the receipt detail checks against SaleReceiptVO.ReceiptStatus. A refund is
    /// the return bill (Constants.SR_STATUS_RETURN_BILL). EXCHANGE has no status of its own in
    /// this program's sale_receipt_tbl (0 sale, 1 hold, 2 return), so no stored receipt carries it.
    /// </summary>
    public static class SaleReceiptStatusEnum
    {
        public const int REFUND = Constants.SR_STATUS_RETURN_BILL;
        public const int EXCHANGE = 3;
    }
}
