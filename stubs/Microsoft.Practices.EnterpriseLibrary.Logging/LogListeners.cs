// Stand-in for Enterprise Library 5 Logging Application Block: the file and Trace outputs behind LogWriter.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading;

namespace Microsoft.Practices.EnterpriseLibrary.Logging
{
    /// <summary>
    /// One output of the log: formats an entry with its template and writes the line.
    /// </summary>
    internal abstract class LogListener
    {
        private readonly string m_template;

        protected LogListener(string template)
        {
            m_template = template;
        }

        public void Write(LogEntry entry)
        {
            string line = Format(m_template, entry);
            // A failing listener is reported here only through Trace; Enterprise Library instead
            // sends such failures to its Logging Errors & Warnings special source.
            try
            {
                WriteLine(line);
            }
            catch (Exception ex)
            {
                // Logging never throws into the caller; the line goes to Trace instead.
                Trace.WriteLine("Logging failed (" + ex.Message + "): " + line);
            }
        }

        protected abstract void WriteLine(string line);

        internal static string Format(string template, LogEntry entry)
        {
            var builder = new StringBuilder(template.Length + 64);
            int position = 0;
            while (position < template.Length)
            {
                int open = template.IndexOf('{', position);
                int close = open < 0 ? -1 : template.IndexOf('}', open);
                if (open < 0 || close < 0)
                {
                    builder.Append(template, position, template.Length - position);
                    break;
                }

                builder.Append(template, position, open - position);
                string token = template.Substring(open + 1, close - open - 1);
                string value = TokenValue(token, entry);
                builder.Append(value ?? template.Substring(open, close - open + 1));
                position = close + 1;
            }
            return builder.ToString();
        }

        private static string TokenValue(string token, LogEntry entry)
        {
            switch (token.ToLowerInvariant())
            {
                case "timestamp":
                    return entry.TimeStamp.ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture);
                case "category":
                    return string.Join(", ", entry.Categories);
                case "severity":
                    return entry.Severity.ToString();
                case "priority":
                    return entry.Priority.ToString(CultureInfo.InvariantCulture);
                case "eventid":
                    return entry.EventId.ToString(CultureInfo.InvariantCulture);
                case "title":
                    return entry.Title;
                case "message":
                    return entry.Message;
                case "thread":
                    return Thread.CurrentThread.ManagedThreadId.ToString(CultureInfo.InvariantCulture);
                case "newline":
                    return Environment.NewLine;
                case "tab":
                    return "\t";
                default:
                    return null;
            }
        }
    }

    /// <summary>
    /// Appends lines to a text file; writers of the same file take turns.
    /// </summary>
    internal sealed class FileLogListener : LogListener
    {
        private static readonly Dictionary<string, object> s_fileLocks = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

        private readonly string m_path;

        public FileLogListener(string fileName, string template)
            : base(template)
        {
            string expanded = Environment.ExpandEnvironmentVariables(fileName);
            if (Path.DirectorySeparatorChar == '/')
            {
                // Configuration written for Windows (Logs\rms.log) also works under Mono.
                expanded = expanded.Replace('\\', '/');
            }
            m_path = Path.GetFullPath(Path.IsPathRooted(expanded)
                ? expanded
                : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, expanded));
        }

        protected override void WriteLine(string line)
        {
            object fileLock;
            lock (s_fileLocks)
            {
                if (!s_fileLocks.TryGetValue(m_path, out fileLock))
                {
                    fileLock = new object();
                    s_fileLocks.Add(m_path, fileLock);
                }
            }

            lock (fileLock)
            {
                string directory = Path.GetDirectoryName(m_path);
                if (!string.IsNullOrEmpty(directory))
                {
                    Directory.CreateDirectory(directory);
                }

                // Another program (the synchroniser service, say) may hold the file for a moment.
                for (int attempt = 1; ; attempt++)
                {
                    try
                    {
                        File.AppendAllText(m_path, line + Environment.NewLine, Encoding.UTF8);
                        return;
                    }
                    catch (IOException) when (attempt < 5)
                    {
                        Thread.Sleep(20 * attempt);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Writes lines through System.Diagnostics.Trace.
    /// </summary>
    internal sealed class TraceLogListener : LogListener
    {
        public TraceLogListener(string template)
            : base(template)
        {
        }

        protected override void WriteLine(string line)
        {
            Trace.WriteLine(line);
        }
    }
}
