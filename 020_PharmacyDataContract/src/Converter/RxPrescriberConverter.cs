using System.Globalization;
using Infrastructure.Common.Converter;
using Pharmacy.DataContract.Prescription;

namespace Pharmacy.DataContract.Converter
{
    /// <summary>
    /// Converter to convert <see cref="RxPrescriber"/> to or from <see cref="PrescriptionServiceDataContract"/>
    /// </summary>
    public class RxPrescriberConverter : PharmacyConverterBase<RxPrescriber, PrescriptionServiceDataContract>
    {
        /// <summary>
        /// Copies object from a <see cref="RxPrescriber"/> to a <see cref="PrescriptionServiceDataContract"/>
        /// </summary>
        /// <param name="culture">Culture to use</param>
        /// <param name="source">Source object to copy from</param>
        /// <param name="destination">Destination object to copy to</param>
        public override void Copy(CultureInfo culture, RxPrescriber source, PrescriptionServiceDataContract destination)
        {
            // This delegates to the static CopyTo, so the instance and static entry points cannot
            // drift apart.
            CopyTo(culture, source, destination);
        }

        /// <summary>
        /// Copies object from a <see cref="PrescriptionServiceDataContract"/> to a <see cref="RxPrescriber"/>
        /// </summary>
        /// <param name="culture">Culture to use</param>
        /// <param name="source">Source object to copy from</param>
        /// <param name="destination">Destination object to copy to</param>
        public override void Copy(CultureInfo culture, PrescriptionServiceDataContract source, RxPrescriber destination)
        {
            // This delegates to the static CopyTo for the service record to screen direction.
            CopyTo(culture, source, destination);
        }

        /// <summary>
        /// Copies a <see cref="RxPrescriber"/> instance to a <see cref="PrescriptionServiceDataContract"/> instance
        /// </summary>
        /// <param name="culture">Culture to use</param>
        /// <param name="source">Source instance</param>
        /// <param name="destination">Destination instance</param>
        public static void CopyTo(CultureInfo culture, RxPrescriber source, PrescriptionServiceDataContract destination)
        {
            // Prescriber data is spread over two parts of the record: most fields live in Common,
            // while RxPrescriberType and RxStatusPrescriber live in PrescriptionSpecific. Both
            // parts must be present on the destination.
            destination.Common.HealthProfessionalDisLicenseExistsAtImport = source.HealthProfessionalDisLicenseExistsAtImport;
            destination.Common.PrescriberEstablishmentUniqueId = source.PrescriberEstablishmentUniqueId;
            // The explicit type argument pins Clone to ProfessionalTypeDataContract. The reverse
            // direction relies on inference for the same call.
            destination.Common.PrescriberProfessionalType = Clone<Infrastructure.DataContract.CDM.ProfessionalTypeDataContract>(source.PrescriberProfessionalType);
            destination.Common.PrescriberUniqueId = source.PrescriberUniqueId;
            destination.PrescriptionSpecific.RxPrescriberType = source.RxPrescriberType;
            destination.PrescriptionSpecific.RxStatusPrescriber = source.RxStatusPrescriber;
            // The health professional and its lists are deep cloned, so the service record does
            // not share instances with the screen section.
            destination.Common.HealthProfessional = Clone(source.HealthProfessional);
            // Each array is replaced by a fresh clone, not merged with existing entries.
            destination.Common.HealthProfessionalEstablishments = CloneArray(source.HealthProfessionalEstablishments);
            destination.Common.HealthProfessionalRestrictions = CloneArray(source.HealthProfessionalRestrictions);
        }

        /// <summary>
        /// Copies a <see cref="PrescriptionServiceDataContract"/> instance a <see cref="RxPrescriber"/> instance 
        /// </summary>
        /// <param name="culture">Culture to use</param>
        /// <param name="source">Source instance</param>
        /// <param name="destination">Destination instance</param>
        public static void CopyTo(CultureInfo culture, PrescriptionServiceDataContract source, RxPrescriber destination)
        {
            // This mirrors the opposite CopyTo field for field. A field added to one direction
            // must be added to the other, or it will be lost on a round trip.
            destination.HealthProfessionalDisLicenseExistsAtImport = source.Common.HealthProfessionalDisLicenseExistsAtImport;
            destination.PrescriberEstablishmentUniqueId = source.Common.PrescriberEstablishmentUniqueId;
            destination.PrescriberProfessionalType = Clone(source.Common.PrescriberProfessionalType);
            destination.PrescriberUniqueId = source.Common.PrescriberUniqueId;
            destination.RxPrescriberType = source.PrescriptionSpecific.RxPrescriberType;
            destination.RxStatusPrescriber = source.PrescriptionSpecific.RxStatusPrescriber;
            // Cloning keeps later edits on the screen section from changing the service record's
            // health professional.
            destination.HealthProfessional = Clone(source.Common.HealthProfessional);
            destination.HealthProfessionalEstablishments = CloneArray(source.Common.HealthProfessionalEstablishments);
            destination.HealthProfessionalRestrictions = CloneArray(source.Common.HealthProfessionalRestrictions);
        }
    }
}
