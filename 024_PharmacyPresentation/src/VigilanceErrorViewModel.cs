using System;
using Microsoft.Practices.Prism.ViewModel;

namespace Pharmacy.Presentation
{
    /// <summary>
    /// The error shown over the vigilance page when it cannot be loaded: its message, whether the
    /// user may retry (ShowContinue) and what a retry runs (LastAction).
    /// </summary>
    public class VigilanceErrorViewModel : NotificationObject
    {
        private string _message;
        private bool _showContinue;

        /// <summary>
        /// Raised when the error panel is closed.
        /// </summary>
        public event EventHandler CloseEvent;

        public string Message
        {
            get { return _message; }
            set
            {
                _message = value;
                RaisePropertyChanged(() => Message);
            }
        }

        public bool ShowContinue
        {
            get { return _showContinue; }
            set
            {
                _showContinue = value;
                RaisePropertyChanged(() => ShowContinue);
            }
        }

        /// <summary>
        /// The load to run again when the user continues.
        /// </summary>
        public Action LastAction { get; set; }

        /// <summary>
        /// True while a retry runs, so the panel shows its progress.
        /// </summary>
        public bool IsRetryInProgress { get; private set; }

        public void RetryInProgress(bool isRetryInProgress)
        {
            IsRetryInProgress = isRetryInProgress;
            RaisePropertyChanged(() => IsRetryInProgress);
        }
    }
}
