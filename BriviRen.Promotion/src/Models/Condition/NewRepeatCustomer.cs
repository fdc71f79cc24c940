using BriviRen.Promotion.Infrastructure.VO;

namespace BriviRen.Promotion.Models.Condition
{
    /// <summary>
    /// New repeat customer condition: exactly one sale in the last year and none before it.
    /// </summary>
    public class NewRepeatCustomer : ConditionBase
    {
        public NewRepeatCustomer()
            : base()
        {
            this.Type = ConditionType.New_Repeat_Customer_Type;
        }
    }
}
