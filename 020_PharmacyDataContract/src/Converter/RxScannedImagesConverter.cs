/*
 * Moves the scanned-image count between RxScannedImages.TotalImages and
 * PrescriptionSpecific.TotalScannedImages. The base class binds the converter to
 * PrescriptionDataContract, but a second pair of static CopyTo overloads does the same mapping for
 * PrescriptionServiceDataContract. The compiler picks between the pairs by the static type of the
 * contract argument.
 */
using System;
using System.Globalization;
using Infrastructure.Common.Converter;
using Pharmacy.DataContract.Prescription;

namespace Pharmacy.DataContract.Converter
{
    public class RxScannedImagesConverter : PharmacyConverterBase<RxScannedImages, PrescriptionDataContract>
    {
        public override void Copy(CultureInfo culture, RxScannedImages source, PrescriptionDataContract destination)
        {
            CopyTo(culture, source, destination);
        }
        public override void Copy(CultureInfo culture, PrescriptionDataContract source, RxScannedImages destination)
        {
            CopyTo(culture, source, destination);
        }
        public static void CopyTo(CultureInfo culture, RxScannedImages source, PrescriptionDataContract destination)
        {
            destination.PrescriptionSpecific.TotalScannedImages = source.TotalImages;
        }

        public static void CopyTo(CultureInfo culture, PrescriptionDataContract source, RxScannedImages destination)
        {
            destination.TotalImages = source.PrescriptionSpecific.TotalScannedImages;
        }

        /// <summary>
        /// Performs the same one-field mapping for the service contract, whose PrescriptionSpecific
        /// section must be non-null.
        /// </summary>
        public static void CopyTo(CultureInfo culture, RxScannedImages source, PrescriptionServiceDataContract destination)
        {
            destination.PrescriptionSpecific.TotalScannedImages = source.TotalImages;
        }
        public static void CopyTo(CultureInfo culture, PrescriptionServiceDataContract source, RxScannedImages destination)
        {
            destination.TotalImages = source.PrescriptionSpecific.TotalScannedImages;
        }
    }
}
