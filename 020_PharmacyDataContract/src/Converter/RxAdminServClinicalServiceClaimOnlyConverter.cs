/*
 * Maps the clinical-service sub type, its unique id and the reference product pack id between
 * RxAdminServClinicalServiceClaimOnly and the PrescriptionSpecific part of a
 * PrescriptionServiceDataContract. The Copy overrides forward to the static CopyTo pair with
 * CultureInfo.CurrentCulture, which is never used. Each direction copies the same three properties
 * and leaves every other field alone.
 */
using System.Globalization;
using Infrastructure.Common.Converter;
using Pharmacy.DataContract.Prescription;

namespace Pharmacy.DataContract.Converter
{
    public class RxAdminServClinicalServiceClaimOnlyConverter : PharmacyConverterBase<RxAdminServClinicalServiceClaimOnly, PrescriptionServiceDataContract>
    {
        #region PharmacyConverterBase<RxAdminServClinicalServiceClaimOnly,PrescriptionServiceDataContract> Members

        public override void Copy(CultureInfo culture, RxAdminServClinicalServiceClaimOnly source, PrescriptionServiceDataContract destination)
        {
            CopyTo(CultureInfo.CurrentCulture, source, destination);
        }

        public override void Copy(CultureInfo culture, PrescriptionServiceDataContract source, RxAdminServClinicalServiceClaimOnly destination)
        {
            CopyTo(CultureInfo.CurrentCulture, source, destination);
        }

        public static void CopyTo(CultureInfo currentCulture, PrescriptionServiceDataContract source, RxAdminServClinicalServiceClaimOnly destination)
        {
            // All three values are read from the source's PrescriptionSpecific, which must not be
            // null, or the first read throws NullReferenceException.
            destination.ClinicalServiceSubTypeUniqueId = source.PrescriptionSpecific.ClinicalServiceSubTypeUniqueId;
            destination.ClinicalServiceSubType = source.PrescriptionSpecific.ClinicalServiceSubType;
            destination.ClinicalServiceReferenceProductPackUniqueId = source.PrescriptionSpecific.ClinicalServiceReferenceProductPackUniqueId;
        }

        public static void CopyTo(CultureInfo currentCulture, RxAdminServClinicalServiceClaimOnly source, PrescriptionServiceDataContract destination)
        {
            // The destination's PrescriptionSpecific must exist beforehand. Only its three
            // properties are overwritten, and it is never created here.
            destination.PrescriptionSpecific.ClinicalServiceSubTypeUniqueId = source.ClinicalServiceSubTypeUniqueId;
            destination.PrescriptionSpecific.ClinicalServiceSubType = source.ClinicalServiceSubType;
            destination.PrescriptionSpecific.ClinicalServiceReferenceProductPackUniqueId = source.ClinicalServiceReferenceProductPackUniqueId;
        }
        #endregion
    }
}
