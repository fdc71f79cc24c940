/*
 * Builds order-subtotal checks on HasBuyEnoughOrderSubTotal. JavaScript mode writes five
 * arguments, ending with a JSON array of item codes; the other mode uses the inherited generic
 * TryParse.
 */
using BriviRen.Promotion.Infrastructure.VO;
using BriviRen.Promotion.Model.Condition;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace BriviRen.Promotion.Services.Impl.Parser
{
    public class OrderSubTotalParser : AbsParser
    {
        private string Method = "HasBuyEnoughOrderSubTotal";
        public override string TryParse(ConditionBase condition, bool javaScript)
        {
            if (javaScript)
            {
                var condition_ = (condition as OrderSubTotal);

                List<string> skus = new List<string>();
                // Item codes keep ListItem order, and an empty list gives [].
                foreach (var item in condition_.ListItem)
                {
                    skus.Add(item.ItemCode);
                }
                expression = "{0}.{1}({2})";
                // The argument order is Expression, OrderTotal, the deduct flag as lowercase
                // true/false for JavaScript, ItemExpression, then the codes. Example: 1, 200,
                // true, 0 and code A give "this.HasBuyEnoughOrderSubTotal(1,200,true,0,["A"])".
                string expr = string.Format("{0},{1},{2},{3},{4}",condition_.Expression, condition_.OrderTotal, condition_.DoNotAllowDeduct ? "true" : "false", condition_.ItemExpression,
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
                // Only the first registration for Order_Sub_Total is kept.
                if (!ListParser.ContainsKey(ConditionType.Order_Sub_Total))
                {
                    ListParser.Add(ConditionType.Order_Sub_Total, this);
                }
            }
        }
    }
}
