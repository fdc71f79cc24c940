/*
 * Models a message or coupon bonus whose script is a single BonusEngine.ShowMessageAtler call
 * carrying Note. A null Note gives an empty string argument.
 */
using Caliburn.Micro;
using BriviRen.Promotion.Infrastructure.VO;
using System;
using System.Linq;
using System.Text;
using System.Xml.Serialization;

namespace BriviRen.Promotion.Models.Bonus
{
    [Serializable]
    [XmlInclude(typeof(BonusGiveCoupon))]
    public class BonusGiveCoupon : BonusBase
    {
        [XmlElement("Note")]
        public string Note { get; set; }

        /// <summary>
        /// The caller chooses Type here, while the parameterless constructor fixes it to
        /// Bonus_Give_Coupon.
        /// </summary>
        public BonusGiveCoupon(BonusType p_BonusType)
        {
            Type = p_BonusType;
        }

        public BonusGiveCoupon()
        {
            Type = BonusType.Bonus_Give_Coupon;
        }

        public override StringBuilder Serialize()
        {
            StringBuilder builder = new StringBuilder();
            // Backslashes and double quotes in Note are escaped so they stay inside the script string.
            string escapedNote = (Note ?? string.Empty).Replace("\\", "\\\\").Replace("\"", "\\\"");
            // Example: a Note of He said "hi" produces BonusEngine.ShowMessageAtler("He said
            // \"hi\""); followed by a trailing space.
            return builder.Append(string.Format("BonusEngine.ShowMessageAtler(\"{0}\"); ", escapedNote));
        }
    }   
}
