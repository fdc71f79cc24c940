/*
 * Holds the settings of an item discount reward and turns them into a rule statement. Every
 * property setter raises a change notification for bound views, and the XmlElement and XmlArray
 * attributes name the elements when the reward is stored as XML. Serialize writes the whole object
 * as JSON, encodes it and embeds it as the string argument of a BonusEngine.ApplyDiscountForItem
 * call.
 */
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
    /// Discount on the next items of the listed SKUs: from the NextItemNo-th matching line, by
    /// percent (SelectedDiscoutBy 0) or by amount, DiscountValue is taken off every following line
    /// (SelectedApplyfor 0) or off ApplyForValue lines.
    /// </summary>
    [Serializable]
    [XmlInclude(typeof(BonusDiscountItem))]
    public class BonusDiscountItem : BonusDiscount
    {
        private int _selectedDiscoutBy;
        [XmlElement("SelectedDiscoutBy")]
        public int SelectedDiscoutBy
        {
            get { return _selectedDiscoutBy; }
            set
            {
                _selectedDiscoutBy = value;
                NotifyOfPropertyChange(() => SelectedDiscoutBy);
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

        /// <summary>
        /// Starts at 1, so a new reward begins with the first matching line.
        /// </summary>
        private int _nextItemNo = 1;
        [XmlElement("NextItemNo")]
        public int NextItemNo
        {
            get { return _nextItemNo; }
            set
            {
                _nextItemNo = value;
                NotifyOfPropertyChange(() => NextItemNo);
            }
        }

        private int _selectedApplyfor;
        [XmlElement("SelectedApplyfor")]
        public int SelectedApplyfor
        {
            get { return _selectedApplyfor; }
            set
            {
                _selectedApplyfor = value;
                NotifyOfPropertyChange(() => SelectedApplyfor);
            }
        }

        private decimal _applyForValue;
        [XmlElement("ApplyForValue")]
        public decimal ApplyForValue
        {
            get { return _applyForValue; }
            set
            {
                _applyForValue = value;
                NotifyOfPropertyChange(() => ApplyForValue);
            }
        }

        /// <summary>
        /// Starts empty rather than null, so SKUs can be added at once and the list serializes as
        /// [].
        /// </summary>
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

        public BonusDiscountItem()
        {
            Type = BonusType.Bonus_Disount_Item;
        }

        public override StringBuilder Serialize()
        {
            StringBuilder builder = new StringBuilder();
            var jsonString = JsonConvert.SerializeObject(this);
            jsonString = jsonString.Replace("@", "\\u0040").Replace("\\", "\\\\");
            // With no literal '@' left, each double quote can stand in as '@': {"NextItemNo":1}
            // becomes {@NextItemNo@:1}, so the text fits inside the quoted argument.
            jsonString = jsonString.Replace('"', '@');
            builder.Append(string.Format("BonusEngine.ApplyDiscountForItem(\"{0}\", false);", jsonString));
            return builder;
        }
    }
}
