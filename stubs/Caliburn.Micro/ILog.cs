// Stand-in for Caliburn.Micro 1.x: the logging hook.
using System;

namespace Caliburn.Micro
{
    public interface ILog
    {
        void Info(string format, params object[] args);

        void Warn(string format, params object[] args);

        void Error(Exception exception);
    }

    /// <summary>
    /// Hands out the ILog that the program installs through GetLog.
    /// </summary>
    public static class LogManager
    {
        private static readonly ILog NullLogInstance = new NullLog();

        public static Func<Type, ILog> GetLog = type => NullLogInstance;

        private class NullLog : ILog
        {
            public void Info(string format, params object[] args)
            {
            }

            public void Warn(string format, params object[] args)
            {
            }

            public void Error(Exception exception)
            {
            }
        }
    }
}
