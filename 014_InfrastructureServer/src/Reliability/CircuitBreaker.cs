using System;

namespace Infrastructure.Server.Reliability
{
    /// <summary>
    /// Runs a command through its context while the context works. After a failure the breaker
    /// opens: calls get the context's Fail result without running the command, and at most once per
    /// retry interval the breaker asks the context whether it is alive again, closing when it is.
    /// </summary>
    public class CircuitBreaker<TReturn, TParam>
    {
        private static readonly TimeSpan DefaultRetryInterval = TimeSpan.FromSeconds(30);

        private readonly object _lock = new object();
        private readonly IBreakableContext<TReturn, TParam> _context;
        private readonly TimeSpan _retryInterval;
        private DateTime _nextRetry;

        public CircuitBreaker(IBreakableContext<TReturn, TParam> context)
            : this(context, DefaultRetryInterval)
        {
        }

        public CircuitBreaker(IBreakableContext<TReturn, TParam> context, TimeSpan retryInterval)
        {
            if (context == null)
            {
                throw new ArgumentNullException("context");
            }
            _context = context;
            _retryInterval = retryInterval;
        }

        /// <summary>
        /// True while the breaker is open after a failure.
        /// </summary>
        public bool IsFailing { get; private set; }

        /// <summary>
        /// Returns the command's result, or the Fail result when the breaker is open or the
        /// command throws; the exception of a failed command comes back in exception.
        /// </summary>
        public TReturn Execute(TParam param, out Exception exception)
        {
            exception = null;

            if (IsFailing && !TryClose())
            {
                return _context.Fail();
            }

            try
            {
                return _context.Execute(param);
            }
            catch (Exception e)
            {
                exception = e;
                Open();
                return _context.Fail();
            }
        }

        private void Open()
        {
            lock (_lock)
            {
                IsFailing = true;
                _nextRetry = DateTime.UtcNow + _retryInterval;
            }
        }

        /// <summary>
        /// Probes the context when the retry time has come; closes the breaker when it is alive.
        /// </summary>
        private bool TryClose()
        {
            lock (_lock)
            {
                if (!IsFailing)
                {
                    return true;
                }
                if (DateTime.UtcNow < _nextRetry)
                {
                    return false;
                }

                if (_context.IsAlive())
                {
                    IsFailing = false;
                    return true;
                }

                _nextRetry = DateTime.UtcNow + _retryInterval;
                return false;
            }
        }
    }
}
