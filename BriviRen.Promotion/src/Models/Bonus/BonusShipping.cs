/*
 * Models a shipping bonus. Choosing ShippingType switches two enable flags that the editor binds
 * to. The list of shipping types is static and shared by all instances, and the first construction
 * through the typed constructor fills it. Serialize returns null, so this bonus produces no
 * script.
 */
using Caliburn.Micro;
using BriviRen.Promotion.Infrastructure.VO;
using System;
using System.Text;
using System.Xml.Serialization;

namespace BriviRen.Promotion.Models.Bonus
{
    [Serializable]
    [XmlInclude(typeof(BonusShipping))]
    public class BonusShipping : BonusBase
    {
        /// <summary>
        /// This constructor neither sets Type nor fills ShippingTypeList, so the list stays null
        /// until a typed construction runs.
        /// </summary>
        public BonusShipping()
        {
        }

        /// <summary>
        /// This flag and IsDisCountTypeEnabled are plain auto-properties that raise nothing
        /// themselves. The ShippingType setter notifies for them.
        /// </summary>
        [XmlElement("IsShippingBoxEnabled")]
        public bool IsShippingBoxEnabled
        {
            get;
            set;
        }

        [XmlElement("IsDisCountTypeEnabled")]
        public bool IsDisCountTypeEnabled
        {
            get;
            set;
        }

        private decimal _ShippingBox;
        [XmlElement("ShippingBox")]
        public decimal ShippingBox
        {
            get { return _ShippingBox; }
            set
            {
                _ShippingBox = value;
                NotifyOfPropertyChange(() => ShippingBox);
            }
        }

        private string _shippingType;
        [XmlElement("ShippingType")]
        public string ShippingType
        {
            get { return _shippingType; }
            set
            {
                _shippingType = value;
                // "Free Shipping" disables both fields, and any other non-null value enables both.
                // A null value leaves the flags unchanged but still raises all three
                // notifications. The match is exact and case-sensitive, so it must equal the list
                // entry added in the constructor.
                if (value != null)
                {
                    if ("Free Shipping" == value)
                    {
                        IsShippingBoxEnabled = false;
                        IsDisCountTypeEnabled = false;
                    }
                    else
                    {
                        IsShippingBoxEnabled = true;
                        IsDisCountTypeEnabled = true;
                    }
                }
                NotifyOfPropertyChange(() => IsShippingBoxEnabled);
                NotifyOfPropertyChange(() => IsDisCountTypeEnabled);
                NotifyOfPropertyChange(() => ShippingType);
            }
        }
        
        /// <summary>
        /// Because this list is static, one collection serves every instance. The notification
        /// raised in the constructor goes out from that instance for the static property's name.
        /// </summary>
        public static BindableCollection<string> ShippingTypeList
        {
            get;
            set;
        }

        public BonusShipping(BonusType p_BonusType)
        {
            Type = p_BonusType;
            // Only the first typed construction fills the list, and later instances reuse it, so
            // the two entries are not duplicated.
            if ( null == ShippingTypeList )
            {
                ShippingTypeList = new BindableCollection<string>();
                ShippingTypeList.Add("Free Shipping");
                ShippingTypeList.Add("Discount for an order using a selected ship mode");
            }
            NotifyOfPropertyChange(() => ShippingTypeList);
        }

        /// <summary>
        /// No shipping script is built, and null is returned instead of a builder.
        /// </summary>
        public override StringBuilder Serialize()
        {
            return null;
        }
    }
}
