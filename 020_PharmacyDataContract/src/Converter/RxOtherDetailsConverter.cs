/*
 * Maps prescription-level details between the flat RxOtherDetails shape and the nested
 * PrescriptionServiceDataContract, whose fields live in its PrescriptionServiceSpecific and
 * PrescriptionSpecific parts, with CreationIdentifier on the root. The two instance Copy overrides
 * only forward to the static CopyTo pair, so both paths share one mapping. The account and
 * auto-refill objects are reduced to nullable ids on the way out and rebuilt as id-only objects on
 * the way in, so a round trip keeps their ids but no other data they held.
 */
using Infrastructure.Common.Converter;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Prescription;
using System.Globalization;

namespace Pharmacy.DataContract.Converter
{
    /// <summary>
    /// Converter to convert <see cref="RxOtherDetails"/> to or from <see cref="PrescriptionServiceDataContract"/>
    /// </summary>
    public class RxOtherDetailsConverter : PharmacyConverterBase<RxOtherDetails, PrescriptionServiceDataContract>
    {
        /// <summary>
        /// Copies object from a <see cref="RxOtherDetails"/> to a <see cref="PrescriptionServiceDataContract"/>
        /// </summary>
        /// <param name="culture">Culture to use</param>
        /// <param name="source">Source object to copy from</param>
        /// <param name="destination">Destination object to copy to</param>
        public override void Copy(CultureInfo culture, RxOtherDetails source, PrescriptionServiceDataContract destination)
        {
            // Forwards to the static overload so that base-class dispatch and direct static
            // callers run the same mapping.
            CopyTo(culture, source, destination);
        }

        /// <summary>
        /// Copies object from a <see cref="PrescriptionServiceDataContract"/> to a <see cref="RxOtherDetails"/>
        /// </summary>
        /// <param name="culture">Culture to use</param>
        /// <param name="source">Source object to copy from</param>
        /// <param name="destination">Destination object to copy to</param>
        public override void Copy(CultureInfo culture, PrescriptionServiceDataContract source, RxOtherDetails destination)
        {
            // Same forwarding in the opposite direction; the overload is picked by the static
            // types of source and destination.
            CopyTo(culture, source, destination);
        }
        /// <summary>
        /// Copies a <see cref="PrescriptionServiceDataContract"/> instance to a <see cref="RxOtherDetails"/> instance
        /// </summary>
        /// <param name="culture">Culture to use</param>
        /// <param name="source">Source instance</param>
        /// <param name="destination">Destination instance</param>
        public static void CopyTo(CultureInfo culture, PrescriptionServiceDataContract source, RxOtherDetails destination)
        {
            // Both PrescriptionServiceSpecific and PrescriptionSpecific are read without checks,
            // so source must have them set. A missing account becomes a null id; otherwise only
            // its UniqueId is kept.
            destination.Account = source.PrescriptionServiceSpecific.Account == null ? (System.Guid?)null :
                 source.PrescriptionServiceSpecific.Account.UniqueId;
            destination.AdjudicationDate = source.PrescriptionServiceSpecific.AdjudicationDate;
            destination.CanDeleteService = source.PrescriptionServiceSpecific.CanDeleteService;
            // CreationIdentifier sits on the root contract, not on either nested part.
            destination.CreationIdentifier = source.CreationIdentifier;
            destination.IsDispensingOptionsFromPrescription = source.PrescriptionSpecific.IsDispensingOptionsFromPrescription;
            destination.PharmacistUniqueId = source.PrescriptionServiceSpecific.PharmacistUniqueId;
            destination.ReleaseStatus = source.PrescriptionServiceSpecific.ReleaseStatus;
            // ServiceType goes through the base Clone helper, whereas ExternalProviders below is
            // assigned as is.
            destination.ServiceType = Clone(source.PrescriptionServiceSpecific.ServiceType);

            destination.BatchManagementStatus = source.PrescriptionSpecific.BatchManagementStatus;
            // Property names differ across the two shapes here and below: NbPrintLabel maps to
            // PrintOptionNbLabel, and the compliance-pack include and exclude flags gain an Is
            // prefix, so keep the reverse CopyTo in step when renaming.
            destination.PrintOptionNbLabel = source.PrescriptionSpecific.NbPrintLabel;
            destination.IsIncludedInCompliancePack = source.PrescriptionSpecific.IncludeInCompliancePack;
            destination.IncludeInMar = source.PrescriptionSpecific.IncludeInMar;
            destination.ProfessionalServiceId = source.PrescriptionServiceSpecific.ProfessionalServiceId;
            destination.IsExcludedInCompliancePack = source.PrescriptionSpecific.ExcludeInCompliancePack;
            destination.ExternalProviders = source.PrescriptionSpecific.ExternalProviders;
            // The auto-refill object is split in two: its presence becomes the flag and its
            // UniqueId the nullable id, so no auto-refill gives false and null.
            destination.AutoRefill = (source.PrescriptionSpecific.AutoRefill != null);
            destination.AutoRefillUniqueId = (source.PrescriptionSpecific.AutoRefill != null) ? source.PrescriptionSpecific.AutoRefill.UniqueId : (System.Guid?)null;

        }

