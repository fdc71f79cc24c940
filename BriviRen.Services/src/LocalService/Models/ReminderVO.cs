/*
 * Describes one reminder for display. Only IsNewReminder raises PropertyChanged; the other members
 * are auto-properties, so changing them after binding does not notify listeners.
 */
namespace BriviRen.Services.LocalService.Models
{
    using System;

    public class ReminderVO : System.ComponentModel.INotifyPropertyChanged
    {
        public System.DateTime StartDate { get; set; }

        public string MessageDescription { get; set; }

        /// <summary>
        /// Backing field for IsNewReminder, written only through its setter so the event fires.
        /// </summary>
        private bool _isNewReminder;
        public string ReminderGroup { get; set; }

        public string ReminderGroupValue { get; set; }

        public string FilePath { get; set; }

        public Int64 ReminderDestinationID { get; set; }

        public Boolean HasAttachFile { get; set; }

        public int Status { get; set; }

        public string ReminderNumber { get; set; }
        public bool IsNewReminder
        {
            get => _isNewReminder;
            set
            {
                _isNewReminder = value;
                // Fires on every set, even when the value is unchanged; the ?. skips the call when
                // nobody subscribes.
                PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(nameof(IsNewReminder)));
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
    }
}
