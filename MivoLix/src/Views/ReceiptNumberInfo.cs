using BriviRen.WSProxy.WcfSaleService;

namespace MivoLix.Views
{
    /// <summary>
    /// Pairs a sale receipt with IsGetDataFromRemote, a flag recording where its data came from.
    /// </summary>
    public class ReceiptNumberInfo
    {
        #region Properties

        /// <summary>
        /// Gets or sets the sale receipt vo.
        /// </summary>
        /// <value>The sale receipt vo.</value>
        public saleReceiptVO SaleReceiptVO { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is get data from remote.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is get data from remote; otherwise, <c>false</c>.
        /// </value>
        public bool IsGetDataFromRemote { get; set; }
        #endregion
    }
}
