// Stand-in for Enterprise Library 5 Logging Application Block: only the members this code base calls.
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration;

namespace Microsoft.Practices.EnterpriseLibrary.Logging
{
    /// <summary>
    /// Static entry point: writes through the program's shared <see cref="LogWriter"/>, the one
    /// that EnterpriseLibraryContainer.Current.GetInstance&lt;LogWriter&gt;() returns.
    /// </summary>
    public static class Logger
    {
        private static LogWriter Writer
        {
            get
            {
                return EnterpriseLibraryContainer.Current.GetInstance<LogWriter>();
            }
        }

        /// <summary>
        /// Writes the message (its ToString()) to the default category.
        /// </summary>
        public static void Write(object message)
        {
            Writer.Write(message);
        }

        public static void Write(object message, string category)
        {
            Writer.Write(message, category);
        }

        public static void Write(object message, string category, int priority)
        {
            Writer.Write(message, category, priority);
        }
    }
}
