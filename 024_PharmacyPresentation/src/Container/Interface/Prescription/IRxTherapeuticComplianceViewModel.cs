using System.Collections.Generic;
using Pharmacy.DataContract.Prescription;

namespace Pharmacy.Presentation.Container.Interface.Prescription
{
    /// <summary>
    /// Screen that lists therapeutic compliance items for one medication.
    /// </summary>
    public interface IRxTherapeuticComplianceViewModel : IContainerViewModel
    {
        /// <summary>
        /// Shows the therapeutic compliance.
        /// </summary>
        /// <param name="items">The items.</param>
        /// <param name="medicationName">Name of the medication.</param>
        void ShowTherapeuticCompliance(List<TherapeuticComplianceItemDataContract> items, string medicationName);
    }
}
