/*
 * Base for the month condition control: it builds the XAML view, creates empty year and month item
 * lists, and binds the month combo box to the month list. The two selection handlers are empty
 * virtual hooks that subclasses override.
 */
using System.Windows;
using System.Windows.Controls;
using Caliburn.Micro;
using DevExpress.Xpf.Editors;
using BriviRen.Common.Report.Template;
using BriviRen.Common.Report;
namespace BriviRen.Report.Condition.ConditionTemplate.Master
{
    /// <summary>
    /// MonthMaster.xaml 的互動邏輯
    /// </summary>
    public partial class MonthMaster : AbsConditionTemplate
    {


        public BindableCollection<ItemMap> MonthItems
        {
            get; set;
        }

        public BindableCollection<ItemMap> YearItems
        {
            get; set;
        }
        public MonthMaster()
        {
            InitializeComponent();

            YearItems = new BindableCollection<ItemMap>();

            MonthItems = new BindableCollection<ItemMap>();
            // The combo box holds this collection instance, so items added later show up, but
            // assigning a new collection to MonthItems would not reach the combo box.
            cbxMonth.ItemsSource = MonthItems;


        }
        protected virtual void cbxYTD_SelectedIndexChanged(object sender, RoutedEventArgs e)
        {
        }

        protected virtual void cbxMTD_SelectedIndexChanged(object sender, RoutedEventArgs e)
        {
        }
    }
}
