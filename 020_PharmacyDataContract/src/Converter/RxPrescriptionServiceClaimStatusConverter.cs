using Infrastructure.Common.Converter;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.Claim;
using System.Globalization;

namespace Pharmacy.DataContract.Converter
{
    /// <summary>
    /// Converter to convert <see cref="RxPrescriptionServiceClaimStatus"/> to or from <see cref="PrescriptionServiceDataContract"/>
    /// </summary>
    public class RxPrescriptionServiceClaimStatusConverter : PharmacyConverterBase<RxPrescriptionServiceClaimStatus, PrescriptionServiceDataContract>
    {
        /// <summary>
        /// Copies object from a <see cref="RxPrescriptionServiceClaimStatus"/> to a <see cref="PrescriptionServiceDataContract"/>
        /// </summary>
        /// <param name="culture">Culture to use</param>
        /// <param name="source">Source object to copy from</param>
        /// <param name="destination">Destination object to copy to</param>
        public override void Copy(CultureInfo culture, RxPrescriptionServiceClaimStatus source, PrescriptionServiceDataContract destination)
        {
            // This delegates to the static CopyTo.
            CopyTo(culture, source, destination);
        }

        /// <summary>
        /// Copies object from a <see cref="PrescriptionServiceDataContract"/> to a <see cref="RxPrescriptionServiceClaimStatus"/>
        /// </summary>
        /// <param name="culture">Culture to use</param>
        /// <param name="source">Source object to copy from</param>
        /// <param name="destination">Destination object to copy to</param>
        public override void Copy(CultureInfo culture, PrescriptionServiceDataContract source, RxPrescriptionServiceClaimStatus destination)
        {
            // This delegates to the static CopyTo for the opposite direction.
            CopyTo(culture, source, destination);
        }

        /// <summary>
        /// Copies a <see cref="PrescriptionServiceDataContract"/> instance to a <see cref="RxPrescriptionServiceClaimStatus"/> instance
        /// </summary>
        /// <param name="culture">Culture to use</param>
        /// <param name="source">Source instance</param>
        /// <param name="destination">Destination instance</param>
        public static void CopyTo(CultureInfo culture, PrescriptionServiceDataContract source, RxPrescriptionServiceClaimStatus destination)
        {
            // Claim statuses are deep cloned out of PrescriptionServiceSpecific, so the two
            // objects never share the array or its entries.
            destination.PrescriptionServiceClaimStatus = CloneArray(source.PrescriptionServiceSpecific.PrescriptionServiceClaimStatus);
        }

        /// <summary>
        /// Copies a <see cref="RxPrescriptionServiceClaimStatus"/> instance to a <see cref="PrescriptionServiceDataContract"/> instance 
        /// </summary>
        /// <param name="culture">Culture to use</param>
        /// <param name="source">Source instance</param>
        /// <param name="destination">Destination instance</param>
        public static void CopyTo(CultureInfo culture, RxPrescriptionServiceClaimStatus source, PrescriptionServiceDataContract destination)
        {
            // The claim status array is replaced as a whole by a fresh clone and is not merged
            // with what was already on the record.
            destination.PrescriptionServiceSpecific.PrescriptionServiceClaimStatus = CloneArray(source.PrescriptionServiceClaimStatus);
        }
    }
}
