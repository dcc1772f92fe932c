/*
 * Runs ExecuteTask on a System.Threading.Timer and restarts the timer after failures. StateObj is
 * shared between Start, Stop and the callback and carries the timer and a cancel flag. Stop only
 * sets flags; the next callback disposes the timer once ExecuteTask returns. On an exception the
 * timer is disposed, the error is reported through ExceptionHandler, and the thread sleeps for the
 * communication error interval. Start then runs again unless a stop was requested meanwhile.
 */
using System;
using System.ServiceModel;
using System.Threading;
using Infrastructure.Common.Helpers;
using Infrastructure.Common.Interfaces;
using Infrastructure.DataContract.Enum;

namespace Infrastructure.Common;

public abstract class TimerTaskService : IStartStop, IExceptionHandlerDelegate
{
    /// <summary>
    /// Passed as the timer's state; the constructor may replace it with a caller-supplied instance.
    /// </summary>
    protected readonly StateObject StateObj = new StateObject();

    /// <summary>
    /// Wait sleeps in slices of this many milliseconds.
    /// </summary>
    private const int MinimumMillisecondsTimeout = 100;
    private readonly int _dueTime;
    private readonly int _timerPeriod;
    private readonly int _communicationErrorInterval;
    /// <summary>
    /// Volatile because Stop writes it on one thread while the timer callback reads it on another.
    /// </summary>
    private volatile bool _stopRequested;
    public event ExceptionEventHandler ExceptionHandler;

    protected TimerTaskService(int timerPeriod, int communicationErrorInterval, int dueTime = 0,
        StateObject stateObj = null,
        ExceptionEventHandler exceptionEventHandler = null)
    {
        _dueTime = dueTime;
        _timerPeriod = timerPeriod;
        _communicationErrorInterval = communicationErrorInterval;
        StateObj = stateObj ?? new StateObject();

        ExceptionHandler = exceptionEventHandler;
    }

    protected abstract void ExecuteTask();

    /// <summary>
    /// Virtual so subclasses can report failures under a different error code.
    /// </summary>
    protected virtual ErrorCode CommunicationErrorCode => ErrorCode.CommunicationError;

    public virtual void Start()
    {
        // Both flags are cleared before the new timer exists, so its first callback does not treat
        // it as canceled.
        _stopRequested = false;
        StateObj.TimerCanceled = false;
        // The timer is kept in StateObj so the callback can dispose it. Calling Start again
        // replaces the previous timer.
        StateObj.TimerReference?.Dispose();
        var timer = new Timer(TimerCallback, StateObj, _dueTime, _timerPeriod);
        StateObj.TimerReference = timer;
    }

    public virtual void Stop()
    {
        _stopRequested = true;
        StateObj.TimerCanceled = true;
    }

    private void TimerCallback(object stateObj)
    {
        var myTimerState = (StateObject)stateObj;
        try
        {
            ExecuteTask();
            // After a successful run, a pending Stop takes effect by disposing the timer.
            if (myTimerState.TimerCanceled)
            {
                myTimerState.TimerReference.Dispose();
            }
        }
        catch (System.Exception ex)
        {
            // Only the first failing callback proceeds; later ones, or failures after Stop, return
            // without reporting or restarting.
            lock (this)
            {
                if (myTimerState.TimerCanceled)
                {
                    return;
                }

                myTimerState.TimerCanceled = true;
            }

            if (myTimerState.TimerReference != null)
            {
                myTimerState.TimerReference.Dispose();
                myTimerState.TimerReference = null;
            }

            ManageException(ex, CommunicationErrorCode);
            // Stop calls during this wait are honoured by the check below.
            Wait();
            lock (this)
            {
                if (!_stopRequested)
                {
                    Start();
                }
            }
        }
    }

    /// <summary>
    ///     A proxy waiting method that stops a thread to
    ///     allow the wait before the next retry
    /// </summary>
    private void Wait()
    {
        // Example: 5000 ms gives 50 sleeps of 100 ms, 250 ms gives 2 sleeps (the remainder is
        // dropped), and anything under 100 ms gives no wait.
        for (var interval = _communicationErrorInterval / MinimumMillisecondsTimeout;
             interval > 0;
             interval--)
        {
            System.Threading.Thread.Sleep(MinimumMillisecondsTimeout);
        }
    }

    protected void ManageException(System.Exception exception, ErrorCode errorCode)
    {
        // The exception is flattened before being passed on; with no subscriber nothing happens.
        ExceptionHandler?.Invoke(this,
            new ExceptionEventHandlerArgs(ExceptionHelper.Flatten(exception), errorCode));
    }

    protected class StateObject
    {
        public Timer TimerReference;
        public bool TimerCanceled;
    }
}
