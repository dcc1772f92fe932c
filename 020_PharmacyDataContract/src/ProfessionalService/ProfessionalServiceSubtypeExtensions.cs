using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Helper;
using Infrastructure.DataContract.ProfessionalService.Enum;

namespace Pharmacy.DataContract.ProfessionalService
{
    /// <summary>
    /// Groups the professional service subtypes by the way they are claimed.
    /// </summary>
    public static class ProfessionalServiceSubtypeExtensions
    {
        /// <summary>
        /// A claim-only subtype is billed as the service named in the payload, not as itself.
        /// </summary>
        public static bool IsSubTypeClaimOnly(this ProfessionalServiceSubtype subtype)
        {
            return subtype == ProfessionalServiceSubtype.Claim000ClaimOnly
                || subtype == ProfessionalServiceSubtype.NlClaimOnly
                || subtype == ProfessionalServiceSubtype.QcClaimClaimOnly;
        }

        /// <summary>
        /// True for the subtypes of the modification-of-drug-therapy service type.
        /// </summary>
        public static bool IsModificationOfDrugTherapy(this ProfessionalServiceSubtype subtype)
        {
            var professionalServiceSubtype = HardcodedCollections.GetProfessionalServiceSubtype(subtype);
            return professionalServiceSubtype != null && professionalServiceSubtype.ProfessionalServiceType == ProfessionalServiceType.ModificationOfDrugTherapy;
        }

        /// <summary>
        /// Dosage-adjustment subtypes carry the management step on their AdjustPrescription
        /// attribute. The step that stops the support counts only when includeStopSupport is set.
        /// </summary>
        public static bool IsDosageAdjustmentManagement(this ProfessionalServiceSubtype subtype, bool includeStopSupport)
        {
            var adjustPrescription = EnumHelper.GetAttribute<AdjustPrescriptionAttribute>(subtype);
            return adjustPrescription != null && (includeStopSupport || adjustPrescription.Step != ManagementStep.StopSupport);
        }
    }
}
