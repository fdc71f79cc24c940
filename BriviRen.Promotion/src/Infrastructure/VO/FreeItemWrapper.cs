/*
 * Holds a bindable list of free products, an apply-to-all flag and how many free items are given.
 */
using Caliburn.Micro;
using BriviRen.Common.Promotion;

namespace BriviRen.Promotion.Infrastructure.VO
{
    public class FreeItemWrapper
    {
        public BindableCollection<Product> FreeItems { get; set; }
        public bool IsApplyAll { get; set; }
        public int NumberFreeItem { get; set; }
    }
}
