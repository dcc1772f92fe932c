/*
 * Maps third-party special considerations and applicable coverage cards between
 * RxThirdPartySpecialConsiderations and the service-specific section of
 * PrescriptionServiceDataContract. The cards are named ApplicableCoverageCards on one side and
 * ApplicablePatientCards on the other. Both directions use CloneArray, but they handle a null card
 * collection differently.
 */
using System;
using System.Globalization;
using System.Linq;
using Infrastructure.Common.Converter;
using Pharmacy.DataContract.Prescription;

namespace Pharmacy.DataContract.Converter
{
    public class RxThirdPartySpecialConsiderationsConverter : PharmacyConverterBase<RxThirdPartySpecialConsiderations, PrescriptionServiceDataContract>
    {
        public override void Copy(CultureInfo culture, RxThirdPartySpecialConsiderations source, PrescriptionServiceDataContract destination)
        {
            CopyTo(culture, source, destination);
        }
        public override void Copy(CultureInfo culture, PrescriptionServiceDataContract source, RxThirdPartySpecialConsiderations destination)
        {
            CopyTo(culture, source, destination);
        }
        public static void CopyTo(CultureInfo culture, PrescriptionServiceDataContract source, RxThirdPartySpecialConsiderations destination)
        {
            destination.SpecialConsiderations = PharmacyConverterBaseWithoutEmptyCtor<RxThirdPartySpecialConsiderations, PrescriptionServiceDataContract>.CloneArray(source.PrescriptionServiceSpecific.SpecialConsiderations);
            // The contract's card array is handed to CloneArray as is; this direction has no null
            // check.
            destination.ApplicableCoverageCards = PharmacyConverterBaseWithoutEmptyCtor<RxThirdPartySpecialConsiderations, PrescriptionServiceDataContract>.CloneArray(source.PrescriptionServiceSpecific.ApplicablePatientCards);
        }
        public static void CopyTo(CultureInfo culture, RxThirdPartySpecialConsiderations source, PrescriptionServiceDataContract destination)
        {
            destination.PrescriptionServiceSpecific.SpecialConsiderations = PharmacyConverterBaseWithoutEmptyCtor<RxThirdPartySpecialConsiderations, PrescriptionServiceDataContract>.CloneArray(source.SpecialConsiderations);
            // A null ApplicableCoverageCards becomes an empty PatientCardDataContract array on the
            // contract instead of null. Otherwise the collection is materialized with LINQ ToArray
            // before it is passed to CloneArray.
            destination.PrescriptionServiceSpecific.ApplicablePatientCards = (source.ApplicableCoverageCards != null)
                ? PharmacyConverterBaseWithoutEmptyCtor<RxThirdPartySpecialConsiderations, PrescriptionServiceDataContract>.CloneArray(source.ApplicableCoverageCards.ToArray())
                : new Patient.PatientCardDataContract[] { };
        }
    }
}
