namespace Eltarel.Common
{
    using System;
    using System.Windows.Forms;

    /// <summary>
    /// Watches the keyboard and mouse input of the application and raises OnEnterIdleState, on a
    /// timer thread, once no input came for MaxIdleTime seconds; input starts a new idle span.
    /// </summary>
    public class SystemIdleTimer : IMessageFilter
    {
        private const int WM_KEYFIRST = 0x0100;
        private const int WM_KEYLAST = 0x0109;
        private const int WM_MOUSEFIRST = 0x0200;
        private const int WM_MOUSELAST = 0x020E;

        private readonly System.Timers.Timer _timer = new System.Timers.Timer(1000);
        private DateTime _lastInput;
        private bool _idleRaised;

        public SystemIdleTimer()
        {
            _timer.Elapsed += Timer_Elapsed;
        }

        public event EventHandler<IdleEventArgs> OnEnterIdleState;

        /// <summary>
        /// Seconds without input before the idle event.
        /// </summary>
        public uint MaxIdleTime { get; set; }

        public bool IsRunning
        {
            get { return _timer.Enabled; }
        }

        public void Start()
        {
            _lastInput = DateTime.Now;
            _idleRaised = false;
            Application.AddMessageFilter(this);
            _timer.Start();
        }

        public void Stop()
        {
            _timer.Stop();
            Application.RemoveMessageFilter(this);
        }

        /// <summary>
        /// Keyboard and mouse messages mark the time of the last input; no message is filtered.
        /// </summary>
        public bool PreFilterMessage(ref Message m)
        {
            if ((m.Msg >= WM_KEYFIRST && m.Msg <= WM_KEYLAST) || (m.Msg >= WM_MOUSEFIRST && m.Msg <= WM_MOUSELAST))
            {
                _lastInput = DateTime.Now;
                _idleRaised = false;
            }
            return false;
        }

        private void Timer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            if (!_idleRaised && MaxIdleTime > 0 && (DateTime.Now - _lastInput).TotalSeconds >= MaxIdleTime)
            {
                _idleRaised = true;
                var handler = OnEnterIdleState;
                if (handler != null)
                {
                    handler(this, new IdleEventArgs(DateTime.Now));
                }
            }
        }
    }
}
