using System.Collections.Generic;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Prescription;

namespace Pharmacy.Common.Interface
{
    /// <summary>
    /// Compares an old and a new version of a prescription service, field group by field group, to
    /// decide whether a change needs a reclaim. Each method returns true when the group is
    /// unchanged, so a false result is what signals a difference. The card-related checks take the
    /// patient's cards because whether a field matters depends on which cards apply.
    /// </summary>
    public interface IPrescriptionCompare
    {
        /// <summary>
        ///     Is the Pricing or Claim fields are equals.
        /// </summary>
        bool IsPricingOrClaimFieldsEquals(PrescriptionServiceDataContract oldService, PrescriptionServiceDataContract newService, IList<PatientCardDataContract> patientCards);

        /// <summary>
        ///     Is the specialConsiderations fields are equals.
        /// </summary>
        /// <param name="oldService">The old service.</param>
        /// <param name="newService">The new service.</param>
        /// <param name="compareAutomaticSelection">if set to <c>true</c> [compare automatic selection].</param>
        bool IsSpecialConsiderationFieldsEquals(PrescriptionServiceDataContract oldService, PrescriptionServiceDataContract newService, bool compareAutomaticSelection = true);

        /// <summary>
        ///     Is the Pricing fields are equals.
        /// </summary>
        bool IsPricingFieldsEquals(PrescriptionServiceDataContract oldService, PrescriptionServiceDataContract newService);

        /// <summary>
        ///     Is the Claim fields are equals.
        /// </summary>
        bool IsClaimFieldsEquals(PrescriptionServiceDataContract oldService, PrescriptionServiceDataContract newService);

        /// <summary>
        ///     Shared fields Is the fields are equals.
        /// </summary>
        bool IsFieldsEquals(PrescriptionServiceDataContract oldService, PrescriptionServiceDataContract newService);

        /// <summary>
        /// Compares only the claim fields whose change should prompt the user to reclaim, which is
        /// narrower than IsClaimFieldsEquals. The patient cards decide which of those fields count.
        /// </summary>
        bool IsClaimFieldAskForReclaimEquals(PrescriptionServiceDataContract oldService, PrescriptionServiceDataContract newService, IList<PatientCardDataContract> patientCards);

        /// <summary>
        ///     Is the compliance pack pricing fields are equals.
        /// </summary>
        bool IsCompliancePackEquals(PrescriptionServiceDataContract oldService, PrescriptionServiceDataContract newService);

        /// <summary>
        ///     Determines if the specified prescriptions compound is external preparation is equal.
        /// </summary>
        /// <param name="oldService">The old service.</param>
        /// <param name="newService">The new service.</param>
        /// <returns>
        ///   <c>true</c> if the specified prescriptions compound is external preparation is equal; otherwise, <c>false</c>.
        /// </returns>
        bool IsCompoundExternalPreparationFieldEqual(PrescriptionServiceDataContract oldService, PrescriptionServiceDataContract newService);

        /// <summary>
        /// Determines if price code is unlock.
        /// </summary>
        bool IsPriceCodeIsUnlock(PrescriptionServiceDataContract oldService, PrescriptionServiceDataContract newService);

        /// <summary>
        /// Is the PatientCards-The fields are equals.
        /// </summary>
        bool IsPatientCardsRelatedFieldsEquals(PrescriptionServiceDataContract oldService,
            PrescriptionServiceDataContract newService, IList<PatientCardDataContract> patientCards);

        /// <summary>
        /// Check for ChargeToAccount Fields value
        /// </summary>
        bool IsChargedToAccountFieldsEquals(PrescriptionServiceDataContract oldService, PrescriptionServiceDataContract newService);

        /// <summary>
        /// Is the release status fields are equals.
        /// </summary>
        bool IsReleaseStatusFieldsEquals(PrescriptionServiceDataContract oldService, PrescriptionServiceDataContract newService);
    }
}
