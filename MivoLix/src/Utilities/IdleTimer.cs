/*
 * Calls a callback once the user has gone a set time without mouse, keyboard or touch input
 * anywhere in the application. The constructor hooks the global input stream and builds a
 * dispatcher timer whose interval equals the idle time. Each qualifying input stamps the activity
 * time and restarts that interval. On each tick the handler compares the time since the last input
 * with the idle time, and when it is reached stops the timer and runs the callback. The timer runs
 * only after Start or after the first qualifying input.
 */
using System;
using System.Windows.Input;
using System.Windows.Threading;
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration;
using Microsoft.Practices.EnterpriseLibrary.Logging;

namespace MivoLix.Utilities
{
    public class IdleTimer
    {
        private readonly DispatcherTimer _timer;
        private readonly TimeSpan _idleTime;
        private readonly Action _onTimeout;
        /// <summary>
        /// MinValue lets the first tick pass the idle check when no input has arrived since Start.
        /// </summary>
        private DateTime _lastUserActivityTime = DateTime.MinValue;
        private readonly LogWriter _logWriter = EnterpriseLibraryContainer.Current.GetInstance<LogWriter>();
        
        public IdleTimer(TimeSpan idleTime, Action onTimeout)
        {
            _idleTime = idleTime;
            _onTimeout = onTimeout;
            _timer = new DispatcherTimer { Interval = _idleTime };
            _timer.Tick += OnTimerElapsed;
            InputManager.Current.PostProcessInput += OnUserActivity;
            _logWriter.Write($"[IDLE_TIMER] Idle timer initialized with idle time: {_idleTime.TotalSeconds} seconds.");
        }

        private void OnUserActivity(object sender, ProcessInputEventArgs e)
        {
            if (IsUserInteraction(e.StagingItem.Input))
            {
                // Handle user interaction: record the time and restart the timer
                Console.WriteLine("[IDLE_TIMER] User activity detected. Resetting timer.");
                _lastUserActivityTime = DateTime.Now;
                ResetTimer();
            }
        }

        private void ResetTimer()
        {
            // Stopping before starting begins a fresh interval, so the next tick falls a full idle
            // time after the latest input.
            if (_timer.IsEnabled)
            {
                _timer.Stop();
            }
            _timer.Start();
        }

        private bool IsUserInteraction(InputEventArgs input)
        {
            if (input is MouseEventArgs || input is KeyEventArgs || input is TouchEventArgs)
            {
                return true;
            }
            return false;
        }

        private void OnTimerElapsed(object sender, EventArgs e)
        {
            // Check if the user has been idle for the specified duration
            if (DateTime.Now - _lastUserActivityTime >= _idleTime)
            {
                // Stopping first means the callback fires once, not on every later tick, until
                // input or Start restarts the timer.
                _timer.Stop();
                _onTimeout?.Invoke();
                _logWriter.Write($"[IDLE_TIMER] Timer elapsed. User idle for: {_idleTime.TotalSeconds} seconds.");
            }
        }

        public void Start()
        {
            _timer.Start();
        }

        public void Stop()
        {
            _timer.Stop();
        }
    }
}
