/*
 * Maps customer-group conditions to IsOnCustomerGroup through the inherited generic TryParse,
 * giving the same output in both modes. The class is internal to its assembly.
 */
using BriviRen.Promotion.Infrastructure.VO;

namespace BriviRen.Promotion.Services.Impl.Parser
{
    class CustomerGroupParser : AbsParser
    {
        private string Method = "IsOnCustomerGroup";
        public override string TryParse(ConditionBase condition, bool javaScript)
        {
            return TryParse<string>(Method, condition);
        }

        public override void Register()
        {
            lock (ListParser)
            {
                // The first instance registered for CustomerGroup_Type is the one kept.
                if (!ListParser.ContainsKey(ConditionType.CustomerGroup_Type))
                {
                    ListParser.Add(ConditionType.CustomerGroup_Type, this);
                }
            }
        }
    }
}
