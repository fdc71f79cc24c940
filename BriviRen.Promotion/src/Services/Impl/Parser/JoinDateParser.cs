/*
 * Maps join-date conditions to HasJoinDate through the inherited generic TryParse, with one output
 * for both modes. The class is internal.
 */
using BriviRen.Promotion.Infrastructure.VO;
using BriviRen.Promotion.Model.Condition;

namespace BriviRen.Promotion.Services.Impl.Parser
{
    class JoinDateParser : AbsParser
    {
        private string Method = "HasJoinDate";
        public override string TryParse(ConditionBase condition, bool javaScript)
        {
            return TryParse<string>(Method, condition);
        }

        public override void Register()
        {
            lock (ListParser)
            {
                // The check under the lock keeps the first parser for Join_Date_Type.
                if (!ListParser.ContainsKey(ConditionType.Join_Date_Type))
                {
                    ListParser.Add(ConditionType.Join_Date_Type, this);
                }
            }
        }
    }
}
