/*
 * Maps item-price conditions to HasEnoughItemPrice through the inherited generic TryParse. The
 * javaScript flag does not change the result.
 */
using BriviRen.Promotion.Infrastructure.VO;

namespace BriviRen.Promotion.Services.Impl.Parser
{
    public class ItemPriceParser : AbsParser
    {
        private string Method = "HasEnoughItemPrice";
        public override string TryParse(ConditionBase condition, bool javaScript)
        {
            return TryParse<string>(Method, condition);
        }

        public override void Register()
        {
            lock (ListParser)
            {
                // Only the first registration for Item_Price_Type is kept.
                if (!ListParser.ContainsKey(ConditionType.Item_Price_Type))
                {
                    ListParser.Add(ConditionType.Item_Price_Type, this);
                }
            }
        }
    }
}
