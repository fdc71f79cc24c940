/*
 * Turns an applied-time condition into a call on HasEnoughAppliedTime. In JavaScript mode it
 * builds the call text itself; otherwise it hands the method name to the inherited generic
 * TryParse.
 */
using BriviRen.Promotion.Infrastructure.VO;
using BriviRen.Promotion.Model.Condition;
using System;

namespace BriviRen.Promotion.Services.Impl.Parser
{
    public class CustomerAppliedTimeParser : AbsParser
    {
        private string Method = "HasEnoughAppliedTime";
        public override string TryParse(ConditionBase condition, bool javaScript)
        {
            // Example: Period 3, Comparison 1 and Number 5 give
            // "this.HasEnoughAppliedTime(3,1,5)". The values are placed as their ToString text,
            // without quotes. Because of the as-cast, this branch needs condition to be a
            // CustomerAppliedTime.
            if (javaScript)
            {
                expression = "{0}.{1}({2})";
                var condition_ = (condition as Model.Condition.CustomerAppliedTime);
                string expr = string.Format("{0},{1},{2}", condition_.Period, condition_.Comparison, condition_.Number);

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
                // Only the first registration for Applied_Time_Type is kept.
                if (!ListParser.ContainsKey(ConditionType.Applied_Time_Type))
                {
                    ListParser.Add(ConditionType.Applied_Time_Type, this);
                }
            }
        }
    }
}
