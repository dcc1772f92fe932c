/*
 * Detects user inactivity on the WPF thread that constructs it. Every input event passing through
 * InputManager pre-processing restarts a DispatcherTimer while the detector is enabled. Tick is
 * raised when the timer elapses without qualifying input. Set Interval before switching IsEnabled
 * on, because the timer receives Interval only at that moment.
 */
using System;
using System.Windows.Input;
using System.Windows.Threading;
using Infrastructure.Common.Context;

namespace Pharmacy.Presentation.Context
{
    public class InputContextSensitive : IInputContextSensitive
    {
        /// <summary>
        /// 20 days stays below Int32.MaxValue milliseconds, about 24.8 days, which is the largest
        /// interval DispatcherTimer accepts.
        /// </summary>
        private static readonly TimeSpan INTERVAL_MAXVALUE = TimeSpan.FromDays(20);
        
        private readonly object _lockTimer;
        private readonly DispatcherTimer _timerIdle;

        private bool _isEnabled;
        public TimeSpan Interval
        {
            get => _interval;
            set
            {
                // Values above the cap are clamped rather than rejected.
                if(value > INTERVAL_MAXVALUE)
                    _interval = INTERVAL_MAXVALUE;
                else
                    _interval = value;
            }
        } TimeSpan _interval;

        public bool IsEnabled
        {
            get { lock(_lockTimer) return _isEnabled; }
            set
            {
                // The same lock guards the getter, so the flag and the timer state change
                // together.
                lock(_lockTimer) {
                    _timerIdle.Stop();
                    // A zero Interval forces the detector off whatever value is assigned. Because
                    // the timer is stopped first, setting true again restarts the countdown from a
                    // full Interval.
                    _isEnabled = value && Interval != TimeSpan.Zero;
                    if(!_isEnabled) return;
                    _timerIdle.Interval = Interval;
                    _timerIdle.Start();
                }
            }
        }

        public Action Tick { get; set; }

        public InputContextSensitive()
        {
            _lockTimer = new object();
            // ApplicationIdle priority delivers Tick only when the dispatcher has no more urgent
            // work queued.
            _timerIdle = new DispatcherTimer(DispatcherPriority.ApplicationIdle, Dispatcher.CurrentDispatcher);
            _timerIdle.Tick += TimerTimeOut;
            // The handler stays attached to the thread's InputManager for the life of the process,
            // which also keeps this instance reachable.
            InputManager.Current.PreProcessInput += OnActivity;
        }

        private void TimerTimeOut(object sender, EventArgs e)
        {
            // The timer is not stopped here, so without further input Tick repeats every Interval.
            Tick?.Invoke(); 
        }

        private void OnActivity(object sender, PreProcessInputEventArgs e)
        {
            if (IsEnabled) 
                OnActivity(e.StagingItem.Input);
        }

        /// <summary>
        /// Other code can report activity here. Any argument that is not InputEventArgs, null
        /// included, counts as activity and restarts the timer.
        /// </summary>
        public void OnActivity(object inputEventArgs)
        {
            if (!IsEnabled) return;
            if (inputEventArgs is InputEventArgs inputArgs)
                OnActivity(inputArgs);
            else
                OnActivity();
        }

        private void OnActivity()
        {
            ResetTimer();
        }

        private void OnActivity(InputEventArgs inputEventArgs)
        {
            // Only mouse and keyboard input count; other input kinds leave the countdown running.
            if (inputEventArgs is MouseEventArgs || inputEventArgs is KeyboardEventArgs) 
            {
                // Mouse input with any button pressed always counts.
                if (inputEventArgs is MouseEventArgs mouseEventArgs)  
                {
                    /*
                     * Mouse moves without a pressed button only count over the web browser control
                     * This is for UI session time out
                     * */
                    if (mouseEventArgs.LeftButton == MouseButtonState.Released
                        && mouseEventArgs.RightButton == MouseButtonState.Released
                        && mouseEventArgs.MiddleButton == MouseButtonState.Released
                        && mouseEventArgs.XButton1 == MouseButtonState.Released
                        && mouseEventArgs.XButton2 == MouseButtonState.Released
                        && !(inputEventArgs.Source is EO.Wpf.WebControl))
                        return;
                }

                ResetTimer();
            }
        }

        private void ResetTimer()
        {
            // Stop followed by Start restarts the countdown from zero with the current timer
            // interval. The enabled check is left to the callers.
            _timerIdle.Stop();
            _timerIdle.Start();
        }
    }    
}
