/*
 * Maps item-name conditions to IsOnItemName through the inherited generic TryParse. Both modes
 * produce the same output.
 */
using BriviRen.Promotion.Infrastructure.VO;

namespace BriviRen.Promotion.Services.Impl.Parser
{
    public class ItemNameParser : AbsParser
    {
        private string Method = "IsOnItemName";
        public override string TryParse(ConditionBase condition, bool javaScript)
        {
            return TryParse<string>(Method, condition);
        }

        public override void Register()
        {
            lock (ListParser)
            {
                // Register keeps only the first parser for Item_Name_Type.
                if (!ListParser.ContainsKey(ConditionType.Item_Name_Type))
                {
                    ListParser.Add(ConditionType.Item_Name_Type, this);
                }
            }
        }
    }
}
