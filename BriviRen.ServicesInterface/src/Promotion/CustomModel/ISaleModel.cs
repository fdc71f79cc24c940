/*
 * Contract for a whole sale: identifiers, a status and a creation date kept as a string, discount,
 * net, grand and cash totals as decimals, and its product lines and bill-level coupons.
 */
using System.Collections.Generic;

namespace BriviRen.ServicesInterface.Promotion.CustomModel
{
  public interface ISaleModel
  {
    string SaleNo { get; set; }
    string CashierNo { get; set; }
    string Status { get; set; }
    string CreateDate { set; get; }

    decimal ItemDiscTotal { get; set; }
    decimal TxnDiscTotal { get; set; }
    decimal DiscTotal { get; set; }

    decimal NetTotal { get; set; }
    decimal ExtraDiscTotal { get; set; }
    decimal Total { get; set; }
    decimal BillDiscTotal { get; set; }

    decimal GrandTotal { get; set; }
    decimal PointRedeem { get; set; }
    decimal AdjustedPrice { get; set; }
    decimal CashTotal { get; set; }

    decimal MRP { get; set; }

    List<IProductModel> Products { get; set; }
    List<IBillCoupon> Coupons { get; set; }
  }
}
