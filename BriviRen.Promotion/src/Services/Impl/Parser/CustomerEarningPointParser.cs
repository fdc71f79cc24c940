/*
 * Builds customer earning-point checks, using a different method name in each mode. JavaScript
 * text calls HasEnoughEarningPoint, while the other mode passes HasEnoughCustomerEarningPoint to
 * the inherited generic TryParse.
 */
using BriviRen.Promotion.Infrastructure.VO;

namespace BriviRen.Promotion.Services.Impl.Parser
{
    public class CustomerEarningPointParser : AbsParser
    {
        private string Method = "HasEnoughCustomerEarningPoint";
        private string Method_JS = "HasEnoughEarningPoint";
        public override string TryParse(ConditionBase condition, bool javaScript)
        {
            if (javaScript)
            {
                expression = "{0}.{1}({2})";
                var condition_ = (condition as Model.Condition.CustomerEarningPoint);
                var compareType = condition_.Comparison;
                // Only the JavaScript output replaces MoreThan with MoreThanOrEqual; the other
                // path keeps the stored comparison. Example: MoreThan with 100 points gives
                // "this.HasEnoughEarningPoint(n,100)", where n is the integer value of
                // MoreThanOrEqual.
                if (compareType == (int)ComparisonType.MoreThan)
                {
                    compareType = (int)ComparisonType.MoreThanOrEqual;
                }
                string expr = string.Format("{0},{1}", compareType, condition_.NumOfEarningPoint);

                return string.Format(expression,
                     "this",
                    Method_JS,
                    expr);
            }
            return TryParse<string>(Method, condition);
        }

        public override void Register()
        {
            lock (ListParser)
            {
                // Only the first registration for Customer_Earning_Point_Type is kept.
                if (!ListParser.ContainsKey(ConditionType.Customer_Earning_Point_Type))
                {
                    ListParser.Add(ConditionType.Customer_Earning_Point_Type, this);
                }
            }
        }
    }
}
