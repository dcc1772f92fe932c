using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Helper;
using Pharmacy.Presentation.Container;

namespace Pharmacy.Presentation.Module.Agenda.ViewModels
{
    public class AppointmentCommunicationMethodFilterViewModel : ContainerViewModel
    {
        public AppointmentCommunicationMethodFilterViewModel(AppointmentCommunicationMethod? appointmentCommunicationMethod)
            : base(typeof(AppointmentCommunicationMethodFilterViewModel).Name)
        {
            AppointmentCommunicationMethod = appointmentCommunicationMethod;
        }

        /// <summary>
        /// Null is the entry that means every communication method.
        /// </summary>
        public AppointmentCommunicationMethod? AppointmentCommunicationMethod { get; }

        public string AppointmentCommunicationMethodName => AppointmentCommunicationMethod.HasValue
            ? AppointmentCommunicationMethod.Value.GetLocalizedText()
            : Resources.AppointmentCommunicationMethodFilterViewModel.AllCommunicationMethods;
    }
}
