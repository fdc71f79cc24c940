/*
 * Date condition control that sets both the from and to date editors to the current date and time
 * when it is built. Its from-editor change handler is an empty protected virtual hook that derived
 * templates can override.
 */
using DevExpress.Xpf.Editors;
using BriviRen.Common.Report.Template;
using System;
using System.Windows;
using System.Windows.Controls;

namespace BriviRen.Report.Condition.ConditionTemplate.Master
{
    /// <summary>
    /// Interaction logic for DateMaster.xaml
    /// </summary>
    public partial class DateMaster : AbsConditionTemplate
    {
        public DateMaster()
        {
            InitializeComponent();

            dteFrom.DateTime = DateTime.Now;
            dteTo.DateTime = DateTime.Now;
        }

        #region Event Handler

        protected virtual void dteFrom_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            
        }

        #endregion
    }
}
