/*
 * Copies the dispensing options between RxDispensingOptions, where they are named
 * PharmacyDispensingOptions, and the contract's PrescriptionSpecific.DispensingOptions, running
 * both directions through CloneArray.
 */
using System;
using System.Globalization;
using Infrastructure.Common.Converter;
using Pharmacy.DataContract.Prescription;

namespace Pharmacy.DataContract.Converter
{
    public class RxDispensingOptionsConverter : PharmacyConverterBase<RxDispensingOptions, PrescriptionServiceDataContract>
    {
        public override void Copy(CultureInfo culture, RxDispensingOptions source, PrescriptionServiceDataContract destination)
        {
            CopyTo(culture, source, destination);
        }

        public override void Copy(CultureInfo culture, PrescriptionServiceDataContract source, RxDispensingOptions destination)
        {
            CopyTo(culture, source, destination);
        }
        
        /// <summary>
        /// Neither direction checks for null here, so a null options array is handled only as far
        /// as CloneArray handles it. The contract's PrescriptionSpecific part must exist on
        /// whichever side it is used.
        /// </summary>
        public static void CopyTo(CultureInfo culture, PrescriptionServiceDataContract source, RxDispensingOptions destination)
        {
            destination.PharmacyDispensingOptions = CloneArray(source.PrescriptionSpecific.DispensingOptions);

        }

        public static void CopyTo(CultureInfo culture, RxDispensingOptions source, PrescriptionServiceDataContract destination)
        {
            destination.PrescriptionSpecific.DispensingOptions = CloneArray(source.PharmacyDispensingOptions);

        }
    }
}
