/*
 * Runs bill rules with a callback and an integer type, or specific rules with an object list,
 * against a sale model.
 */
using Caliburn.Micro;
using System;

namespace BriviRen.ServicesInterface.Promotion
{
    public interface IPromotionRuleEngine
    {
        void RunDiscountBillRule(ISaleModel add_sale, Action callback, int type);
        void RunDiscountSpecificRule(ISaleModel add_sale, BindableCollection<object> ListVO);
    }
}