        /// <summary>
        /// Copies a <see cref="RxOtherDetails"/> instance to a <see cref="PrescriptionServiceDataContract"/> instance 
        /// </summary>
        /// <param name="culture">Culture to use</param>
        /// <param name="source">Source instance</param>
        /// <param name="destination">Destination instance</param>
        public static void CopyTo(CultureInfo culture, RxOtherDetails source, PrescriptionServiceDataContract destination)
        {
            // Destination must already hold both nested parts. An account id is wrapped in a new
            // DataContractBase built from that id alone; no id clears the account.
            destination.PrescriptionServiceSpecific.Account = (source.Account.HasValue) ? new Infrastructure.DataContract.DataContractBase(source.Account.Value) : null;
            destination.PrescriptionServiceSpecific.AdjudicationDate = source.AdjudicationDate;
            destination.PrescriptionServiceSpecific.CanDeleteService = source.CanDeleteService;
            destination.CreationIdentifier = source.CreationIdentifier;
            destination.PrescriptionSpecific.IsDispensingOptionsFromPrescription = source.IsDispensingOptionsFromPrescription;
            destination.PrescriptionServiceSpecific.PharmacistUniqueId = source.PharmacistUniqueId;
            destination.PrescriptionServiceSpecific.ReleaseStatus = source.ReleaseStatus;
            destination.PrescriptionServiceSpecific.ServiceType = Clone(source.ServiceType);

            destination.PrescriptionSpecific.BatchManagementStatus = source.BatchManagementStatus;
            destination.PrescriptionSpecific.NbPrintLabel = source.PrintOptionNbLabel;
            destination.PrescriptionSpecific.IncludeInCompliancePack = source.IsIncludedInCompliancePack;
            destination.PrescriptionSpecific.IncludeInMar = source.IncludeInMar;
            destination.PrescriptionServiceSpecific.ProfessionalServiceId = source.ProfessionalServiceId;
            destination.PrescriptionSpecific.ExcludeInCompliancePack = source.IsExcludedInCompliancePack;
            // Assigned directly rather than through Clone, unlike ServiceType above.
            destination.PrescriptionSpecific.ExternalProviders = source.ExternalProviders;
            destination.PrescriptionSpecific.AutoRefill = GetAutoRefill(source);
        }


        /// <summary>
        /// Turns the flag and id back into an auto-refill contract. A false flag yields null
        /// whatever the id holds; a true flag yields a new contract whose UniqueId is the stored
        /// id, or the Guid default when the id is null, so AutoRefill true with AutoRefillUniqueId
        /// null still produces an object rather than null.
        /// </summary>
        private static PreAuthorizedRefillDataContract GetAutoRefill(RxOtherDetails source)
        {
            if (source.AutoRefill == false)
                return null;

            else
                return new PreAuthorizedRefillDataContract() { UniqueId = source.AutoRefillUniqueId.GetValueOrDefault() };
        }
    }
}
