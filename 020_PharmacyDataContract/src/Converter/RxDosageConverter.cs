/*
 * Maps the dosage and sig details between the RxDosage view and the contract, in both directions.
 * The contract keeps these values in three parts: Common holds IsPrn, the sig and indication
 * strings and ProductSigs, PrescriptionServiceSpecific holds the administration route and the
 * ingestions, and PrescriptionSpecific holds HoaCalendar. The two CopyTo methods mirror each other
 * exactly, each field being read from and written back to the same contract part.
 */
using System;
using System.Globalization;
using Infrastructure.Common.Converter;
using Pharmacy.DataContract.Patient;

namespace Pharmacy.DataContract.Converter
{
    public class RxDosageConverter : PharmacyConverterBase<Prescription.RxDosage, Prescription.PrescriptionServiceDataContract>
    {
        public override void Copy(CultureInfo culture, Prescription.RxDosage source, Prescription.PrescriptionServiceDataContract destination)
        {
            CopyTo(culture, source, destination);
        }

        public override void Copy(CultureInfo culture, Prescription.PrescriptionServiceDataContract source, Prescription.RxDosage destination)
        {
            CopyTo(culture, source, destination);
        }

        /// <summary>
        /// All three contract parts must already exist on the destination because each one is
        /// dereferenced without a check. The sig and indication strings and the route values are
        /// assigned as they stand, while the calendar goes through Clone and the two arrays go
        /// through CloneArray.
        /// </summary>
        public static void CopyTo(CultureInfo culture, Prescription.RxDosage source, Prescription.PrescriptionServiceDataContract destination)
        {
            destination.Common.IsPrn = source.IsPrn;
            destination.Common.Sig = source.Sig;
            destination.Common.SigDecoded = source.SigDecoded;
            destination.Common.SigDecodedNonLatin = source.SigDecodedNonLatin;
            destination.Common.Indication = source.Indication;
            destination.Common.IndicationDecoded = source.IndicationDecoded;
            destination.PrescriptionServiceSpecific.AdministrationRouteUniqueId = source.AdministrationRouteUniqueId;
            destination.PrescriptionServiceSpecific.AdministrationRouteName = source.AdministrationRouteName;
            destination.PrescriptionSpecific.HoaCalendar = Clone(source.HoaCalendar);
            destination.Common.ProductSigs = CloneArray(source.ProductSigs);
            destination.PrescriptionServiceSpecific.PrescriptionServiceIngestions = CloneArray(source.PrescriptionServiceIngestions);
        }

        /// <summary>
        /// Reads the same three parts of the source contract that the other overload writes, so
        /// each part must be non-null.
        /// </summary>
        public static void CopyTo(CultureInfo culture, Prescription.PrescriptionServiceDataContract source, Prescription.RxDosage destination)
        {
            destination.IsPrn = source.Common.IsPrn;
            destination.Sig = source.Common.Sig;
            destination.SigDecoded = source.Common.SigDecoded;
            destination.SigDecodedNonLatin = source.Common.SigDecodedNonLatin;
            destination.Indication = source.Common.Indication;
            destination.IndicationDecoded = source.Common.IndicationDecoded;
            destination.AdministrationRouteUniqueId = source.PrescriptionServiceSpecific.AdministrationRouteUniqueId;
            destination.AdministrationRouteName = source.PrescriptionServiceSpecific.AdministrationRouteName;
            destination.HoaCalendar = Clone(source.PrescriptionSpecific.HoaCalendar);
            destination.ProductSigs = CloneArray(source.Common.ProductSigs);
            destination.PrescriptionServiceIngestions = CloneArray(source.PrescriptionServiceSpecific.PrescriptionServiceIngestions);
        }
    }
}
