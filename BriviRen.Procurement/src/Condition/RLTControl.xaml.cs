/*
 * An LTControl created with the key "RLT". After the base condition setup, it binds the group box
 * header and the label to RLT resource keys through SetResourceReference, so they follow changes
 * in the resource dictionary.
 */
using BriviRen.Language;
using System.ComponentModel.Composition;

namespace BriviRen.Procurement.Condition
{
    public class RLTControl:LTControl
    {
        public RLTControl() : base("RLT") { }

        public override void SetCondition(BriviRen.Common.Procurement.ConditionWrapper condition)
        {
            base.SetCondition(condition);
            gb.SetResourceReference(System.Windows.Controls.HeaderedContentControl.HeaderProperty, "ReplenishmentVariance_A_RLT");
            lb.SetResourceReference(System.Windows.Controls.ContentControl.ContentProperty, "ReplenishmentVariance_A_RLT_D");
        }
    }
}
