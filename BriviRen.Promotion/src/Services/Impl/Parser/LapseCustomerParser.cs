/*
 * Maps lapse-customer conditions to IsLapseCustomer. The inherited generic TryParse builds the
 * expression, and the javaScript flag is not consulted.
 */
using BriviRen.Promotion.Infrastructure.VO;
using BriviRen.Promotion.Model.Condition;

namespace BriviRen.Promotion.Services.Impl.Parser
{
    public class LapseCustomerParser : AbsParser
    {
        private string Method = "IsLapseCustomer";
        public override string TryParse(ConditionBase condition, bool javaScript)
        {
            return TryParse<string>(Method, condition);
        }

        public override void Register()
        {
            lock (ListParser)
            {
                // Repeated Register calls for Lapse_Customer_Type leave the first instance
                // registered.
                if (!ListParser.ContainsKey(ConditionType.Lapse_Customer_Type))
                {
                    ListParser.Add(ConditionType.Lapse_Customer_Type, this);
                }
            }
        }
    }
}
