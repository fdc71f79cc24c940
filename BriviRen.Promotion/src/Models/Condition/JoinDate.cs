using BriviRen.Promotion.Infrastructure.VO;

namespace BriviRen.Promotion.Models.Condition
{
    /// <summary>
    /// Join date condition: the customer's join date is compared with CustomerJoinDateString, read
    /// as a date, a month and year or a year after Period (JoinDatePeriod), using the comparison
    /// code in Comparison.
    /// </summary>
    public class JoinDate : ConditionBase
    {
        public JoinDate()
            : base()
        {
            this.Type = ConditionType.Join_Date_Type;
        }

        public int Comparison { get; set; }

        public int Period { get; set; }

        public string CustomerJoinDateString { get; set; }
    }
}
