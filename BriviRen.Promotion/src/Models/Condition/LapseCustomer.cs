using BriviRen.Promotion.Infrastructure.VO;

namespace BriviRen.Promotion.Models.Condition
{
    /// <summary>
    /// Lapsed customer condition: sales before the last twelve months and none since.
    /// </summary>
    public class LapseCustomer : ConditionBase
    {
        public LapseCustomer()
            : base()
        {
            this.Type = ConditionType.Lapse_Customer_Type;
        }
    }
}
