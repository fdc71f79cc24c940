/*
 * Builds membership-level checks on IsOnMembershipLevel. In JavaScript mode it pairs the
 * condition's Expression with a JSON array of the item codes in ListItem; otherwise it defers to
 * the inherited generic TryParse.
 */
using System.Collections.Generic;
using BriviRen.Promotion.Infrastructure.VO;
using BriviRen.Promotion.Model.Condition;
using Newtonsoft.Json;

namespace BriviRen.Promotion.Services.Impl.Parser
{
    public class MembershipLevelParser : AbsParser
    {
        private string Method = "IsOnMembershipLevel";
        public override string TryParse(ConditionBase condition, bool javaScript)
        {
            if (javaScript)
            {
                var condition_ = (condition as MembershipLevel);
                List<string> skus = new List<string>();
                // Codes keep ListItem order and any duplicates, and an empty ListItem gives [].
                foreach (var item in condition_.ListItem)
                {
                    skus.Add(item.ItemCode);
                }
                expression = "{0}.{1}({2})";
                // Example: Expression 1 with items A and B gives
                // "this.IsOnMembershipLevel(1,["A","B"])". Expression is inserted as raw text, not
                // JSON.
                string expr = string.Format("{0},{1}",  condition_.Expression,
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
                // Only the first registration for MembershipLevel_Type is kept.
                if (!ListParser.ContainsKey(ConditionType.MembershipLevel_Type))
                {
                    ListParser.Add(ConditionType.MembershipLevel_Type, this);
                }
            }
        }
    }
}
