/*
 * Condition editor that keeps its value and error state in an ItemPresenter, built from an
 * optional column name and set as its DataContext. GetValue, SetValue and GetError all read or
 * write that presenter.
 */
using Caliburn.Micro;
using DevExpress.Xpf.Editors;
using BriviRen.Procurement.Condition.Base;
using BriviRen.Procurement.Infrastructure.Utils;
using System;
using System.Windows;
using System.Windows.Controls;


namespace BriviRen.Procurement.Condition
{
    /// <summary>
    /// Interaction logic for LTControl.xaml
    /// </summary>
    public partial class LTControl : AbsCondition
    {
        public LTControl()
            : this(string.Empty)
        {

        }

        public LTControl(string colName)
        {
            InitializeComponent();

            var presenter = new ItemPresenter(colName);
            this.DataContext = presenter;
        }

        public override void SetCondition(BriviRen.Common.Procurement.ConditionWrapper condition)
        {
            base.SetCondition(condition);


            // Binds bt's Click to RemoveCondition with this condition's Code as its argument; a
            // null condition throws here after base has already stored it.
            Message.SetAttach(bt, string.Format("[Event Click] = [Action RemoveCondition('{0}')]", condition.Code));

        }

        public override object GetValue()
        {
            return ((ItemPresenter)this.DataContext).Value;
        }

        /// <summary>
        /// Value must be null or a boxed decimal; any other type throws InvalidCastException on
        /// unboxing.
        /// </summary>
        public override void SetValue(object Value)
        {
            ((ItemPresenter)this.DataContext).Value = (decimal?)Value;

        }

        public override bool GetError()
        {
            return ((ItemPresenter)this.DataContext).Error;
        }

    }
  
}
