using System;
using System.Windows.Input;
using System.Windows.Threading;

namespace Pharmacy.Presentation.Shell
{
    /// <summary>
    /// Raises Inactivity once when no keyboard or mouse input has reached the application for the
    /// delay (in minutes); any such input starts the count again.
    /// </summary>
    public class InactivityTimer : IDisposable
    {
        #region Fields

        private readonly DispatcherTimer _timer;

        #endregion

        public event EventHandler Inactivity;

        public InactivityTimer(int delayInMinutes)
        {
            _timer = new DispatcherTimer { Interval = TimeSpan.FromMinutes(delayInMinutes) };
            _timer.Tick += TimerTick;
            InputManager.Current.PreProcessInput += InputManagerPreProcessInput;
            _timer.Start();
        }

        private void InputManagerPreProcessInput(object sender, PreProcessInputEventArgs e)
        {
            if (e.StagingItem.Input is KeyboardEventArgs || e.StagingItem.Input is MouseEventArgs)
            {
                _timer.Stop();
                _timer.Start();
            }
        }

        private void TimerTick(object sender, EventArgs e)
        {
            _timer.Stop();
            Inactivity?.Invoke(this, EventArgs.Empty);
        }

        public void Dispose()
        {
            _timer.Stop();
            _timer.Tick -= TimerTick;
            InputManager.Current.PreProcessInput -= InputManagerPreProcessInput;
        }
    }
}
