using System;

namespace Pharmacy.Presentation.Container.Interface.Professional
{
    /// <summary>
    /// List of professional services for a patient.
    /// </summary>
    public interface IProfessionalServiceListViewModel : IContainerViewModel
    {
        /// <summary>
        /// Gets Id of the Page for which the Refresh method was last being called
        /// </summary>
        Guid LastRefreshedPatientUniqueId { get; }

        /// <summary>
        /// Number of clinical services the user has selected.
        /// </summary>
        int SelectedClinicalServiceCount { get; }
    }
}
