// Stand-in for Caliburn.Micro 1.x: Execute, the UI-thread marshaller.
using System;

namespace Caliburn.Micro
{
    /// <summary>
    /// Runs actions on the UI thread once a dispatcher is known; until then on the caller's thread.
    /// </summary>
    public static class Execute
    {
        private static Action<System.Action> executor = action => action();

        /// <summary>
        /// Captures the current WPF dispatcher as the UI thread.
        /// </summary>
        public static void InitializeWithDispatcher()
        {
            var dispatcher = System.Windows.Threading.Dispatcher.CurrentDispatcher;
            executor = action =>
            {
                if (dispatcher.CheckAccess())
                {
                    action();
                }
                else
                {
                    dispatcher.Invoke(action);
                }
            };
        }

        /// <summary>
        /// Runs actions on the caller's thread again.
        /// </summary>
        public static void ResetWithoutDispatcher()
        {
            executor = action => action();
        }

        public static void OnUIThread(this System.Action action)
        {
            executor(action);
        }
    }
}
