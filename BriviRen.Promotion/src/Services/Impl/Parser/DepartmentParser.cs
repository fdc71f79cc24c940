/*
 * Maps department conditions to IsOnDepartment. The inherited generic TryParse does the work, and
 * the javaScript flag is not consulted.
 */
using BriviRen.Promotion.Infrastructure.VO;
using BriviRen.Promotion.Model.Condition;

namespace BriviRen.Promotion.Services.Impl.Parser
{
    public class DepartmentParser : AbsParser
    {
        private string Method = "IsOnDepartment";
        public override string TryParse(ConditionBase condition, bool javaScript)
        {
            return TryParse<string>(Method, condition);
        }

        public override void Register()
        {
            lock (ListParser)
            {
                // The check-and-add under the lock keeps one parser per Department_Type, even if
                // Register runs more than once.
                if (!ListParser.ContainsKey(ConditionType.Department_Type))
                {
                    ListParser.Add(ConditionType.Department_Type, this);
                }
            }
        }
    }
}
