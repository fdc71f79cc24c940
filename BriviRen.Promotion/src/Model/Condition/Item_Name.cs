/*
 * Condition holding an item name and its expression as strings, with no change notification; the
 * constructor does not set Type.
 */
using BriviRen.Common.Promotion;
using System.Linq.Expressions;
using BriviRen.Promotion.Infrastructure.VO;

namespace BriviRen.Promotion.Model.Condition
{
	public class Item_Name : ConditionBase
	{
        public Item_Name()
            : base()
        {
        }

        public string ItemName { get; set; }

        public string ItemNameExpression { get; set; }

	}
}
