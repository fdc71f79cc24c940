/*
 * Models one line of a point-of-sale basket and keeps its derived totals current. Quantity,
 * selling price, manual discount and attached promotions feed Update_DiscountPrice_Amount, which
 * recomputes DiscountPrice and Amount and raises change notifications; each setter that changes
 * one of those inputs calls it. A manual discount is either a percentage or an amount, never both:
 * setting one clears the other. Besides Caliburn.Micro notifications, some setters also raise
 * CustomPropertyChanged with the property name, and AddHistory records price and discount changes.
 */
using Caliburn.Micro;
using BriviRen.Framework;
using BriviRen.Services.LocalService.Models;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace BriviRen.Common.PoS
{
    public class ItemWrapper : PropertyChangedBase
    {
        /// <summary>
        /// Handler signature for CustomPropertyChanged, which passes the changed property name as a
        /// string.
        /// </summary>
        public delegate void PropertyChangedHandler(object sender, string p_strPropertyName);

        private string store;

        private string note = string.Empty;

        private string ingredient;

        private decimal _DiscountPercent;

        private long _Sequence;

        private string _ItemName;

        private string _listBA;

        private decimal _Quantity;

        private decimal _SellPriceVND;

        private decimal _DiscountAmount;

        private List<ItemPromotion> _itemPromotions;

        private decimal availableQty;

        private bool isNotPrintDiscount;

        private string _ImagePath = "";

        private event PropertyChangedHandler _CustomPropertyChanged;

        public event PropertyChangedHandler CustomPropertyChanged
        {
            add
            {
                // A handler is skipped when one with the same target object and the same method
                // name is already subscribed, so repeated subscription registers it only once; two
                // overloads of one method name on the same target also count as the same.
                if (_CustomPropertyChanged != null && value != null)
                {
                    foreach (Delegate handler in _CustomPropertyChanged.GetInvocationList())
                    {
                        if (handler.Target == value.Target && handler.Method.Name == value.Method.Name)
                        {
                            return;
                        }
                    }
                }
                _CustomPropertyChanged += value;
            }
            remove
            {
                _CustomPropertyChanged -= value;
            }
        }

        public ItemWrapper()
        {
            // Assigned to the field so that construction raises no notifications and runs no
            // recalculation.
            _Quantity = 1;
            ExchangeRate = 1;
            ForceAsReturnItem = false;
            DependencyList = new ArrayList();
            QtyToGetPromotion = null;
            Store = string.Empty;
            PromotionCode = string.Empty;
            PromotionName = string.Empty;
            ItemEarningPoints = new List<ItemEarningPoint>();
        }

        public long ItemId { get; set; }

        public string LotNo { get; set; }

        public string Remark { get; set; }

        /// <summary>
        /// When true, both discount getters return 0, so any manual or promotion discount is left
        /// out of the totals.
        /// </summary>
        public bool hasPromotion { get; set; }

        public int? QtyToGetPromotion { get; set; }

        public List<VoucherGiftVO> VoucherListGenerated { get; set; }

        public string Store
        {
            get { return store; }
            set { store = value; }
        }

        public string Note
        {
            get { return note; }
            set
            {
                note = value;
                NotifyOfPropertyChange(() => Note);
            }
        }

        public ArrayList DependencyList { get; set; }

        public decimal volume { get; set; }

        public string PromotionCode { get; set; }

        public string PromotionName { get; set; }

        public int PromotionType { get; set; }

        public string Ingredient
        {
            get { return ingredient; }
            set
            {
                ingredient = value;
                NotifyOfPropertyChange(() => Ingredient);
            }
        }

        public long Sequence
        {
            get { return _Sequence; }
            set
            {
                _Sequence = value;
                NotifyOfPropertyChange(() => Sequence);
            }
        }

        public string SKU { get; set; }

        public string ItemName
        {
            get { return _ItemName; }
            set
            {
                _ItemName = value;
                NotifyOfPropertyChange(() => ItemName);
            }
        }

        public string ListBA
        {
            get { return _listBA; }
            set
            {
                _listBA = value;
                NotifyOfPropertyChange(() => ListBA);
            }
        }

        public string Collection { get; set; }

        public bool ForceAsReturnItem { get; set; }

        public string Season { get; set; }

        public string VendorName { get; set; }

        public decimal OrgPriceVND { get; set; }

        public decimal CostVND { get; set; }

        public decimal OrgPriceUSD { get; set; }

        public decimal CostUSD { get; set; }

        public decimal Amount { get; set; }

        [XmlIgnore]
        public decimal DiscountPrice { get; set; }

        /// <summary>
        /// Built lazily by AddHistory and left out of XML serialization.
        /// </summary>
        [XmlIgnore]
        public List<ItemHistory> History { get; private set; }

        public decimal Quantity
        {
            // The getter drops any fraction toward zero: 2.7 reads as 2 and -1.5 as -1.
            get { return decimal.Truncate(_Quantity); }
            set
            {
                // While ForceAsReturnItem is true only negative quantities are accepted and other
                // values are silently ignored; otherwise any value is stored, even an unchanged
                // one.
                if (!ForceAsReturnItem || value < 0)
                {
                    _Quantity = value;
                    NotifyOfPropertyChange(() => Quantity);
                    Update_DiscountPrice_Amount();
                    if (_CustomPropertyChanged != null)
                    {
                        _CustomPropertyChanged(this, "Quantity");
                    }
                }
            }
        }

        public List<ItemPromotion> ItemPromotions
        {
            get { return _itemPromotions; }
            set
            {
                _itemPromotions = value;
                // Replacing the promotion list changes both discount getters, so totals are
                // recomputed; this setter raises no notification of its own.
                Update_DiscountPrice_Amount();
            }
        }

        public List<ItemEarningPoint> ItemEarningPoints { get; set; }

        public decimal DiscountPercent
        {
            get
            {
                if (hasPromotion)
                {
                    return 0;
                }
                decimal percent = _DiscountPercent;
                if (ItemPromotions != null)
                {
                    // With a manual percent, promotion percents are added to it: 10 plus
                    // promotions of 5 and 2.5 gives 17.5, truncated to 17.
                    if (_DiscountPercent != 0)
                    {
                        percent += ItemPromotions.Sum(m => m.DiscountPercent);
                    }
                    else if (_DiscountAmount == 0)
                    {
                        decimal promotionPercent = ItemPromotions.Sum(m => m.DiscountPercent);
                        // With no manual discount, any promotion amount makes this getter report 0
                        // so that DiscountAmount carries the whole promotion; otherwise the
                        // promotion percents become the result.
                        if (ItemPromotions.Sum(m => m.DiscountAmount) != 0)
                        {
                            percent = 0;
                        }
                        else
                        {
                            percent += promotionPercent;
                        }
                    }
                }
                return decimal.Truncate(percent);
            }
            set
            {
                // Values outside 0 to 100 and unchanged values are ignored without error.
                if (_DiscountPercent != value && 0 <= value && value <= 100)
                {
                    // Clearing the amount first runs the DiscountAmount setter, which recomputes
                    // totals and raises its own notifications and "DiscountAmount" custom event
                    // before this property's.
                    if (0 != DiscountAmount)
                    {
                        DiscountAmount = 0;
                    }
                    _DiscountPercent = value;
                    Update_DiscountPrice_Amount();
                    NotifyOfPropertyChange(() => DiscountPercent);
                    if (_CustomPropertyChanged != null)
                    {
                        _CustomPropertyChanged(this, "DiscountPercent");
                    }
                }
            }
        }

        public decimal SellPriceVND
        {
            get { return _SellPriceVND; }
            set
            {
                // Negative or unchanged prices are ignored.
                if (_SellPriceVND != value && 0 <= value)
                {
                    _SellPriceVND = value;
                    NotifyOfPropertyChange(() => SellPriceVND);
                    Update_DiscountPrice_Amount();
                    if (_CustomPropertyChanged != null)
                    {
                        _CustomPropertyChanged(this, "SellPriceVND");
                    }
                }
            }
        }

        public decimal DiscountAmount
        {
            get
            {
                if (hasPromotion)
                {
                    return 0;
                }
                decimal amount = _DiscountAmount;
                if (ItemPromotions != null)
                {
                    // A manual amount is increased by the promotion amounts.
                    if (_DiscountAmount != 0)
                    {
                        amount += ItemPromotions.Sum(m => m.DiscountAmount);
                    }
                    else if (_DiscountPercent == 0)
                    {
                        decimal promotionPercent = ItemPromotions.Sum(m => m.DiscountPercent);
                        decimal promotionAmount = ItemPromotions.Sum(m => m.DiscountAmount);
                        // With no manual discount and some promotion amount, the percent
                        // promotions are turned into money and added: price 200000, a promotion
                        // amount of 10000 and 5 percent give 10000 + 10000 = 20000.
                        if (promotionAmount != 0)
                        {
                            amount += promotionAmount + promotionPercent * SellPriceVND / 100;
                        }
                    }
                }
                return decimal.Truncate(amount);
            }
            set
            {
                // Accepts values from 0 up to the current SellPriceVND, ignoring others and
                // unchanged values; with a price of 0 every positive amount is rejected.
                if (_DiscountAmount != value && 0 <= value && value <= SellPriceVND)
                {
                    // Mirror of the percent setter: a nonzero percent is cleared first, with its
                    // own notifications and custom event.
                    if (0 != DiscountPercent)
                    {
                        DiscountPercent = 0;
                    }
                    _DiscountAmount = value;
                    Update_DiscountPrice_Amount();
                    NotifyOfPropertyChange(() => DiscountAmount);
                    if (_CustomPropertyChanged != null)
                    {
                        _CustomPropertyChanged(this, "DiscountAmount");
                    }
                }
            }
        }

        public bool IsOutOfStock { get; set; }

        public decimal AvailableQty
        {
            get { return availableQty; }
            set
            {
                availableQty = value;
                NotifyOfPropertyChange(() => AvailableQty);
            }
        }

        public bool IsNotPrintDiscount
        {
            get { return isNotPrintDiscount; }
            set
            {
                isNotPrintDiscount = value;
                NotifyOfPropertyChange(() => IsNotPrintDiscount);
            }
        }

        public string ImagePath
        {
            // The setter stores only the file part; the getter always prefixes the store's
            // ProductImagePath from Config and a backslash, so assigning a value read from the
            // getter would store the prefix too.
            get { return Config.GetInstance.Store.ProductImagePath + "\\" + _ImagePath; }
            set
            {
                _ImagePath = value;
                NotifyOfPropertyChange(() => ImagePath);
            }
        }

        public string Class { get; set; }

        public string SubClass { get; set; }

        public string Department { get; set; }

        public string SubDepartment { get; set; }

        public string Brand { get; set; }

        public string MembershipType { get; set; }

        public string CustomerGroup { get; set; }

        public string ItemPrice { get; set; }

        public string ItemSex { get; set; }

        public string DiscountOnItemType { get; set; }

        public string ItemGroupCode { get; set; }

        public decimal ExchangeRate { get; set; }

        public int itemType { get; set; }

        public string ReturnInventory { get; set; }

        public string MaterialType { get; set; }

        public string Reason { get; set; }

        public string Upc { get; set; }

        public void AddHistory(ItemHistory p_ItemHistory)
        {
            // The list is created even when the argument is null, so History is non-null after any
            // call.
            if (History == null)
            {
                History = new List<ItemHistory>();
            }
            if (p_ItemHistory == null)
            {
                return;
            }

            // Taken before the removal below, so it counts only entries of the incoming type that
            // already existed.
            List<ItemHistory> sameType = History.Where(h => h.HistoryType == p_ItemHistory.HistoryType).ToList();
            switch (p_ItemHistory.HistoryType)
            {
                case ChangeType.ChangePrice:
                    break;
                case ChangeType.DiscountAmount:
                    // Amount and percent entries replace each other, matching the exclusive
                    // discount setters.
                    History.RemoveAll(x => x.HistoryType == ChangeType.DiscountPercent);
                    break;
                case ChangeType.DiscountPercent:
                    History.RemoveAll(x => x.HistoryType == ChangeType.DiscountAmount);
                    break;
                default:
                    // Unknown and any other type is not recorded.
                    return;
            }

            // Only the first entry of each type is kept: a later discount amount entry is dropped
            // while one already exists.
            if (sameType.Count == 0)
            {
                History.Add(p_ItemHistory);
            }
        }

        public void Update_DiscountPrice_Amount()
        {
            decimal discount = DiscountAmount;
            // The percent, including promotions, wins whenever nonzero; otherwise the amount is
            // used. Example: price 100000, 15 percent and quantity 2 give discount 15000,
            // DiscountPrice 85000 and Amount 170000.
            if (0 != DiscountPercent)
            {
                discount = DiscountPercent * SellPriceVND / 100;
            }
            DiscountPrice = SellPriceVND - discount;
            Amount = Quantity * DiscountPrice;
            // DiscountPrice and Amount are plain auto-properties, so their notifications are
            // raised here by hand.
            NotifyOfPropertyChange(() => Amount);
            NotifyOfPropertyChange(() => DiscountPrice);
        }

        public string HistoryToString()
        {
            // Each entry's text is followed by CR LF; no history gives an empty string.
            string result = "";
            if (History != null)
            {
                foreach (ItemHistory history in History)
                {
                    result += history.ToString();
                    result += "\r\n";
                }
            }
            return result;
        }

        public override string ToString()
        {
            return string.Format("SKU: {0}, Qty: {1}, store: {2}, PromotionCode:{3}", SKU, Quantity, Store, PromotionCode);
        }
    }
}
