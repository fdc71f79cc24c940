/*
 * Builds referral-by checks on HasReferralBy. The JavaScript form takes no arguments, so the
 * condition's contents are not read there.
 */
using BriviRen.Promotion.Infrastructure.VO;
using BriviRen.Promotion.Model.Condition;

namespace BriviRen.Promotion.Services.Impl.Parser
{
    public class ReferralByParser : AbsParser
    {
        private string Method = "HasReferralBy";
        public override string TryParse(ConditionBase condition, bool javaScript)
        {
            if (javaScript)
            {
                // Yields exactly "this.HasReferralBy()". The non-JavaScript path still passes the
                // condition to the inherited generic TryParse.
                expression = "{0}.{1}()";
                return string.Format(expression,
                    "this",
                    Method);
            }
            return TryParse<string>(Method, condition);
        }

        public override void Register()
        {
            lock (ListParser)
            {
                // Only the first registration for Referal_By_Type is kept.
                if (!ListParser.ContainsKey(ConditionType.Referal_By_Type))
                {
                    ListParser.Add(ConditionType.Referal_By_Type, this);
                }
            }
        }
    }
}
