using System.Windows.Controls;

namespace BriviRen.UserControls
{
    /// <summary>
    /// Date box of the stock screens (goods receipt date, return request date). It is the WPF
    /// DatePicker, so a view model property of the same name as the control binds to its
    /// SelectedDate by convention.
    /// </summary>
    public class UC_DatePicker : DatePicker
    {
    }
}
