/*
 * Builds membership checks on IsOnMembership. In JavaScript mode it writes the condition's
 * Expression followed by a JSON array of its item codes; otherwise it defers to the inherited
 * generic TryParse.
 */
using BriviRen.Promotion.Infrastructure.VO;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace BriviRen.Promotion.Services.Impl.Parser
{
    public class MembershipParser : AbsParser
    {
        private string Method = "IsOnMembership";
        public override string TryParse(ConditionBase condition, bool javaScript)
        {
            if (javaScript)
            {
                var condition_ = (condition as Model.Condition.Membership);
                List<string> skus = new List<string>();
                // Codes keep ListItem order, and an empty ListItem yields [].
                foreach (var item in condition_.ListItem)
                {
                    skus.Add(item.ItemCode);
                }
                expression = "{0}.{1}({2})";
                // Example: Expression 2 with item X gives "this.IsOnMembership(2,["X"])". Only the
                // code list is JSON-encoded.
                string expr = string.Format("{0},{1}", condition_.Expression,
                    JsonConvert.SerializeObject(skus));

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
                // Only the first registration for Membership_Type is kept.
                if (!ListParser.ContainsKey(ConditionType.Membership_Type))
                {
                    ListParser.Add(ConditionType.Membership_Type, this);
                }
            }
        }
    }
}
