/*
 * Holds a Price that raises change notifications. Serialize returns null instead of a builder, so
 * this bonus produces no script text, and any code that uses the result must allow for null.
 */
using BriviRen.Common.Promotion;
using BriviRen.Promotion.Infrastructure.VO;
using Newtonsoft.Json;
using System;
using System.Text;
using System.Xml.Serialization;

namespace BriviRen.Promotion.Models.Bonus
{
    [Serializable]
    [XmlInclude(typeof(BonusNumberOfItems))]
    public class BonusNumberOfItems : BonusBase
    {
        private decimal _price;
        [XmlElement("Price")]
        public decimal Price { get { return _price; } set { _price = value; NotifyOfPropertyChange(() => Price); } }

        public BonusNumberOfItems()
        {
            Type = BonusType.Bonus_Number_Of_Items;
        }

        public override StringBuilder Serialize()
        {
            return null;
        }
    }
}
