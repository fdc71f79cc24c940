using System.Collections.ObjectModel;
using BriviRen.Common.Promotion;
using BriviRen.Promotion.Infrastructure.VO;

namespace BriviRen.Promotion.Model.Condition
{
    /// <summary>
    /// Base for conditions that match the bill or the customer against the codes in ListItem,
    /// with Expression telling how.
    /// </summary>
    public abstract class CodeListCondition : ConditionBase
    {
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
