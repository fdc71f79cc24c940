/*
 * Parser for total-cost conditions, registered in ListParser under TotalCost_Type; TryParse passes
 * the condition and the method name HasBuyEnoughCost to the base TryParse and does not use the
 * javaScript flag.
 */
using BriviRen.Promotion.Infrastructure.VO;
namespace BriviRen.Promotion.Services.Impl.Parser
{
    public class TotalCostParser:AbsParser
    {
        private string Method = "HasBuyEnoughCost";
        public override string TryParse(ConditionBase condition, bool javaScript)
        {
            return base.TryParse<string>(Method, condition);
        }

        public override void Register()
        {
            lock (ListParser)
            {
                // Only the first instance registered for TotalCost_Type is kept. Later Register
                // calls leave the map unchanged.
                if (!ListParser.ContainsKey(ConditionType.TotalCost_Type))
                {
                    ListParser.Add(ConditionType.TotalCost_Type, this);
                }
            }
        }
    }
}
