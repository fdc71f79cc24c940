// Stand-in for Enterprise Library 5 Logging Application Block: only the members this code base calls.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Microsoft.Practices.EnterpriseLibrary.Logging.Configuration;

namespace Microsoft.Practices.EnterpriseLibrary.Logging
{
    /// <summary>
    /// Writes log entries to the listeners that the <c>loggingConfiguration</c> section maps their
    /// category to (see LoggingSettings for the format). Get the program's instance with
    /// EnterpriseLibraryContainer.Current.GetInstance&lt;LogWriter&gt;().
    /// </summary>
    public class LogWriter
    {
        internal const string DefaultFileName = "log.txt";

        private readonly string m_defaultCategory;
        private readonly Dictionary<string, Route> m_routes = new Dictionary<string, Route>(StringComparer.OrdinalIgnoreCase);
        private readonly Route m_fallback;

        /// <summary>
        /// Built by the container from the program's configuration.
        /// </summary>
        internal LogWriter()
            : this(LoggingSettings.Load())
        {
        }

        internal LogWriter(LoggingSettings settings)
        {
            m_fallback = new Route(SourceLevels.All);
            m_fallback.Listeners.Add(new FileLogListener(DefaultFileName, LoggingSettings.DefaultTemplate));
            m_defaultCategory = settings == null ? "General" : settings.DefaultCategory;
            if (settings == null)
            {
                return;
            }

            var listeners = new Dictionary<string, LogListener>(StringComparer.OrdinalIgnoreCase);
            foreach (ListenerSettings data in settings.Listeners)
            {
                listeners[data.Name] = data.IsTrace
                    ? (LogListener)new TraceLogListener(data.Template)
                    : new FileLogListener(data.FileName, data.Template);
            }

            foreach (CategorySettings data in settings.Categories)
            {
                var route = new Route(data.Levels);
                foreach (string name in data.ListenerNames)
                {
                    LogListener listener = listeners[name];
                    if (!route.Listeners.Contains(listener))
                    {
                        route.Listeners.Add(listener);
                    }
                }
                m_routes[data.Name] = route;
            }
        }

        public void Write(object message)
        {
            Write(new LogEntry(message, null, -1, 1, TraceEventType.Information, string.Empty));
        }

        public void Write(object message, string category)
        {
            Write(new LogEntry(message, category, -1, 1, TraceEventType.Information, string.Empty));
        }

        public void Write(object message, string category, int priority)
        {
            Write(new LogEntry(message, category, priority, 1, TraceEventType.Information, string.Empty));
        }

        public void Write(object message, string category, int priority, int eventId, TraceEventType severity)
        {
            Write(new LogEntry(message, category, priority, eventId, severity, string.Empty));
        }

        /// <summary>
        /// Writes the entry once to every listener of its categories whose switch lets its
        /// severity through.
        /// </summary>
        public void Write(LogEntry log)
        {
            if (log == null)
            {
                throw new ArgumentNullException("log");
            }
            if (log.Categories == null)
            {
                log.Categories = new List<string>();
            }
            if (log.Categories.Count == 0)
            {
                log.Categories.Add(m_defaultCategory);
            }

            // This stub applies no log filters (priority, category or enabled) before routing,
            // unlike Enterprise Library, which checks its configured filters first.
            var targets = new List<LogListener>();
            foreach (string category in log.Categories)
            {
                Route route;
                if (category == null || !m_routes.TryGetValue(category, out route))
                {
                    // This stub routes a null or unmapped category to the default category's
                    // listeners; Enterprise Library instead sends such entries to its Unprocessed
                    // Category special source.
                    if (!m_routes.TryGetValue(m_defaultCategory, out route))
                    {
                        route = m_fallback;
                    }
                }

                if ((route.Levels & (SourceLevels)log.Severity) == 0)
                {
                    continue;
                }
                foreach (LogListener listener in route.Listeners)
                {
                    if (!targets.Contains(listener))
                    {
                        targets.Add(listener);
                    }
                }
            }

            foreach (LogListener listener in targets)
            {
                listener.Write(log);
            }
        }

        private sealed class Route
        {
            public Route(SourceLevels levels)
            {
                Levels = levels;
                Listeners = new List<LogListener>();
            }

            public SourceLevels Levels { get; private set; }

            public List<LogListener> Listeners { get; private set; }
        }
    }
}
