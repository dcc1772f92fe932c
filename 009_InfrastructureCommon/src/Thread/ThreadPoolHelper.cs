/*
 * Provides threading helpers: configurable thread-pool minimums, a cancellable background loop, a
 * processor affinity mask calculator, and carriers for a security context passed along with task
 * data. BackgroundThread runs the delegate held in BackgroundThreadParameters over and over on its
 * own background thread, waiting between runs, until Cancel is called. Initialize and Uninitialize
 * run on that same thread, before and after the loop. An exception from a run is reported through
 * OnException and followed by a one-minute pause before the loop goes on.
 */
using System;
using System.Configuration;
using System.Threading;
using Infrastructure.Common.Context;
using Infrastructure.Common.Interfaces;
using Infrastructure.DataContract;

namespace Infrastructure.Common.Thread
{
    using Exception = System.Exception;
    public static class ThreadPoolHelper
    {
        /// <summary>
        /// The WorkerThreads and IocpThreads app settings are applied only when both parse as
        /// integers; if either is missing or not numeric, the pool keeps its current minimums.
        /// </summary>
        public static void SetMinThreads()
        {
            var workerThreads = ConfigurationManager.AppSettings.Get("WorkerThreads");
            var iocpThreads = ConfigurationManager.AppSettings.Get("IocpThreads");

            if (int.TryParse(workerThreads, out var workerThreadsParsed)
                && int.TryParse(iocpThreads, out var iocpThreadsParsed))
            {
                ThreadPool.SetMinThreads(workerThreadsParsed, iocpThreadsParsed);
            }
        }
    }

    public class BackgroundThread
    {
        readonly System.Threading.Thread _thread;
        /// <summary>
        /// Cancel signals this so that a wait between runs ends at once instead of lasting its full
        /// timeout.
        /// </summary>
        private readonly AutoResetEvent _resetEvent = new AutoResetEvent(false);
        protected readonly BackgroundThreadParameters ThreadParameters;
        readonly Infrastructure.Common.Event.MultiThreadEvent<Exception> _onExceptionEvent;

        /// <summary>
        /// Start sets this to false and Cancel sets it to true; the loop tests it before each run.
        /// </summary>
        bool _cancel;
        /// <summary>
        /// Passed to the parameterized delegate on every run, not just the first.
        /// </summary>
        object _state;

        public Infrastructure.Common.Event.IMultiThreadEvent<Exception> OnException
        {
            get { return _onExceptionEvent; }
        }

        public BackgroundThread(BackgroundThreadParameters threadParameters)
        {
            _onExceptionEvent = new Infrastructure.Common.Event.MultiThreadEvent<Exception>();
            ThreadParameters = threadParameters;
            _thread = new System.Threading.Thread(BackgroundThreadRoutine) { IsBackground = true, Priority = threadParameters.Priority };
        }

        public BackgroundThreadParameters Parameters
        {
            get { return ThreadParameters; }
        }

        /// <summary>
        /// Being the inverse of the cancel flag, this is also true for a new instance before Start
        /// is called.
        /// </summary>
        public bool IsStarted
        {
            get { return !_cancel; }
        }

        public Action Initialize { get; set; }

        public Action Uninitialize { get; set; }

        /// <summary>
        /// The underlying thread can start only once, so a second Start, even after Cancel, throws
        /// from Thread.Start.
        /// </summary>
        public void Start(object state = null)
        {
            _cancel = false;
            _state = state;
            if (_cancel == false)
            {
                _thread.Start();
            }
        }

        /// <summary>
        /// A run already in progress finishes before the loop sees the flag. A cancel during the
        /// one-minute pause after an exception takes effect only when that pause ends.
        /// </summary>
        public void Cancel()
        {
            _cancel = true;
            _resetEvent.Set();
        }

        protected virtual void BackgroundThreadRoutine()
        {
            if (Initialize != null)
            {
                Initialize();
            }

            while (!_cancel)
            {
                try
                {
                    // Exactly one delegate is present, because each public constructor of
                    // BackgroundThreadParameters sets one and rejects null.
                    if (ThreadParameters.BackgroundThreadStart != null)
                    {
                        ThreadParameters.BackgroundThreadStart();
                    }
                    else
                    {
                        ThreadParameters.ParameterizedBackgroundThreadStart(_state);
                    }

                    // The value is read on every pass, so changing MillisecondToWait while the
                    // thread runs affects the next wait. Zero runs passes back to back; -1 waits
                    // until Cancel; other negative values make WaitOne throw, and the catch below
                    // reports that.
                    var millisecondToWait = ThreadParameters.MillisecondToWait != 0 ? ThreadParameters.MillisecondToWait : 0;

                    if (millisecondToWait != 0)
                    {
                        _resetEvent.WaitOne(millisecondToWait);
                    }

                }
                catch (Exception ex)
                {
                    // ThreadAbortException is kept out of the event, but the pause still follows.
                    if (!(ex is ThreadAbortException))
                    {
                        _onExceptionEvent.RaiseEvent(this, ex);
                    }
                    // The one-minute back-off stops a delegate that keeps failing from spinning
                    // and flooding OnException.
                    System.Threading.Thread.Sleep(60 * 1000);
                }
            }

            // Runs only after the loop exits through cancellation; if Initialize throws, neither
            // the loop nor this callback runs.
            if (Uninitialize != null)
            {
                Uninitialize();
            }
        }
    }

