/*
 * A BillPromotion that records its local creation time. Both constructors forward to the base, the
 * second with amount, percent and type defaulting to zero, and then set CreateTime from
 * DateTime.Now.
 */
using BriviRen.Services.LocalService.Models; 
using System;

namespace BriviRen.Common.PoS
{
    public class ItemPromotion : BillPromotion
    {
        public DateTime CreateTime { get; set; }

        public ItemPromotion() : base () 
        {
            CreateTime = DateTime.Now;
        }

        public ItemPromotion(string p_promotionCode, string p_bonusID, decimal p_discountAmount = 0, decimal p_discountPercent = 0, int type = 0) 
            : base (p_promotionCode, p_bonusID, p_discountAmount, p_discountPercent, type)
        {
            CreateTime = DateTime.Now;
        }
    }
}
