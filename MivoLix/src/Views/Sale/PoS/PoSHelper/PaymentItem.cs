/*
 * Models one sold line for payment, with price data copied from an ItemWrapper and due and
 * discount amounts worked out on each read. Discounts are fractions, so 0.1 means ten percent.
 */
using BriviRen.Common.PoS;

namespace MivoLix.Views.Sale.PoS.PoSHelper
{
    public class PaymentItem
    {
        public string SKU { get; set; }
        public string Description { get; set; }
        public decimal ItemPrice { get; set; }
        public decimal DiscountItemPrice { get; set; }
        public decimal Quantity { get; set; }

        public decimal SellPrice { get; set; }
        public decimal TotalPrice
        {
            get { return ItemPrice*Quantity; }
        }
        public decimal DiscountOnService { get; set; }
        public decimal DiscountOnBill { get; set; }
        public decimal DueAmount
        {
            //=K127*(1-0)*(1-L127)
            get {
                // With SellPrice 200000, DiscountOnService 0.1 and DiscountOnBill 0.05, this gives
                // 200000 × 0.9 × 0.95 = 171000; a zero SellPrice, or a single discount of 1 or
                // more, returns 0.
                if (System.Math.Abs(SellPrice) * (1 - DiscountOnService) * (1 - DiscountOnBill) > 0)
                    return SellPrice * (1 - DiscountOnService) * (1 - DiscountOnBill);
                else
                    return 0;
                }
        }

        public decimal AmountAllowDiscount
        { //=IF(K123*(1-I123)>0,K123*(1-I123),0)
            get
            {
                // Any result that is not positive, for example from a negative SellPrice, comes
                // back as 0.
                if (SellPrice * (1 - DiscountOnService) > 0)
                    return SellPrice * (1 - DiscountOnService);
                else
                    return 0;
            }
        }

        public decimal ServiceAmount
        { //=IF(K123*(1-I123)>0,K123*(1-I123),0)
            get
            {
                // Only ItemType 1 counts here; every other item type gives 0 whatever its price.
                if (ItemType == 1)
                {
                    if (SellPrice * (1 - DiscountOnService) > 0)
                        return SellPrice * (1 - DiscountOnService);
                    else
                        return 0;
                }
                else
                    return 0;
            }
        }

        public decimal TotalDiscountOnBill
        {
            // With ItemPrice 100000, Quantity 2 and DueAmount 171000, this gives (200000 − 171000)
            // / 200000 = 0.145; a zero total returns 0 instead of dividing by zero.
            get { return TotalPrice == 0 ? 0 : (TotalPrice - DueAmount)/TotalPrice; }
        }

        public decimal TotalPercentDiscount { get; set; }
        public int ItemType { get; set; }
        public decimal Volume { get; set; }


        public PaymentItem()
        { }

        public PaymentItem(ItemWrapper iw)
        {
            this.SKU = iw.SKU;
            this.Description = iw.ItemName;
            // ItemPrice and DiscountItemPrice both start at the unit price, and SellPrice takes
            // the wrapper's Amount; both discounts stay 0 until they are set.
            this.ItemPrice = iw.SellPriceVND;
            this.DiscountItemPrice = iw.SellPriceVND;
            this.Quantity = iw.Quantity;
            this.SellPrice = iw.Amount;
            this.ItemType = iw.itemType;
            this.Volume = iw.volume;
        }
    }
}
