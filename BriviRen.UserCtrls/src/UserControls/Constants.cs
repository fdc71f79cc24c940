/*
 * Declares the handler signature for time-selection-changed events that carry routed event
 * arguments.
 */
namespace BriviRen.UserControls
{
    public delegate void TimeSelectedChangedEventHandler(object sender, TimeSelectedChangedRoutedEventArgs e);
}
