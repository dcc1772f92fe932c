/*
 * Wraps a System.Threading.Timer that calls the callback after the given span and then every span
 * until Stop disposes it.
 */
using System;
using System.Threading;

namespace Infrastructure.Client.Security
{
    public class ServiceTimer : IServiceTimer
    {
        private Timer _timer;

        public void Start(TimerCallback callback, TimeSpan timeSpan)
        {
            _timer = new Timer(callback, null, timeSpan, timeSpan);
        }

        public void Stop()
        {
            if (_timer != null)
            {
                _timer.Dispose();
            }
        }
    }
}
