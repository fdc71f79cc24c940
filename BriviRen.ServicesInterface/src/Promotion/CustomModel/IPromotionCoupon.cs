/*
 * Two coupon contracts with the same members: ITransactionCoupon is held per product in
 * IProductModel.PromotionCoupons and IBillCoupon per sale in ISaleModel.Coupons. Both type
 * PromotionID as a string and the rule and line numbers as decimals.
 */
namespace BriviRen.ServicesInterface.Promotion.CustomModel
{
  public interface ITransactionCoupon
  {

    decimal Amount { get; set; }

    string Attribute { get; set; }
    decimal FromQty { get; set; }
    string ItemID { get; set; }
    decimal Price { get; set; }
    string PromotionID { get; set; }
    decimal Qty { get; set; }
    decimal RuleNo { set; get; }
    decimal LineNo { set; get; }
    string Legend { get; set; }
    string Type { get; set; }


  }
  public interface IBillCoupon
  {

    decimal Amount { get; set; }

    string Attribute { get; set; }
    decimal FromQty { get; set; }
    string ItemID { get; set; }
    decimal Price { get; set; }
    string PromotionID { get; set; }
    decimal Qty { get; set; }
    decimal RuleNo { set; get; }
    decimal LineNo { set; get; }
    string Legend { get; set; }
    string Type { get; set; }


  }
}
