/*
 * Builds earning-point checks on HasEnoughEarningPoint. It writes JavaScript call text directly
 * and otherwise defers to the inherited generic TryParse.
 */
using BriviRen.Promotion.Infrastructure.VO;
using BriviRen.Promotion.Model.Condition;

namespace BriviRen.Promotion.Services.Impl.Parser
{
    public class EarningPointParser : AbsParser
    {
        private string Method = "HasEnoughEarningPoint";
        public override string TryParse(ConditionBase condition, bool javaScript)
        {
            if (javaScript)
            {
                expression = "{0}.{1}({2})";
                EarningPoint condition_ = condition as EarningPoint;
                // Unlike the customer earning-point parser, the comparison is passed unchanged.
                // Example: Comparison 2 with 500 points gives "this.HasEnoughEarningPoint(2,500)".
                // This branch needs condition to be an EarningPoint.
                string expr = string.Format("{0},{1}", condition_.Comparison, condition_.NumOfEarningPoint);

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
                if (!ListParser.ContainsKey(ConditionType.Earning_Point_Type))
                {
                    // Only the first registration for Earning_Point_Type is kept.
                    ListParser.Add(ConditionType.Earning_Point_Type, this);
                }
            }
        }
    }
}
