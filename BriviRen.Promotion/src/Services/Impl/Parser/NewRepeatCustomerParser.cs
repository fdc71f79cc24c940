/*
 * Maps new-or-repeat customer conditions to IsNewRepeatCustomer. The inherited generic TryParse
 * produces the expression in both modes.
 */
using BriviRen.Promotion.Infrastructure.VO;
using BriviRen.Promotion.Model.Condition;

namespace BriviRen.Promotion.Services.Impl.Parser
{
    public class NewRepeatCustomerParser : AbsParser
    {
        private string Method = "IsNewRepeatCustomer";
        public override string TryParse(ConditionBase condition, bool javaScript)
        {
            return TryParse<string>(Method, condition);
        }

        public override void Register()
        {
            lock (ListParser)
            {
                // Registering again for New_Repeat_Customer_Type changes nothing, because the
                // existing key is checked under the lock.
                if (!ListParser.ContainsKey(ConditionType.New_Repeat_Customer_Type))
                {
                    ListParser.Add(ConditionType.New_Repeat_Customer_Type, this);
                }
            }
        }
    }
}
