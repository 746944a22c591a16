/*
 * A timer that can be started and stopped and raises Elapsed; TimerWrapper adapts
 * System.Timers.Timer to it.
 */
using System;

namespace Common.Interfaces
{
    public interface ITimer
    {
        event EventHandler Elapsed;

        void Start();

        void Stop();
    }
}
