using System.Collections.ObjectModel;
using BriviRen.Common.Promotion;
using BriviRen.Promotion.Infrastructure.VO;

namespace BriviRen.Promotion.Models.Condition
{
    /// <summary>
    /// Source origin condition: the customer's source origin is matched against the codes in
    /// ListItem; Expression 0 asks for all of them, 1 for any and 2 for none.
    /// </summary>
    public class SourceOrigin : ConditionBase
    {
        public SourceOrigin()
            : base()
        {
            this.Type = ConditionType.Source_Origin;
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
