/*
 * Contract for a promotion suggestion on an item; unlike the coupon contracts, it types
 * PromotionID as a decimal and adds Message and RequestQty.
 */
namespace BriviRen.ServicesInterface.Promotion.CustomModel
{
  public interface IPromotionSuggestion
  {
    decimal RuleNo { set; get; }
    decimal LineNo { set; get; }
    decimal Amount { get; set; }
    decimal Price { get; set; }
    decimal PromotionID { get; set; }
    decimal Qty { get; set; }
    string ItemID { get; set; }
    string Attribute { get; set; }

    string Legend { set; get; }
    string Message { set; get; }
    decimal FromQty { get; set; }
    decimal RequestQty { get; set; }
  }
}
