namespace Eltarel.Common
{
    using System;

    /// <summary>
    /// Raised when the user has been idle for the timer's MaxIdleTime.
    /// </summary>
    public class IdleEventArgs : EventArgs
    {
        public IdleEventArgs(DateTime enteredIdleState)
        {
            EnteredIdleState = enteredIdleState;
        }

        /// <summary>
        /// When the idle span was reached.
        /// </summary>
        public DateTime EnteredIdleState { get; private set; }
    }
}
