using Infrastructure.DataContract;
using Infrastructure.DataContract.DIS;
using Infrastructure.DataContract.Enum;
using Pharmacy.DataContract.DIS;
using Pharmacy.DataContract.Prescription;
using System;

namespace Pharmacy.Presentation.DIS
{
    /// <summary>
    /// Controller for prescriptions and patient profiles held in the drug information system.
    /// </summary>
    public interface IDisController
    {
        /// <summary>
        /// Returns the original prescription that corresponds to the given prescription service.
        /// </summary>
        PrescriptionServiceDataContract GetOriginalPrescription(PrescriptionServiceDataContract prescription);

        /// <summary>
        /// Retrieve the patient from the DIS repository.
        /// </summary>
        /// <param name="patient">The patient.</param>
        /// <param name="callback">The callback.</param>
        /// <param name="disProfileDataType">The DisProfileDataType to load</param>
        void ReadFullProfile(DataContractBase patient, Action<DisQueryResponse<DisProfileDataContract>> callback, DisProfileDataType disProfileDataType = DisProfileDataType.All);
    }
}
