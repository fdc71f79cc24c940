using System;
using System.Windows;

namespace BriviRen.UserControls
{
    /// <summary>
    /// Event args of a time selection change: they carry the newly selected time.
    /// </summary>
    public class TimeSelectedChangedRoutedEventArgs : RoutedEventArgs
    {
        public TimeSelectedChangedRoutedEventArgs(RoutedEvent routedEvent, TimeSpan newTime)
            : base(routedEvent)
        {
            NewTime = newTime;
        }

        public TimeSpan NewTime { get; private set; }
    }
}
