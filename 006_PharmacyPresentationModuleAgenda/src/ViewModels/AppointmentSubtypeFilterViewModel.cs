/*
 * Describes one appointment-type entry in a filter, showing the type's name in the current
 * language or, when built with null, the localized text for all subtypes.
 */
using Infrastructure.DataContract.CDM;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Module.Agenda.ViewModels.Resources;

namespace Pharmacy.Presentation.Module.Agenda.ViewModels
{
    public class AppointmentSubtypeFilterViewModel : ContainerViewModel
    {
        public AppointmentSubtypeFilterViewModel(AppointmentTypeDataContract appointmentType) : base(typeof(AppointmentSubtypeFilterViewModel).Name)
        {
            AppointmentType = appointmentType;
        }

        #region Properties
        public AppointmentTypeDataContract AppointmentType { get; }
        /// <summary>
        /// A null type stands for the all-subtypes entry. A non-null type with a null Name yields
        /// null rather than that text.
        /// </summary>
        public string AppointmentTypeName => AppointmentType != null ? AppointmentType.Name?.Current : global::Pharmacy.Presentation.Module.Agenda.ViewModels.Resources.AppointmentSubtypeFilterViewModel.AllSubtypes;
        #endregion
    }
}
