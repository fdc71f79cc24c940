/*
 * Maps quantity conditions to HasBuyEnoughQty via the inherited generic TryParse, the same in both
 * modes.
 */
using BriviRen.Promotion.Infrastructure.VO;

namespace BriviRen.Promotion.Services.Impl.Parser
{
    public class QuantityParser : AbsParser
    {
        private string Method = "HasBuyEnoughQty";
        public override string TryParse(ConditionBase condition, bool javaScript)
        {
            return TryParse<string>(Method, condition);
        }

        public override void Register()
        {
            lock (ListParser)
            {
                // A second Register call for Qty_Type changes nothing.
                if (!ListParser.ContainsKey(ConditionType.Qty_Type))
                {
                    ListParser.Add(ConditionType.Qty_Type, this);
                }
            }
        }
    }
}
