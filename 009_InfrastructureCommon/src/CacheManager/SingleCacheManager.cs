/*
 * Holds one data contract with its creation stamp. Setting a non-null value wraps it with a new
 * stamp and starts the timer if idle; setting null clears the value and stops the timer. Each tick
 * drops the value once it is older than TimeOut and otherwise restarts the timer, so the timer
 * runs only while a value is held.
 */
using System;
using System.Windows.Threading;
using Infrastructure.DataContract;

// ReSharper disable once CheckNamespace
namespace Infrastructure.Common.CacheManager
{
    public class SingleCacheManager<T> : CacheManager where T : DataContractBase
    {
        private CacheObject<T> _value;

        public SingleCacheManager(string sectionName, Dispatcher dispatcher)
            : base(sectionName, dispatcher)
        {
        }

        public T Value
        {
            get { return _value != null ? _value.Item : default(T); }

            set
            {
                if (value == null)
                {
                    Clear();
                    return;
                }

                if (!CleanUpTimer.IsEnabled)
                {
                    CleanUpTimer.Start();
                }

                // The implicit conversion stamps the value now, so assigning it again resets its
                // age.
                _value = value;
            }
        }

        public override bool Any()
        {
            return _value != null;
        }

        public override void Clear()
        {
            CleanUpTimer.Stop();
            _value = null;
        }

        protected override void CleanUp(object sender, EventArgs eventArgs)
        {
            CleanUpTimer.Stop();

            if (_value == null)
            {
                return;
            }

            // For example, with CleanUpTime 10 minutes and TimeOut 25 minutes, a value is still
            // present after the ticks at 10 and 20 minutes. The tick at 30 minutes removes it.
            if ((_value.CreatedDate.Add(TimeOut) - DateTimeContext.UtcNow) < TimeSpan.Zero)
            {
                _value = null;
                return;
            }
            
            CleanUpTimer.Start();
        }
    }
}
