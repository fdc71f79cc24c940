/*
 * Maps brand conditions to the rule method IsOnBrand. All expression building is left to the
 * inherited generic TryParse, and the javaScript flag is not consulted.
 */
using BriviRen.Promotion.Infrastructure.VO;
using BriviRen.Promotion.Model.Condition;

namespace BriviRen.Promotion.Services.Impl.Parser
{
    public class BrandParser : AbsParser
    {
        private string Method = "IsOnBrand";
        public override string TryParse(ConditionBase condition, bool javaScript)
        {
            return TryParse<string>(Method, condition);
        }

        public override void Register()
        {
            lock (ListParser)
            {
                // The check and the add run under one lock, so the first instance registered for
                // Brand_Type stays and later calls change nothing.
                if (!ListParser.ContainsKey(ConditionType.Brand_Type))
                {
                    ListParser.Add(ConditionType.Brand_Type, this);
                }
            }
        }
    }
}
