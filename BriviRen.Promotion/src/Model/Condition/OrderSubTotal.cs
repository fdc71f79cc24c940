using BriviRen.Promotion.Infrastructure.VO;

namespace BriviRen.Promotion.Model.Condition
{
    /// <summary>
    /// Bill subtotal condition: the subtotal, less the lines of the SKUs in ListItem (all of them
    /// with ItemExpression 0, the dearest one otherwise), is compared with OrderTotal using the
    /// comparison code in Expression. DoNotAllowDeduct keeps the amount out of the deductions
    /// recorded for the reward dialog.
    /// </summary>
    public class OrderSubTotal : CodeListCondition
    {
        public OrderSubTotal()
            : base()
        {
            this.Type = ConditionType.Order_Sub_Total;
        }

        public decimal OrderTotal { get; set; }

        public bool DoNotAllowDeduct { get; set; }

        public int ItemExpression { get; set; }
    }
}
