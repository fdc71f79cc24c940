/*
 * Keeps a product class condition as an ItemPresenter set as the DataContext, so that one object
 * is both the stored value and the source of validation. GetValue and SetValue just swap the
 * DataContext, and GetError revalidates it before reading its Error flag.
 */
using System.ComponentModel.Composition;
using BriviRen.Common;
using BriviRen.Common.Procurement;
using BriviRen.Procurement.Condition.Base;

namespace BriviRen.Procurement.Condition
{
    /// <summary>
    /// Interaction logic for ProductClassCondition.xaml
    /// </summary>
    public partial class ProductClassCondition : AbsCondition
    {
        public ProductClassCondition()
        {
            InitializeComponent();
            this.DataContext = new ItemPresenter("Product Class"); 
        }

        public override void SetCondition(ConditionWrapper condition)
        {
            base.SetCondition(condition);
            Caliburn.Micro.Message.SetAttach(bt, string.Format("[Event Click] = [Action RemoveConditionSpecial('{0}')]", condition.Code));
        }

        public override dynamic GetValue()
        {
            // Returns the live presenter rather than a snapshot, so later edits in the view change
            // the returned value.
            return this.DataContext;
        }

        public override void SetValue(object Value)
        {
            // Expects an ItemPresenter, because GetError casts the DataContext back to that type.
            this.DataContext = Value;
        }

        public override bool GetError()
        {
            (this.DataContext as ItemPresenter).Revalidate();
            // Revalidate runs first so that Error reflects the current input, not an earlier
            // check.
            return (this.DataContext as ItemPresenter).Error;
        }
    }
}
