/*
 * Maps sub-class conditions to IsOnSubClass through the inherited generic TryParse, with the same
 * output in both modes.
 */
using BriviRen.Promotion.Infrastructure.VO;
using BriviRen.Promotion.Model.Condition;

namespace BriviRen.Promotion.Services.Impl.Parser
{
    public class SubClassParser : AbsParser
    {
        private string Method = "IsOnSubClass";
        public override string TryParse(ConditionBase condition, bool javaScript)
        {
            return TryParse<string>(Method, condition);
        }

        public override void Register()
        {
            lock (ListParser)
            {
                // Repeated Register calls for SubClass_Type leave the first instance in place.
                if (!ListParser.ContainsKey(ConditionType.SubClass_Type))
                {
                    ListParser.Add(ConditionType.SubClass_Type, this);
                }
            }
        }
    }
}
