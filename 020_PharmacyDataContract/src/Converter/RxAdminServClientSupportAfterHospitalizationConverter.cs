/*
 * Maps CareServiceAfterHospitalizationReasons between RxAdminServClientSupportAfterHospitalization
 * and the PrescriptionSpecific part of a PrescriptionServiceDataContract. Both Copy overrides pass
 * CultureInfo.CurrentCulture to the static CopyTo methods. Those methods ignore the culture and
 * copy only that one property, leaving everything else on either object as it was.
 */
using System.Globalization;
using Infrastructure.Common.Converter;
using Pharmacy.DataContract.Prescription;

namespace Pharmacy.DataContract.Converter
{
    public class RxAdminServClientSupportAfterHospitalizationConverter : PharmacyConverterBase<RxAdminServClientSupportAfterHospitalization, PrescriptionServiceDataContract>
    {
        #region PharmacyConverterBase<RxAdminServClientSupportAfterHospitalization,PrescriptionServiceDataContract> Members

        public override void Copy(CultureInfo culture, RxAdminServClientSupportAfterHospitalization source, PrescriptionServiceDataContract destination)
        {
            CopyTo(CultureInfo.CurrentCulture, source, destination);
        }

        public override void Copy(CultureInfo culture, PrescriptionServiceDataContract source, RxAdminServClientSupportAfterHospitalization destination)
        {
            CopyTo(CultureInfo.CurrentCulture, source, destination);
        }

        public static void CopyTo(CultureInfo currentCulture, PrescriptionServiceDataContract source, RxAdminServClientSupportAfterHospitalization destination)
        {
            // The source's PrescriptionSpecific must be non-null, or this read throws
            // NullReferenceException. The reasons value is assigned directly, not cloned.
            destination.CareServiceAfterHospitalizationReasons = source.PrescriptionSpecific.CareServiceAfterHospitalizationReasons;
        }

        public static void CopyTo(CultureInfo currentCulture, RxAdminServClientSupportAfterHospitalization source, PrescriptionServiceDataContract destination)
        {
            // In this direction, the destination's PrescriptionSpecific must already exist,
            // because it is written into and never created.
            destination.PrescriptionSpecific.CareServiceAfterHospitalizationReasons = source.CareServiceAfterHospitalizationReasons;
        }
        #endregion
    }
}
