/*
 * Condition editor with no input of its own. Its value is always true, SetValue ignores what it is
 * given, and it never reports an error. SetCondition binds bt's Click to RemoveCondition with the
 * condition's Code.
 */
using Caliburn.Micro;
using BriviRen.Procurement.Condition.Base;
using BriviRen.Procurement.Infrastructure.Utils;
using System.Windows;
using System.Windows.Controls;

namespace BriviRen.Procurement.Condition
{
    /// <summary>
    /// Interaction logic for SWHControl.xaml
    /// </summary>
    public partial class SWHControl : AbsCondition
    {
        public SWHControl()
        {
            InitializeComponent();
        }

        public override void SetCondition(BriviRen.Common.Procurement.ConditionWrapper condition)
        {
            base.SetCondition(condition);


            Message.SetAttach(bt, string.Format("[Event Click] = [Action RemoveCondition('{0}')]", condition.Code));

        }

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
    }
}
