/*
 * Condition control that takes no input: GetValue always returns true, GetError always returns
 * false, and SetValue ignores its argument. Its only wiring is done in SetCondition, after the
 * base call.
 */
using System.Windows;
using Caliburn.Micro;
using BriviRen.Common.Procurement;
using BriviRen.Procurement.Condition.Base;

namespace BriviRen.Procurement.Condition
{
    /// <summary>
    /// Interaction logic for CurrentStock.xaml
    /// </summary>
    public partial class CurrentStock : AbsCondition
    {
        public CurrentStock()
        {
            InitializeComponent();
        }

        public override void SetCondition(ConditionWrapper condition)
        {
            base.SetCondition(condition);
            // Attaches a Caliburn message so that the Click event of bt calls RemoveCondition,
            // with this condition's code quoted as the string argument.
            Message.SetAttach(this.bt, string.Format("[Event Click] = [Action RemoveCondition('{0}')]", condition.Code));
        }

        #region IConditionControl Members

        public override object GetValue()
        {
            return true;
        }

        public override void SetValue(object Value)
        {
        }

        public override bool GetError()
        {
            return false;
        }

        #endregion
    }
}
