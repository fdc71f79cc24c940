/*
 * Condition control that only builds its XAML content; its value-change handler is an empty
 * protected virtual hook that derived templates override to react to the chosen value.
 */
using DevExpress.Xpf.Editors;
using BriviRen.Common.Report.Template;
using System.Windows;
using System.Windows.Controls;

namespace BriviRen.Report.Condition.ConditionTemplate.Master
{
    /// <summary>
    /// Interaction logic for OperatingMaster.xaml
    /// </summary>
    public partial class OperatingMaster : AbsConditionTemplate
    {
        public OperatingMaster()
        {
            InitializeComponent();
        }

        #region Event Handler

        protected virtual void edChoose_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
        }
        #endregion
    }
}
