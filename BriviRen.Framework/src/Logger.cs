using System;
using System.Diagnostics;
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using Caliburn.Micro;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;

namespace BriviRen.Framework
{
    /// <summary>
    /// Writes log entries through the Enterprise Library writer, using the category enum's name as
    /// the category string.
    /// </summary>
    public static class LogUtil
    {
        public static LogWriter logWriter = EnterpriseLibraryContainer.Current.GetInstance<LogWriter>();
        /// <summary>
        /// The specified value of the trace event indicates the importance of an event.
        /// </summary>
        /// <param name="message"></param>
        /// <param name="category"></param>
        /// <param name="severity"></param>
        public static void WriteLog(string message, LogCategory category, TraceEventType severity)
        {
            logWriter.Write(message, category.ToString(), 0,0, severity);
        }

        /// <summary>
        /// A step of a longer job: a verbose entry in the general category.
        /// </summary>
        public static void WriteLog(string message)
        {
            WriteLog(message, LogCategory.General, TraceEventType.Verbose);
        }

    }
    /// <summary>
    /// Caliburn.Micro log adapter that records only errors, in the "General" category. Info and
    /// Warn calls are dropped.
    /// </summary>
    public class CaliburmLog: ILog
    {
        public void Error(Exception exception)
        {
            Logger.Write(exception, "General");
        }
        
        public CaliburmLog(Type t){}
      
        public void Info(string format, params object[] args)
        {
            // Don't print or log anything
        }

        public void Warn(string format, params object[] args)
        {
            // Don't print or log anything
        }
    }
}
