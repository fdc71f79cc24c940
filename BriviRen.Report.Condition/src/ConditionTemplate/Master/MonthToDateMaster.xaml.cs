using System.Windows;
using System.Windows.Controls;

using BriviRen.Common.Report.Template;
using Caliburn.Micro;
using BriviRen.Common.Report;
using DevExpress.Xpf.Editors;

namespace BriviRen.Report.Condition.ConditionTemplate.Master
{
/// <summary>
/// Interaction logic for MonthToDateMaster.xaml
/// </summary>
public partial class MonthToDateMaster : AbsConditionTemplate
{
public BindableCollection<ItemMap> MonthItems { get; set; }
public BindableCollection<ItemMap> YearItems { get; set; }


public MonthToDateMaster()
    {
        InitializeComponent();
        // Both collections start empty and are filled elsewhere; binding them here lets items
        // added later show up in the combo boxes.
        YearItems = new BindableCollection<ItemMap>();
        MonthItems = new BindableCollection<ItemMap>();
        cbxYear.ItemsSource = YearItems;
        cbxMonth.ItemsSource = MonthItems;

    }

    /// <summary>
    /// Empty here; MTD overrides both to publish the chosen year and months.
    /// </summary>
    protected virtual void cbxYTD_SelectedIndexChanged(object sender, RoutedEventArgs e)
    {
    }

    protected virtual void cbxMTD_SelectedIndexChanged(object sender, RoutedEventArgs e)
    {
    }

}
}
