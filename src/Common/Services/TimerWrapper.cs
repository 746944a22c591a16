/*
 * Adapts System.Timers.Timer to ITimer, forwarding the timer's Elapsed as a plain EventHandler
 * event with the wrapper as sender.
 */
using System;
using System.Timers;
using Common.Interfaces;

namespace Common.Services
{
    public class TimerWrapper : ITimer
    {
        private readonly Timer _timer;

        public TimerWrapper(Timer timer)
        {
            _timer = timer;
            // Attached once and never removed. Subscribers get EventArgs.Empty rather than the
            // timer's signal time.
            _timer.Elapsed += (sender, args) => Elapsed?.Invoke(this, EventArgs.Empty);
        }

        public event EventHandler Elapsed;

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
