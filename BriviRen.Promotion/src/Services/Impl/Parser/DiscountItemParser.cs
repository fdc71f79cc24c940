/*
 * Maps item-discount conditions to HasEnoughItemDiscount via the inherited generic TryParse. The
 * result is the same whatever the javaScript flag.
 */
using BriviRen.Promotion.Infrastructure.VO;

namespace BriviRen.Promotion.Services.Impl.Parser
{
    public class DiscountItemParser : AbsParser
    {
        private string Method = "HasEnoughItemDiscount";
        public override string TryParse(ConditionBase condition, bool javaScript)
        {
            return TryParse<string>(Method, condition);
        }

        public override void Register()
        {
            lock (ListParser)
            {
                // Registering again for Discount_On_Item_Type does nothing.
                if (!ListParser.ContainsKey(ConditionType.Discount_On_Item_Type))
                {
                    ListParser.Add(ConditionType.Discount_On_Item_Type, this);
                }
            }
        }
    }
}
