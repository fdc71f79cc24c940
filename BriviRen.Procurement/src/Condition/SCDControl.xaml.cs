/*
 * Same category grid as CDControl; once given a condition, it also binds bt's Click to
 * RemoveCondition with that condition's Code.
 */
using Caliburn.Micro;
using BriviRen.Procurement.Condition.Base;
using BriviRen.Procurement.Infrastructure.Utils;
using System;

namespace BriviRen.Procurement.Condition
{
    public class SCDControl : CDControl
    {
        public override void SetCondition(BriviRen.Common.Procurement.ConditionWrapper condition)
        {
            base.SetCondition(condition);


            Message.SetAttach(bt, string.Format("[Event Click] = [Action RemoveCondition('{0}')]", condition.Code));

        }
    }
}
