using BriviRen.Common.Report.Template;
using System.Windows.Controls;

namespace BriviRen.Report.Condition.ConditionTemplate.Master
{
/// <summary>
/// Interaction logic for MonthFormatMaster.xaml
/// </summary>
public partial class MonthFormatMaster : AbsConditionTemplate
{
    public MonthFormatMaster()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Swallows spin events so arrow keys or mouse wheel do not change the day offset; both text
    /// edits share this handler.
    /// </summary>
    private void tbxLastDay_Spin(object sender, DevExpress.Xpf.Editors.SpinEventArgs e)
    {
        e.Handled = true;
    }

    /// <summary>
    /// Empty here; both text edits are wired to it in the XAML, and MonthFormat overrides it to
    /// publish the changed offsets.
    /// </summary>
    protected virtual void ValueChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
    {
    }
}
}
