/*
 * Starts a timer callback with a given time span, and stops it.
 */
using System;
using System.Threading;

namespace Infrastructure.Client.Security
{
    public interface IServiceTimer
    {
        void Start(TimerCallback callback, TimeSpan timeSpan);
        void Stop();
    }
}
