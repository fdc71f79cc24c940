/*
 * Reuses LTControl under the code "AMSO". After the base sets the condition, it points gb's header
 * and lb's content at AMSO resource keys, so both follow resource changes.
 */
using BriviRen.Common.Procurement;
using System.Windows.Controls;

namespace BriviRen.Procurement.Condition
{
    public class AMSOControl : LTControl
    {
        public AMSOControl() : base("AMSO") { }

        public override void SetCondition(ConditionWrapper condition)
        {
            base.SetCondition(condition);
            this.gb.SetResourceReference(HeaderedContentControl.HeaderProperty, "ReplenishmentVariance_A_AMSO");
            this.lb.SetResourceReference(ContentControl.ContentProperty, "ReplenishmentVariance_A_AMSO_D");
        }
    }
}
