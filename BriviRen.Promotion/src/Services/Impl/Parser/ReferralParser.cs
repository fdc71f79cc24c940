/*
 * Builds referral-count checks on HasEnoughReferalNum. It writes JavaScript text directly and
 * otherwise defers to the inherited generic TryParse.
 */
using BriviRen.Promotion.Infrastructure.VO;
using BriviRen.Promotion.Model.Condition;

namespace BriviRen.Promotion.Services.Impl.Parser
{
    public class ReferralParser : AbsParser
    {
        private string Method = "HasEnoughReferalNum";
        public override string TryParse(ConditionBase condition, bool javaScript)
        {
            if (javaScript)
            {
                expression = "{0}.{1}({2})";
                ReferalNumber condition_ = condition as ReferalNumber;
                // Example: Expression 1 and Qty 3 give "this.HasEnoughReferalNum(1,3)". This
                // branch needs condition to be a ReferalNumber.
                string expr = string.Format("{0},{1}", condition_.Expression, condition_.Qty);

                return string.Format(expression,
                    "this",
                    Method,
                    expr);
            }
            return TryParse<string>(Method, condition);
        }

        public override void Register()
        {
            lock (ListParser)
            {
                // Only the first registration for Referal_Num_Type is kept.
                if (!ListParser.ContainsKey(ConditionType.Referal_Num_Type))
                {
                    ListParser.Add(ConditionType.Referal_Num_Type, this);
                }
            }
        }
    }
}
