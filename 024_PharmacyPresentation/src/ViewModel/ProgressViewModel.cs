using Microsoft.Practices.Prism.ViewModel;

namespace Pharmacy.Presentation.ViewModel
{
    /// <summary>
    /// Title and current step of the progress window shown while the application starts and the
    /// user context loads. It needs no container, so it can be made before the container is.
    /// </summary>
    public class ProgressViewModel : NotificationObject
    {
        private string _title;
        private string _message;

        public string Title
        {
            get { return _title; }
            set
            {
                if (_title != value)
                {
                    _title = value;
                    RaisePropertyChanged(() => Title);
                }
            }
        }

        public string Message
        {
            get { return _message; }
            set
            {
                if (_message != value)
                {
                    _message = value;
                    RaisePropertyChanged(() => Message);
                }
            }
        }
    }
}
