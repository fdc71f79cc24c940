using BriviRen.Common.Promotion;
using BriviRen.Promotion.Infrastructure.VO;
using Newtonsoft.Json;
using System;
using System.Collections.ObjectModel;
using System.Text;
using System.Xml.Serialization;

namespace BriviRen.Promotion.Models.Bonus
{
    /// <summary>
    /// Earning point bonus on items: each item's formula is NCP*Discount (Expression 1) or
    /// NCP+Discount. DiscountType 0 gives it to every listed SKU on the bill, 1 to DiscountValue
    /// items the cashier chooses from the list, any other value to DiscountValue lines chosen from
    /// the bill.
    /// </summary>
    [Serializable]
    [XmlInclude(typeof(BonusEarningPointForItem))]
    public class BonusEarningPointForItem : BonusEarningPoint
    {
        private int _discountType;
        [XmlElement("DiscountType")]
        public int DiscountType
        {
            get { return _discountType; }
            set
            {
                _discountType = value;
                NotifyOfPropertyChange(() => DiscountType);
            }
        }

        private decimal _discountValue;
        [XmlElement("DiscountValue")]
        public decimal DiscountValue
        {
            get { return _discountValue; }
            set
            {
                _discountValue = value;
                NotifyOfPropertyChange(() => DiscountValue);
            }
        }

        private ObservableCollection<Item> _listItem = new ObservableCollection<Item>();
        [XmlArray]
        [XmlArrayItem("ListItem", typeof(Item))]
        public ObservableCollection<Item> ListItem
        {
            get { return _listItem; }
            set
            {
                _listItem = value;
                NotifyOfPropertyChange(() => ListItem);
            }
        }

        public BonusEarningPointForItem()
        {
            Type = BonusType.Bonus_Earning_Point_Item;
        }

        public override StringBuilder Serialize()
        {
            StringBuilder builder = new StringBuilder();
            var jsonString = JsonConvert.SerializeObject(this);
            jsonString = jsonString.Replace("@", "\\u0040").Replace("\\", "\\\\");
            jsonString = jsonString.Replace('"', '@');
            builder.Append(string.Format("BonusEngine.ApplyEarningPointForItem(\"{0}\", false);", jsonString));
            return builder;
        }
    }
}
