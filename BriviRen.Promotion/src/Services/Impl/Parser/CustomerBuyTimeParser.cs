/*
 * Turns a buy-time condition into a call on HasEnoughBuyTime. It writes the JavaScript call text
 * directly and leaves the other mode to the inherited generic TryParse.
 */
using BriviRen.Promotion.Infrastructure.VO;
using BriviRen.Promotion.Model.Condition;
using System;

namespace BriviRen.Promotion.Services.Impl.Parser
{
    public class CustomerBuyTimeParser : AbsParser
    {
        private string Method = "HasEnoughBuyTime";
        public override string TryParse(ConditionBase condition, bool javaScript)
        {
            // new customer, period, comparison, number of buy
            if (javaScript)
            {
                expression = "{0}.{1}({2})";
                var condition_ = (condition as CustomerBuyTime);
                // The flag is written as lowercase true/false because bool.ToString gives
                // "True"/"False", which JavaScript does not read as literals. Example: a new
                // customer with Period 2, Comparison 0 and NumOfBuy 4 gives
                // "this.HasEnoughBuyTime(true,2,0,4)".
                string expr = string.Format("{0},{1},{2},{3}",
                    condition_.newCustomer ? "true" : "false",
                    condition_.Period,
                    condition_.Comparison,
                    condition_.NumOfBuy);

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
                // Only the first registration for Buyer_Time_Type is kept.
                if (!ListParser.ContainsKey(ConditionType.Buyer_Time_Type))
                {
                    ListParser.Add(ConditionType.Buyer_Time_Type, this);
                }
            }
        }
    }
}
