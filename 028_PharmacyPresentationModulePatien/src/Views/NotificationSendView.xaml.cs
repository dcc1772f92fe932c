using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Patient.ViewModels;

namespace Pharmacy.Presentation.Module.Patient.Views
{
    /// <summary>
    /// Sends a notification to the patient, from a message type or a communication template.
    /// </summary>
    public partial class NotificationSendView
    {
        public NotificationSendView()
        {
            InitializeComponent();
            DataContext = ViewModelCreator.TryCreate<NotificationSendViewModel>();
        }
    }
}
