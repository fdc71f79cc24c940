/*
 * Maps source-origin conditions to IsOnSourceOrigin. The inherited generic TryParse builds the
 * expression, and the javaScript flag is not consulted.
 */
using BriviRen.Promotion.Infrastructure.VO;
using BriviRen.Promotion.Model.Condition;

namespace BriviRen.Promotion.Services.Impl.Parser
{
    public class SourceOriginParser : AbsParser
    {
        private string Method = "IsOnSourceOrigin";
        public override string TryParse(ConditionBase condition, bool javaScript)
        {
            return TryParse<string>(Method, condition);
        }

        public override void Register()
        {
            lock (ListParser)
            {
                // The check-and-add under the lock keeps one parser for Source_Origin.
                if (!ListParser.ContainsKey(ConditionType.Source_Origin))
                {
                    ListParser.Add(ConditionType.Source_Origin, this);
                }
            }
        }
    }
}
