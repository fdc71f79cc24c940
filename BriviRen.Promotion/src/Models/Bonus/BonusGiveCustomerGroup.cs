/*
 * Holds a customer group list for the editor. Notify refreshes bindings after the list is
 * replaced. Serialize returns null instead of a builder, so this bonus produces no script, and any
 * code that appends its result must allow for null.
 */
using BriviRen.Common.Promotion;
using BriviRen.Promotion.Infrastructure.VO;
using System;
using System.Collections.ObjectModel;
using System.Text;
using System.Xml.Serialization;

namespace BriviRen.Promotion.Models.Bonus
{
    [Serializable]
    [XmlInclude(typeof(BonusGiveCustomerGroup))]
    public class BonusGiveCustomerGroup : BonusBase
    {
        public ObservableCollection<Item> LstCustomerGroup { get; set; }//Customer Group

        public BonusGiveCustomerGroup()
        {
            Type = BonusType.Bonus_Give_Customer_Group;
        }

        public void Notify()
        {
            NotifyOfPropertyChange(() => LstCustomerGroup);
        }
        public override StringBuilder Serialize()
        {
            return null;
        }

    }
}
