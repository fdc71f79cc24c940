/*
 * Base WPF content control for condition editors. SetCondition stores a ConditionWrapper that is
 * exposed read-only through Condition. Subclasses override GetValue, SetValue and GetError to
 * expose their own input.
 */
using BriviRen.Common.Procurement;
using System.Windows.Controls;

namespace BriviRen.Procurement.Condition.Base
{
    public class AbsCondition : ContentControl
    {
        protected ConditionWrapper condition { get; set; }

        public AbsCondition()
        {
            
        }

        #region ConditionFactory Implementation
        public virtual void SetCondition(ConditionWrapper condition)
        {
            this.condition = condition;
        }

        public ConditionWrapper Condition
        {
            get { return this.condition; }
        }       

        public virtual object GetValue()
        {
            return string.Empty;
        }

        public virtual void SetValue(object Value)
        {
            
        }

        public virtual string ToObject()
        {
            return string.Empty;
        }


        /// <summary>
        /// Defaults to true, so a subclass that does not override this always reports an error.
        /// </summary>
        public virtual bool GetError()
        {
            return true;
        }
        #endregion     
    }
}
