using Microsoft.Practices.Prism.Events;
using Pharmacy.DataContract.DIS;

namespace Pharmacy.Presentation.DIS
{
    /// <summary>
    /// Notify the pharmacist DIS is ready to view the secondary DIS PHN and/or Rx info
    /// </summary>
    public class DisDisplaySecondaryInformationEvent : CompositePresentationEvent<DisDisplaySecondaryInformationEvent>
    {       
        /// <summary>
        /// The secondary PHN and Rx details for the pharmacist to view.
        /// </summary>
        public DisPatientSecondaryInfoDataContract DisPatientSecondaryInfo { get; set; }
    }
}
