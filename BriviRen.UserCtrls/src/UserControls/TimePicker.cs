/*
 * Keeps a time of day in the SelectedTime dependency property and mirrors it in two combo boxes of
 * integers. A change from a box builds a new TimeSpan and writes it to SelectedTime; coercion
 * trims it, and the change callback writes the trimmed value back to the boxes and raises the
 * routed event. The updating flag stops the boxes' own SelectionChanged events from feeding the
 * value back while that write is under way.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace BriviRen.UserControls
{
    /// <summary>
    /// Time of day picker: an hour box (0-23) and a minute box (0-59). SelectedTime binds two way by
    /// default; every change raises TimeSelectedChanged with the new time.
    /// </summary>
    public class TimePicker : UserControl
    {
        public static readonly DependencyProperty SelectedTimeProperty =
            DependencyProperty.Register("SelectedTime", typeof(TimeSpan), typeof(TimePicker),
                new FrameworkPropertyMetadata(TimeSpan.Zero, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnSelectedTimeChanged, CoerceSelectedTime));

        public static readonly RoutedEvent TimeSelectedChangedEvent =
            EventManager.RegisterRoutedEvent("TimeSelectedChanged", RoutingStrategy.Bubble, typeof(TimeSelectedChangedEventHandler), typeof(TimePicker));

        private readonly ComboBox hourBox;
        private readonly ComboBox minuteBox;
        /// <summary>
        /// True while ShowTime sets the boxes; otherwise setting the hour would fire
        /// SelectionChanged and store the new hour with the old minute before the minute is set.
        /// </summary>
        private bool updating;

        public TimePicker()
        {
            // The items are ints, so ShowTime can select an entry by assigning the int itself;
            // "00" shows 7 as "07".
            hourBox = new ComboBox { ItemsSource = Enumerable.Range(0, 24).ToList(), ItemStringFormat = "00", MinWidth = 48 };
            minuteBox = new ComboBox { ItemsSource = Enumerable.Range(0, 60).ToList(), ItemStringFormat = "00", MinWidth = 48 };
            hourBox.SelectionChanged += Box_SelectionChanged;
            minuteBox.SelectionChanged += Box_SelectionChanged;

            var panel = new StackPanel { Orientation = Orientation.Horizontal };
            panel.Children.Add(hourBox);
            panel.Children.Add(new TextBlock { Text = ":", Margin = new Thickness(2, 0, 2, 0), VerticalAlignment = VerticalAlignment.Center });
            panel.Children.Add(minuteBox);
            Content = panel;
            // The default TimeSpan.Zero raises no change callback, so the boxes are set to 00:00
            // here by hand.
            ShowTime(SelectedTime);
        }

        public TimeSpan SelectedTime
        {
            get { return (TimeSpan)GetValue(SelectedTimeProperty); }
            set { SetValue(SelectedTimeProperty, value); }
        }

        public int SelectedHour
        {
            get { return SelectedTime.Hours; }
            // Out-of-range hours wrap through coercion: a value of 25 gives 1.01:mm, whose day is
            // dropped, leaving 01:mm.
            set { SelectedTime = new TimeSpan(value, SelectedTime.Minutes, 0); }
        }

        public int SelectedMinute
        {
            get { return SelectedTime.Minutes; }
            // Extra minutes roll into the hour: hour 7 with a value of 75 becomes 08:15.
            set { SelectedTime = new TimeSpan(SelectedTime.Hours, value, 0); }
        }

        public event TimeSelectedChangedEventHandler TimeSelectedChanged
        {
            add { AddHandler(TimeSelectedChangedEvent, value); }
            remove { RemoveHandler(TimeSelectedChangedEvent, value); }
        }

        /// <summary>
        /// Only the time of day is kept: days and seconds are dropped, so 1.07:30:15 becomes 07:30.
        /// </summary>
        private static object CoerceSelectedTime(DependencyObject d, object value)
        {
            // Math.Abs turns a negative span into its magnitude: -02:15 has Hours -2 and Minutes
            // -15, so it becomes 02:15.
            TimeSpan time = (TimeSpan)value;
            return new TimeSpan(Math.Abs(time.Hours), Math.Abs(time.Minutes), 0);
        }

        private static void OnSelectedTimeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            TimePicker picker = (TimePicker)d;
            TimeSpan time = (TimeSpan)e.NewValue;
            picker.ShowTime(time);
            // Runs only when the coerced value differs from the old one, so setting the same time
            // again raises no event.
            picker.RaiseEvent(new TimeSelectedChangedRoutedEventArgs(TimeSelectedChangedEvent, time));
        }

        private void ShowTime(TimeSpan time)
        {
            updating = true;
            hourBox.SelectedItem = time.Hours;
            minuteBox.SelectedItem = time.Minutes;
            updating = false;
        }

        private void Box_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The null check covers a box with no selection, from which no time can be built.
            if (updating || hourBox.SelectedItem == null || minuteBox.SelectedItem == null)
            {
                return;
            }
            // The cast to int works because every item comes from Enumerable.Range.
            SelectedTime = new TimeSpan((int)hourBox.SelectedItem, (int)minuteBox.SelectedItem, 0);
        }
    }
}
