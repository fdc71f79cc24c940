/*
 * Holds a bill's subtotal, total and discount, and merges the bill's own discount with the
 * discounts of its promotions. The setters keep the bill-level percent and amount mutually
 * exclusive. Each getter looks at which of the two is set and then decides whether promotion
 * discounts add to it, are converted into it, or are ignored. Total is only stored here and is
 * never computed.
 */
using BriviRen.Common.Promotion;
using BriviRen.Services.LocalService.Models;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BriviRen.Common.PoS
{
    /// <summary>
    /// Summary of bill
    /// </summary>
    public class BillTotal
    {
        /// <summary>
        /// Bill-level discount. After any non-zero assignment through the setters, at most one of
        /// discountPercent and discountAmount is non-zero.
        /// </summary>
        private decimal discountPercent;
        private decimal discountAmount;

        public decimal SubTotal { get; set; }

        public decimal Total { get; set; }

        public List<BillPromotion> BillPromotions;

        public decimal DiscountPercent
        {
            get
            {
                decimal result = discountPercent;
                if (BillPromotions != null)
                {
                    // When a manual percent is set, promotion percents stack on it; promotion
                    // amounts are reported only by DiscountAmount.
                    if (discountPercent != 0)
                    {
                        result += BillPromotions.Sum(m => m.DiscountPercent);
                    }
                    else
                    {
                        // With no manual discount, if any promotion carries an amount, the
                        // percents are folded into DiscountAmount instead, so this returns 0 and
                        // they are not counted twice. With a manual amount set, this also returns
                        // 0.
                        if (discountAmount == 0)
                        {
                            decimal percent = BillPromotions.Sum(m => m.DiscountPercent);
                            decimal amountsum = BillPromotions.Sum(m => m.DiscountAmount);
                            if (amountsum != 0)
                            {
                                result = 0;
                            }
                            else
                            {
                                result += percent;
                            }
                        }
                    }
                }


                return result;
            }
            set
            {
                // Assigning zero leaves the amount untouched, so ResetBill has to clear both
                // fields.
                if (0 != value)
                {
                    discountAmount = 0;
                }

                discountPercent = value;
            }
        }

        public decimal DiscountAmount
        {
            get
            {
                decimal result = discountAmount;
                if (BillPromotions != null)
                {
                    if (discountAmount != 0)
                    {
                        result += BillPromotions.Sum(m => m.DiscountAmount);
                    }
                    else
                    {
                        // Example: no manual discount, promotion amounts summing to 10, percents
                        // to 5, SubTotal 200, gives 10 + 5*200/100 = 20, while DiscountPercent
                        // reports 0. With a manual percent set, this returns 0.
                        if (discountPercent == 0)
                        {
                            decimal percent = BillPromotions.Sum(m => m.DiscountPercent);
                            decimal amountsum = BillPromotions.Sum(m => m.DiscountAmount);
                            if (amountsum != 0)
                            {
                                result += amountsum + ((percent * SubTotal) / 100);
                            }
                        }
                    }
                }

                // Abs turns a negative sum into a positive amount.
                return Math.Abs(result);
            }

            set
            {
                if (0 != value)
                {
                    discountPercent = 0;
                }

                discountAmount = value;
            }
        }



        public void ResetBill()
        {
            // The list instance is kept and emptied rather than replaced.
            if (BillPromotions != null)
            {
                BillPromotions.Clear();
            }

            SubTotal = 0;
            DiscountPercent = 0;
            DiscountAmount = 0;
            Total = 0;
        }

    }
}
