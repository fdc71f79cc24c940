/*
 * Year-to-date condition control with year and month combo boxes bound to two Caliburn.Micro
 * BindableCollection lists of ItemMap, which start empty. Their selection-change handlers are
 * empty protected virtual hooks for derived templates.
 */
using DevExpress.Xpf.Editors;
using BriviRen.Common.Report;
using BriviRen.Common.Report.Template;
using Caliburn.Micro;
using System.Windows;
using System.Windows.Controls;

namespace BriviRen.Report.Condition.ConditionTemplate.Master
{
    /// <summary>
    /// Interaction logic for YearToDateMaster.xaml
    /// </summary>
    public partial class YearToDateMaster : AbsConditionTemplate
    {
        public BindableCollection<ItemMap> MonthItems { get; set; }
        public BindableCollection<ItemMap> YearItems { get; set; }

        public YearToDateMaster()
        {
            InitializeComponent();

            // The collections are bound only here; assigning new ones to YearItems or MonthItems
            // later leaves the combo boxes on the old lists.
            YearItems = new BindableCollection<ItemMap>();
            MonthItems = new BindableCollection<ItemMap>();

            cbxYear.ItemsSource = YearItems;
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
