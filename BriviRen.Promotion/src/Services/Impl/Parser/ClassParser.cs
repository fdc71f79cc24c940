/*
 * Maps class conditions to the rule method IsOnClass. Both output modes go through the inherited
 * generic TryParse, so the javaScript flag has no effect here.
 */
using BriviRen.Promotion.Infrastructure.VO;
using BriviRen.Promotion.Model.Condition;

namespace BriviRen.Promotion.Services.Impl.Parser
{
    public class ClassParser : AbsParser
    {
        private string Method = "IsOnClass";
        public override string TryParse(ConditionBase condition, bool javaScript)
        {
            return TryParse<string>(Method, condition);
        }

        public override void Register()
        {
            lock (ListParser)
            {
                // The check runs under the lock, so a second Register call for Class_Type leaves
                // the first instance in place.
                if (!ListParser.ContainsKey(ConditionType.Class_Type))
                {
                    ListParser.Add(ConditionType.Class_Type, this);
                }
            }
        }
    }
}
