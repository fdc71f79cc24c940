/*
 * Discount-on-item condition data: integer DiscountType and DiscountExpression codes, a decimal
 * DiscountAmount, and an all-items flag that starts true. IsAllItemRevert is always the negation
 * of that flag, so the IsAllItem setter raises notifications for both.
 */
using BriviRen.Promotion.Infrastructure.VO;
using System.Linq.Expressions;
using BriviRen.Common.Promotion;

namespace BriviRen.Promotion.Model.Condition
{
	public class DiscountOnItem : ConditionBase
	{
        public DiscountOnItem()
            : base()
        {

        }

        public int DiscountType { get; set; }

        public int DiscountExpression { get; set; }

        public decimal DiscountAmount { get; set; }

        private bool isAll = true;
        public bool IsAllItem
        {
            get
            {
                return isAll;
            }
            set
            {
                this.isAll = value;
                NotifyOfPropertyChange(() => this.IsAllItem);
                NotifyOfPropertyChange(() => this.IsAllItemRevert);
            }
        }

        public bool IsAllItemRevert
        {
            get
            {
                return !isAll;
            }
        }
	}
}
