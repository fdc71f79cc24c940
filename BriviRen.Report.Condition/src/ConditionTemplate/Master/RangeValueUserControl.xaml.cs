/*
 * A single range row that reports a click on its delete button and any edit of its values through
 * the injected event aggregator. It passes itself as the event payload, so the subscriber can tell
 * which row acted.
 */
using System.Windows;
using System.Windows.Controls;

using BriviRen.Common.Aggregator;
using BriviRen.Common.Report;
using BriviRen.Common.Report.Template;
using Caliburn.Micro;

namespace BriviRen.Report.Condition.ConditionTemplate.Master
{
/// <summary>
/// Interaction logic for RangeValueUserControl.xaml
/// </summary>
public partial class RangeValueUserControl : UserControl
{
    public IEventAggregator aggregator { get; set; }

    public RangeValueUserControl(IEventAggregator events)
    {
        InitializeComponent();
        aggregator = events;
    }

    private void btnDelete_Click(object sender, RoutedEventArgs e)
    {
        aggregator.Publish(new RangeControl_DeletedEvent(this));
    }

    private void ed_EditValueChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
    {
        aggregator.Publish(new RangeControl_ValueChangedEvent(this));
    }



    private void edTo_Spin(object sender, DevExpress.Xpf.Editors.SpinEventArgs e)
    {
        // Marking the spin handled stops the editor from changing its value by spinning.
        e.Handled = true;
    }
}
}
