using Infrastructure.Common.Converter;
using Pharmacy.DataContract.Prescription;
using System.Globalization;

namespace Pharmacy.DataContract.Converter
{
    /// <summary>
    /// Converter to convert <see cref="RxPrescriptionServiceDurResults"/> to or from <see cref="PrescriptionServiceDataContract"/>
    /// </summary>
    public class RxPrescriptionServiceDurResultsConverter : PharmacyConverterBase<RxPrescriptionServiceDurResults, PrescriptionServiceDataContract>
    {
        /// <summary>
        /// Copies object from a <see cref="RxPrescriptionServiceDurResults"/> to a <see cref="PrescriptionServiceDataContract"/>
        /// </summary>
        /// <param name="culture">Culture to use</param>
        /// <param name="source">Source object to copy from</param>
        /// <param name="destination">Destination object to copy to</param>
        public override void Copy(CultureInfo culture, RxPrescriptionServiceDurResults source, PrescriptionServiceDataContract destination)
        {
            // This delegates to the static CopyTo.
            CopyTo(culture, source, destination);
        }

        /// <summary>
        /// Copies object from a <see cref="PrescriptionServiceDataContract"/> to a <see cref="RxPrescriptionServiceDurResults"/>
        /// </summary>
        /// <param name="culture">Culture to use</param>
        /// <param name="source">Source object to copy from</param>
        /// <param name="destination">Destination object to copy to</param>
        public override void Copy(CultureInfo culture, PrescriptionServiceDataContract source, RxPrescriptionServiceDurResults destination)
        {
            // This delegates to the static CopyTo for the opposite direction.
            CopyTo(culture, source, destination);
        }

        /// <summary>
        /// Copies a <see cref="PrescriptionServiceDataContract"/> instance to a <see cref="RxPrescriptionServiceDurResults"/> instance
        /// </summary>
        /// <param name="culture">Culture to use</param>
        /// <param name="source">Source instance</param>
        /// <param name="destination">Destination instance</param>
        public static void CopyTo(CultureInfo culture, PrescriptionServiceDataContract source, RxPrescriptionServiceDurResults destination)
        {
            // Drug utilization review results are deep cloned out of PrescriptionServiceSpecific,
            // so edits on the screen section do not touch the record.
            destination.PrescriptionServiceDurResults = CloneArray(source.PrescriptionServiceSpecific.PrescriptionServiceDurResults);
        }

        /// <summary>
        /// Copies a <see cref="RxPrescriptionServiceDurResults"/> instance to a <see cref="PrescriptionServiceDataContract"/> instance 
        /// </summary>
        /// <param name="culture">Culture to use</param>
        /// <param name="source">Source instance</param>
        /// <param name="destination">Destination instance</param>
        public static void CopyTo(CultureInfo culture, RxPrescriptionServiceDurResults source, PrescriptionServiceDataContract destination)
        {
            // The whole review result array on the record is replaced by a clone of the screen
            // section's array.
            destination.PrescriptionServiceSpecific.PrescriptionServiceDurResults = CloneArray(source.PrescriptionServiceDurResults);
        }
    }
}
