/*
 * Models a discount bonus that the promotion editor binds to. Its property setters raise change
 * notifications through the base class, and ListExpression drives two derived enable flags.
 * Serialize chooses a BonusEngine function from Type, turns the whole object into JSON with
 * Json.NET, rewrites that JSON so it fits inside a double-quoted script string, and wraps it as
 * BonusEngine.<function>("..."). ItemsList holds the chosen products, and Items projects them into
 * Item records. Selection properties and delete methods support list editing.
 */
using Caliburn.Micro;
using BriviRen.Common.Promotion;
using BriviRen.Promotion.Infrastructure.VO;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using System.Xml.Serialization;

namespace BriviRen.Promotion.Models.Bonus
{
    [Serializable]
    [XmlInclude(typeof(BonusDiscount))]
    public class BonusDiscount : BonusBase
    {
        public int Expression { get; set; }

        int _listExpression;
        /// <summary>
        /// ListExpression works as a two-bit switch for the derived flags: 0 enables neither flag,
        /// 1 enables only IsListEnable, 2 enables only EnableNumberItem, and 3 enables both. The
        /// setter notifies the two flags but not ListExpression itself.
        /// </summary>
        public int ListExpression
        {
            get { return _listExpression; }
            set
            {
                _listExpression = value;
                NotifyOfPropertyChange(() => EnableNumberItem);
                NotifyOfPropertyChange(() => IsListEnable);
            }
        }

        public bool EnableNumberItem
        {
            get { return (ListExpression == 2 || ListExpression == 3); }
        }

        public bool IsListEnable
        {
            get { return (ListExpression == 1 || ListExpression == 3); }
        }

        int _numOfItem;
        public int NumOfItem
        {
            get { return _numOfItem; }
            set
            {
                _numOfItem = value;
                NotifyOfPropertyChange(() => NumOfItem);
            }
        }

        /// <summary>
        /// This constructor sets neither Type nor BonusDiscountType, so the list of discount-type
        /// choices stays null.
        /// </summary>
        public BonusDiscount()
        {
            Expression = 2;
            ListExpression = 0;
        }

        public BindableCollection<string> BonusDiscountType { get; set; }

        private string _DiscountType;
        [XmlElement("DiscountType")]
        public string DiscountType
        {
            get { return _DiscountType; }
            set
            {
                _DiscountType = value;
                NotifyOfPropertyChange(() => DiscountType);
            }
        }

        private decimal _Discount;
        [XmlElement("Discount")]
        public decimal Discount
        {
            get { return _Discount; }
            set
            {
                _Discount = value;
                NotifyOfPropertyChange(() => Discount);
            }
        }


        private decimal _LimitAmount;
        [XmlElement("LimitAmount")]
        public decimal LimitAmount
        {
            get { return _LimitAmount; }
            set
            {
                _LimitAmount = value;
                NotifyOfPropertyChange(() => LimitAmount);
            }
        }

        /// <summary>
        /// This constructor does not chain to the parameterless one, so Expression keeps its
        /// default of 0 here instead of 2.
        /// </summary>
        public BonusDiscount(BonusType p_BonusType)
        {
            Type = p_BonusType;
            BonusDiscountType = new BindableCollection<string>();
            BonusDiscountType.Add("By %");
            BonusDiscountType.Add("By Amount");

            LimitAmount = 0;
            NotifyOfPropertyChange(() => BonusDiscountType);
        }

        public override StringBuilder Serialize()
        {
            StringBuilder builder = new StringBuilder();
            // While DiscountType is null, nothing is emitted and an empty builder is returned.
            if (null != DiscountType)
            {
                string function = string.Empty;
                switch (Type)
                {
                    case BonusType.Bonus_Item_Discount:
                    case BonusType.Bonus_Department:
                    case BonusType.Bonus_Sub_Department:
                    case BonusType.Bonus_Class:
                    case BonusType.Bonus_Sub_Class:
                    case BonusType.Bonus_Brand:
                    case BonusType.Bonus_Item_Sex:
                        // For the item-level types, the function name is set only when ItemsList
                        // exists. For coupon, free product and any other type, function stays
                        // empty.
                        function = ItemsList != null ? "DiscountItemsInCombo" : "";
                        break;
                    case BonusType.Bonus_Order_Discount:
                        function = "Discount";
                        break;
                    case BonusType.Bonus_Order_Discount_With_Limitation:
                        function = "DiscountWithLimitation";
                        break;
                    case BonusType.Bonus_Give_Coupon:
                        break;
                    case BonusType.Bonus_Free_Product:
                        break;
                    default:
                        break;
                }

                var jsonString = JsonConvert.SerializeObject(this);
                jsonString = jsonString.Replace("@", "\\u0040").Replace("\\", "\\\\");
                jsonString = jsonString.Replace('"', '@');
                builder.Append(string.Format("BonusEngine.{0}(\"{1}\");", function, jsonString));
            }
            return builder;
        }

        //LIST
        [XmlArray]
        [XmlArrayItem("ItemsLists", typeof(Product))]
        public ObservableCollection<Product> ItemsList { get; set; }
        [XmlArray]
        [XmlArrayItem("ItemsList", typeof(Item))]
        public ObservableCollection<Item> ItemProductsList { get; set; }
        /// <summary>
        /// Items returns null, not an empty collection, when ItemsList is null or empty. Each read
        /// builds a new collection, so edits to it do not reach ItemsList. Example: Product {SKU
        /// "A1", ProductName "Pen", Quantity 2} becomes Item {ItemCode "A1", ItemName "Pen",
        /// ItemQuantity 2}.
        /// </summary>
        [XmlIgnore]
        public ObservableCollection<Item> Items
        {
            get
            {
                ObservableCollection<Item> items = null;
                if (null != ItemsList && ItemsList.Count > 0)
                {
                    items = new ObservableCollection<Item>(ItemsList.Select(x => new Item { ItemCode = x.SKU, ItemName = x.ProductName, ItemQuantity = x.Quantity }));
                }
                return items;
            }
        }
        

        [XmlIgnore]
        public Item SelectedItemProduct { get; set; }
        [XmlIgnore]
        public Product SelectedProduct { get; set; }

        /// <summary>
        /// Does nothing when no item is selected. Otherwise it expects ItemProductsList to exist.
        /// </summary>
        public void DeleteItemProduct()
        {
            if (null != SelectedItemProduct)
            {
                ItemProductsList.Remove(SelectedItemProduct);
            }
        }

        public void DeleteProduct()
        {
            if (null != SelectedProduct)
            {
                ItemsList.Remove(SelectedProduct);
            }
        }

        /// <summary>
        /// ItemsList and ItemProductsList are plain auto-properties, so replacing them raises no
        /// notification. NotifyItemProductsList and Notify push that change to the bindings.
        /// </summary>
        public void NotifyItemProductsList()
        {
            NotifyOfPropertyChange(() => ItemProductsList);
        }

        public void Notify()
        {
            NotifyOfPropertyChange(() => ItemsList);
        }

    }//End Class
}//End Namespace
