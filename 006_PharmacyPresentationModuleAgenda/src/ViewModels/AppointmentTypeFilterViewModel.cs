/*
 * Wraps one appointment type as an entry in the agenda's type filter list, where a null type
 * stands for the "all types" entry and shows the localised resource text instead of a type name.
 */
using Infrastructure.DataContract.CDM;
using Pharmacy.Presentation.Container;

namespace Pharmacy.Presentation.Module.Agenda.ViewModels
{
    public class AppointmentTypeFilterViewModel : ContainerViewModel
    {
        public AppointmentTypeFilterViewModel(AppointmentTypeDataContract appointmentType) : base(nameof(AppointmentTypeFilterViewModel))
        {
            AppointmentType = appointmentType;
        }

        public AppointmentTypeDataContract AppointmentType { get; }

        public string AppointmentTypeName => (AppointmentType != null ? AppointmentType.Name.Current : Resources.AppointmentTypeFilterViewModel.AllTypes);
    }
}
