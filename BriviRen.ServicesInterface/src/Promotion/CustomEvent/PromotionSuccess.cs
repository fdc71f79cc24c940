/*
 * Declares an empty class with no members, so its instances carry no data.
 */
namespace BriviRen.ServicesInterface.Promotion.CustomEvent
{
  public class PromotionSuccess
  {
  }
}
