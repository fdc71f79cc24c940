/*
 * Price condition holding a decimal ItemPrice, an integer ItemPriceExpression and an all-items
 * flag. IsAllItemRevert is that flag's negation, and the IsAllItem setter notifies for both. The
 * field starts true, but the constructor sets IsAllItem to false, so a new instance reports
 * IsAllItem false and IsAllItemRevert true.
 */
using BriviRen.Common.Promotion;
using System.Linq.Expressions;
using BriviRen.Promotion.Infrastructure.VO;

namespace BriviRen.Promotion.Model.Condition
{
	public class Item_Price : ConditionBase
	{

        public Item_Price()
            : base()
        {
            IsAllItem = false; //chọn tất cả sản phẩm
            NotifyOfPropertyChange(() => this.IsAllItem);
        }

        public decimal ItemPrice { get; set; }

        public int ItemPriceExpression { get; set; }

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
