namespace MivoLix.Views.Common
{
    /// <summary>
    /// Codes the customer history searches put in their search criteria.
    /// </summary>
    public static class SearchConstant
    {
        /// <summary>
        /// The kind of e-wallet entry (voucher_gift_type): 1 holds money (gift card), 2 holds
        /// prepaid services counted in quantity (service card), as the local customer service
        /// reads them.
        /// </summary>
        public enum E_VALUE_MONEY_TYPE
        {
            GIFT_CARD = 1,
            SERVICE_CARD = 2
        }

        /// <summary>
        /// Item types of the items an e-wallet entry can be bought with (Constants.ITEM_*).
        /// </summary>
        public enum E_SERVICE_GIFT_ITEM_TYPE
        {
            GIFT = BriviRen.Framework.Constants.ITEM_GIFT,
            SERVICE_CARD = BriviRen.Framework.Constants.ITEM_SERVICE_CARD
        }
    }
}
