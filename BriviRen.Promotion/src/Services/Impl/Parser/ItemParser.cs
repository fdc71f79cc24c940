/*
 * Maps SKU conditions to IsOnItemSKU and leaves expression building to the inherited generic
 * TryParse in both modes.
 */
using BriviRen.Promotion.Infrastructure.VO;

namespace BriviRen.Promotion.Services.Impl.Parser
{
    public class ItemParser : AbsParser
    {
        private string Method = "IsOnItemSKU";
        public override string TryParse(ConditionBase condition, bool javaScript)
        {
            return TryParse<string>(Method, condition);
        }

        public override void Register()
        {
            lock (ListParser)
            {
                // A second Register call for SKU_Type changes nothing.
                if (!ListParser.ContainsKey(ConditionType.SKU_Type))
                {
                    ListParser.Add(ConditionType.SKU_Type, this);
                }
            }
        }
    }
}