    public class BackgroundThreadParameters
    {
        /// <summary>
        /// Shared by both public constructors, each of which then stores exactly one delegate kind;
        /// BackgroundThreadRoutine uses the ThreadStart one when it is set.
        /// </summary>
        private BackgroundThreadParameters(int millisecondToWait, ThreadPriority priority)
        {
            MillisecondToWait = millisecondToWait;
            Priority = priority;
        }

        public BackgroundThreadParameters(ThreadStart backgroundThreadStart, int millisecondToWait, ThreadPriority priority = ThreadPriority.Normal)
            : this(millisecondToWait, priority)
        {
            if (backgroundThreadStart == null)
            {
                throw new ArgumentException("ThreadStart is null");
            }
            BackgroundThreadStart = backgroundThreadStart;
        }

        public BackgroundThreadParameters(ParameterizedThreadStart backgroundThreadStart, int millisecondToWait, ThreadPriority priority = ThreadPriority.Normal) : this(millisecondToWait, priority)
        {
            if (backgroundThreadStart == null)
            {
                throw new ArgumentException("ParameterizedThreadStart is null");
            }
            ParameterizedBackgroundThreadStart = backgroundThreadStart;
        }

        public ThreadPriority Priority { get; private set; }

        public ThreadStart BackgroundThreadStart { get; private set; }

        public ParameterizedThreadStart ParameterizedBackgroundThreadStart { get; private set; }

        public int MillisecondToWait { get; set; }
    }

    public class ProcessorAffinity
    {
        /// <summary>
        /// Default shares of the cores, as fractions of one. GetAffinity takes a processor count,
        /// not a fraction.
        /// </summary>
        public const double BatchDefaultCorePercent = 0.25;
        public const double InteractiveDefaultCorePercent = 0.75;

        /// <summary>
        /// Builds a bit mask with one bit per processor. If nbProcessor is at least processorCount,
        /// all processorCount low bits are set. Otherwise fromStart sets the nbProcessor lowest
        /// bits, and the other branch sets the nbProcessor highest bits of the processorCount-bit
        /// mask. With 8 processors and 2 requested, that gives 3 from the start and 255 - 63 = 192
        /// from the end.
        /// </summary>
        public static int GetAffinity(bool fromStart, int nbProcessor, int processorCount)
        {
            // The shift is capped at 31 so the mask fits a non-negative int; 32 or more processors
            // give int.MaxValue.
            if (nbProcessor >= processorCount)
                return unchecked((int)((1L << Math.Min(processorCount, 31)) - 1));
            
            if (fromStart)
                return (int) Math.Pow(2, nbProcessor) - 1;

            var max = (1L << Math.Min(processorCount, 31)) - 1;
            return unchecked((int)(max - (max >> nbProcessor)));
        }
    }

    /// <summary>
    /// Records a security context and, when it is not null, its user context and that user's
    /// culture; with a null context, UserContext and Culture stay null.
    /// </summary>
    public class TaskParameter
    {
        public TaskParameter(Infrastructure.Common.Interfaces.ISecurityContextInstance securityContextInstance)
        {
            SecurityContextInstance = securityContextInstance;

            if (SecurityContextInstance == null) return;

            UserContext = securityContextInstance.UserContext;
            if (securityContextInstance.UserContext != null)
                Culture = securityContextInstance.UserContext.Culture;
        }

        /// <summary>
        /// Uses whatever SecurityContext.Current returns on the thread that constructs the
        /// parameter.
        /// </summary>
        public TaskParameter() : this(SecurityContext.Current)
        {
        }

        public ISecurityContextInstance SecurityContextInstance { get; set; }
        public IUserContext UserContext { get; set; }
        public System.Globalization.CultureInfo Culture { get; set; }
    }

    public class TaskParameter<TData> : TaskParameter
    {
        /// <summary>
        /// This constructor implicitly chains to the parameterless base constructor, so it also
        /// records SecurityContext.Current.
        /// </summary>
        public TaskParameter(TData data)
        {
            Initialize(data);
        }

        public TaskParameter(ISecurityContextInstance securityContextInstance, TData data) : base(securityContextInstance)
        {
            Initialize(data);
        }

        private void Initialize(TData data)
        {
            Data = data;
        }

        public TData Data { get; private set; }
    }
}
