/*
 * Base for the week number condition: it builds the XAML view, offers an empty virtual
 * edit-changed hook for subclasses, and screens typed text with a regex before it reaches the
 * input.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using System.Text.RegularExpressions;
using Caliburn.Micro;
using BriviRen.Common.Aggregator;
using BriviRen.Common.Report;
using BriviRen.Common.Report.Template;
using DevExpress.Xpf.Editors;
namespace BriviRen.Report.Condition.Master
{
    /// <summary>
    /// WeekNumberMaster.xaml 的互動邏輯
    /// </summary>
    public partial class WeekNumberMaster : AbsConditionTemplate
    {
        public string InputValue { get; set; }
        public WeekNumberMaster()
        {
            InitializeComponent();


        }

        protected virtual void inputValue_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
        }

        private void NumberValidationTextBox(object sender, TextCompositionEventArgs e)
        {

            // When the typed text contains any character outside this class, the event is marked
            // handled, which keeps that text out of the box.
            var regex = new Regex("[^0-99]+");
            e.Handled = regex.IsMatch(e.Text);
        }
    }
}
