/*
 * Builds birthday checks on IsOnBirthday. In JavaScript mode it assembles four arguments, ending
 * with the month list as a JSON array; otherwise it defers to the inherited generic TryParse.
 */
using BriviRen.Promotion.Infrastructure.VO;
using BriviRen.Promotion.Model.Condition;
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace BriviRen.Promotion.Services.Impl.Parser
{
    public class HappyBirthdayParser : AbsParser
    {
        private string Method = "IsOnBirthday";
        public override string TryParse(ConditionBase condition, bool javaScript)
        {
            if (javaScript)
            {
                expression = "{0}.{1}({2})";
                var condition_ = (condition as HappyBirthDay);
                List<string> months = new List<string>();
                // Null or empty Months yields an empty list, serialized as []. Split does not
                // trim, so "1, 2" becomes ["1"," 2"].
                if (!string.IsNullOrEmpty(condition_.Months))
                {
                    foreach (string month in condition_.Months.Split(','))
                    {
                        months.Add(month);
                    }
                }
                // The first three values go in as raw ToString text without quotes; only the
                // months are JSON. Example: method M, expression E, DayNumber 7 and Months "1,2"
                // give "this.IsOnBirthday(M,E,7,["1","2"])".
                string expr = string.Format("{0},{1},{2},{3}", condition_.HappyBirthDayExpressionMethod,
                    condition_.HappyBirthDayExpression,
                    condition_.DayNumber,
                    JsonConvert.SerializeObject(months));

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
                if (!ListParser.ContainsKey(ConditionType.Happy_BirthDay_Type))
                {
                    ListParser.Add(ConditionType.Happy_BirthDay_Type, this);
                }
            }
        }
    }
}
