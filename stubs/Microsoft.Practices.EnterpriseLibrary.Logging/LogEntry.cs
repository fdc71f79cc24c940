// Stand-in for Enterprise Library 5 Logging Application Block: only the members this code base calls.
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace Microsoft.Practices.EnterpriseLibrary.Logging
{
    /// <summary>
    /// One message to log, with the categories that route it and its severity.
    /// </summary>
    public class LogEntry
    {
        public LogEntry()
        {
            Message = string.Empty;
            Title = string.Empty;
            Categories = new List<string>();
            Priority = -1;
            EventId = 1;
            Severity = TraceEventType.Information;
            TimeStamp = DateTime.Now;
        }

        public LogEntry(object message, string category, int priority, int eventId, TraceEventType severity, string title)
            : this()
        {
            Message = message == null ? string.Empty : message.ToString();
            if (!string.IsNullOrEmpty(category))
            {
                Categories.Add(category);
            }
            Priority = priority;
            EventId = eventId;
            Severity = severity;
            Title = title ?? string.Empty;
        }

        public string Message { get; set; }

        /// <summary>
        /// Categories the entry is written to; empty means the configured default category.
        /// </summary>
        public ICollection<string> Categories { get; set; }

        public int Priority { get; set; }

        public int EventId { get; set; }

        public TraceEventType Severity { get; set; }

        public string Title { get; set; }

        /// <summary>
        /// Local time at which the entry was made.
        /// </summary>
        public DateTime TimeStamp { get; set; }
    }
}
