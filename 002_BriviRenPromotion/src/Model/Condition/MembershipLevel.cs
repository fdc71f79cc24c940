using System.Collections.ObjectModel;
using BriviRen.Common.Promotion;
using BriviRen.Promotion.Infrastructure.VO;

namespace BriviRen.Promotion.Model.Condition
{
    /// <summary>
    /// Membership level condition: the customer's level code is matched against ListItem; Expression 0 asks for all of
    /// them, 1 for any and 2 for none.
    /// </summary>
    public class MembershipLevel : ConditionBase
    {
        public MembershipLevel()
            : base()
        {
            this.Type = ConditionType.MembershipLevel_Type;
        }

        public int Expression { get; set; }

        private ObservableCollection<Item> _listItem = new ObservableCollection<Item>();
        public ObservableCollection<Item> ListItem
        {
            get { return _listItem; }
            set
            {
                _listItem = value;
                NotifyOfPropertyChange(() => this.ListItem);
            }
        }
    }
}
