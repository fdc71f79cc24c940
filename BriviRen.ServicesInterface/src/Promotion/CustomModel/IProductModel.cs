/*
 * Contract for one product line of a sale: quantities, prices, totals, point redemption and
 * discounts as decimals, plus lists of the promotion suggestions and transaction coupons attached
 * to that line.
 */
using System.Collections.Generic;

namespace BriviRen.ServicesInterface.Promotion.CustomModel
{
  public interface IProductModel
  {
    string ProductID { get; set; }
    decimal Qty { get; set; }
    decimal IssueQty { get; set; }
    decimal SellingPrice { get; set; }
    decimal WSellingPrice { get; set; }
    decimal CostPrice { get; set; }
    decimal UnitTotal { get; set; }
    decimal GrandTotal { get; set; }
    decimal PointRedeem { get; set; }
    decimal GrandTotalWithPoint { get; set; }
    decimal ItemDiscount { get; set; }
    decimal TxnDiscount { get; set; }
    decimal DiscountTotal { get; set; }

    List<IPromotionSuggestion> PromotionSuggestions { get; set; }
    List<ITransactionCoupon> PromotionCoupons { get; set; }
  }
}
