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
        private bool _showRetry = true;
        private bool _isRetryInProgress;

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
        /// Whether a failed load may be loaded again; a page that cannot retry keeps its content.
        /// </summary>
        public bool CanRetry { get; set; } = true;

        /// <summary>
        /// Whether the panel offers the retry.
        /// </summary>
        public bool ShowRetry
        {
            get { return _showRetry; }
            set
            {
                _showRetry = value;
                RaisePropertyChanged(() => ShowRetry);
            }
        }

        /// <summary>
        /// True while a retry runs.
        /// </summary>
        public bool IsRetryInProgress
        {
            get { return _isRetryInProgress; }
            private set
            {
                _isRetryInProgress = value;
                RaisePropertyChanged(() => IsRetryInProgress);
            }
        }

        /// <summary>
        /// Marks a retry as started or ended.
        /// </summary>
        public void RetryInProgress(bool inProgress)
        {
            IsRetryInProgress = inProgress;
        }
    }
}
