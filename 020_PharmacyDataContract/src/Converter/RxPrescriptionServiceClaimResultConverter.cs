using Infrastructure.Common.Converter;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.Claim;
using System.Globalization;

namespace Pharmacy.DataContract.Converter
{
    /// <summary>
    /// Converter to convert <see cref="RxPrescriptionServiceClaimResult"/> to or from <see cref="PrescriptionServiceDataContract"/>
    /// </summary>
    public class RxPrescriptionServiceClaimResultConverter : PharmacyConverterBase<RxPrescriptionServiceClaimResult, PrescriptionServiceDataContract>
    {
        /// <summary>
        /// Copies object from a <see cref="RxPrescriptionServiceClaimResult"/> to a <see cref="PrescriptionServiceDataContract"/>
        /// </summary>
        /// <param name="culture">Culture to use</param>
        /// <param name="source">Source object to copy from</param>
        /// <param name="destination">Destination object to copy to</param>
        public override void Copy(CultureInfo culture, RxPrescriptionServiceClaimResult source, PrescriptionServiceDataContract destination)
        {
            // This delegates to the static CopyTo.
            CopyTo(culture, source, destination);
        }

        /// <summary>
        /// Copies object from a <see cref="PrescriptionServiceDataContract"/> to a <see cref="RxPrescriptionServiceClaimResult"/>
        /// </summary>
        /// <param name="culture">Culture to use</param>
        /// <param name="source">Source object to copy from</param>
        /// <param name="destination">Destination object to copy to</param>
        public override void Copy(CultureInfo culture, PrescriptionServiceDataContract source, RxPrescriptionServiceClaimResult destination)
        {
            // This delegates to the static CopyTo for the opposite direction.
            CopyTo(culture, source, destination);
        }

        /// <summary>
        /// Copies a <see cref="PrescriptionServiceDataContract"/> instance to a <see cref="RxPrescriptionServiceClaimResult"/> instance
        /// </summary>
        /// <param name="culture">Culture to use</param>
        /// <param name="source">Source instance</param>
        /// <param name="destination">Destination instance</param>
        public static void CopyTo(CultureInfo culture, PrescriptionServiceDataContract source, RxPrescriptionServiceClaimResult destination)
        {
            // Claim results are read from PrescriptionServiceSpecific and deep cloned, so the
            // screen section owns its own array and items.
            destination.PrescriptionServiceClaimResult = CloneArray(source.PrescriptionServiceSpecific.PrescriptionServiceClaimResult);
        }

        /// <summary>
        /// Copies a <see cref="RxPrescriptionServiceClaimResult"/> instance to a <see cref="PrescriptionServiceDataContract"/> instance 
        /// </summary>
        /// <param name="culture">Culture to use</param>
        /// <param name="source">Source instance</param>
        /// <param name="destination">Destination instance</param>
        public static void CopyTo(CultureInfo culture, RxPrescriptionServiceClaimResult source, PrescriptionServiceDataContract destination)
        {
            // The service record's claim result array is replaced as a whole by a clone. Entries
            // removed on the screen are therefore removed here too.
            destination.PrescriptionServiceSpecific.PrescriptionServiceClaimResult = CloneArray(source.PrescriptionServiceClaimResult);
        }
    }
}
