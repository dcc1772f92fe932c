/*
 * Carries an error text to the OnError handler. The handler can replace ErrorMessage before the
 * inspector throws it.
 */
using System;

namespace Syrafen.Shared.DSQ
{
    public class OnErrorEventArgs : EventArgs
    {
        public OnErrorEventArgs(string errorMessage)
        {
            ErrorMessage = errorMessage;
        }
        public string ErrorMessage { get; set; }
    }
}
