/*
 * Holds a customer's point balances (remaining, total, redeemed and earned) with a level string.
 */
namespace BriviRen.Services.LocalService.Models
{
    public class EarningPointVO
    {
        /// <summary>
        /// A public field, unlike the other members, which are properties.
        /// </summary>
        public string level;

        public decimal RemainPoints { get; set; }

        public decimal TotalPoints { get; set; }

        public decimal RedeemPoints { get; set; }

        public decimal EarningPoints { get; set; }
    }
}
