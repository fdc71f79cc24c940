/*
 * Message types with no behaviour of their own: a reload signal, a busy flag, range-control events
 * that pass the sending control as a plain object, and two empty markers for clearing filters and
 * conditions.
 */
namespace BriviRen.Common.Aggregator
{
    public enum PharmacyListEvent
    {

        RELOAD_LIST
    }

    public class IsBusyEvent
    {
        public bool IsBusy { get; set; }
    }

    public class RangeControl_ValueChangedEvent
    {

        public object UserControl { get; set; }

        public RangeControl_ValueChangedEvent(object userControl)
        {
            UserControl = userControl;
        }

    }

    public class RangeControl_DeletedEvent
    {

        public object UserControl { get; set; }

        public RangeControl_DeletedEvent(object userControl)
        {
            UserControl = userControl;
        }

    }

    public class ClearFilterEvent
    {

    }

    public class ClearConditionEvent
    {

    }

}
