/*
 * Derives the discount on a price.
 */
using System.Windows;
using BriviRen.Framework;

namespace BriviRen.Framework
{
    public class POSUtil
    {
        public static decimal GetAmountDiscount(decimal originalPrice, decimal discountAmount, decimal discountPercent)
        {
            decimal amount = 0;

            // A fixed amount takes precedence over a percentage. For example, amount 0, percent 10
            // and price 250 gives 25, and when both inputs are zero the result is 0.
            if (discountAmount != decimal.Zero)
                amount = discountAmount;
            else if (discountPercent != decimal.Zero)
                amount = (originalPrice * discountPercent) / 100;

            return amount;
        }
    }
}
