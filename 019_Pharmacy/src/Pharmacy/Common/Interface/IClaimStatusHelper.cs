using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Prescription;

namespace Pharmacy.Common.Interface
{
    /// <summary>
    /// Decides whether a patient's insurance card is in force for the current transaction, using
    /// the claim statuses already returned in it.
    /// </summary>
    public interface IClaimStatusHelper
    {
        /// <summary>
        ///     Determines if patientCardWrapper is effective.
        /// </summary>
        /// <param name="patientCard">The patient card to check.</param>
        /// <param name="claimStatus">The claim status in the current transaction.</param>
        /// <param name="packIsCovered">Is the pack is covered ( for having a coverage count > 0)</param>
        bool IsPatientCardEffective(PatientCardDataContract patientCard, PrescriptionServiceClaimStatusDataContract[] claimStatus, bool packIsCovered = true);

        /// <summary>
        ///     Determines if patientCardWrapper is effective.
        /// </summary>
        /// <param name="patientCard">The patient card to check.</param>
        /// <param name="claimStatus">The claim status in the current transaction.</param>
        /// <param name="packIsCovered">Is the pack is covered ( for having a coverage count > 0)</param>
        /// <param name="useInactiveCard">For Justif Plans</param>
        bool IsPatientCardEffective(PatientCardDataContract patientCard, PrescriptionServiceClaimStatusDataContract[] claimStatus, bool packIsCovered, bool useInactiveCard);
    }
}
