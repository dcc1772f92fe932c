/*
 * Maps EmergencyDrugProductPackUniqueId between RxAdminServEmergencyDrugAdministration and the
 * PrescriptionSpecific part of a PrescriptionServiceDataContract. Both Copy overrides forward to
 * the static CopyTo methods with CultureInfo.CurrentCulture, which those methods ignore. Each
 * direction copies this single id and nothing else.
 */
using System.Globalization;
using Infrastructure.Common.Converter;
using Pharmacy.DataContract.Prescription;

namespace Pharmacy.DataContract.Converter
{
    public class RxAdminServEmergencyDrugAdministrationConverter : PharmacyConverterBase<RxAdminServEmergencyDrugAdministration, PrescriptionServiceDataContract>
    {
        #region PharmacyConverterBase<RxAdminServEmergencyDrugAdministration,PrescriptionServiceDataContract> Members

        public override void Copy(CultureInfo culture, RxAdminServEmergencyDrugAdministration source, PrescriptionServiceDataContract destination)
        {
            CopyTo(CultureInfo.CurrentCulture, source, destination);
        }

        public override void Copy(CultureInfo culture, PrescriptionServiceDataContract source, RxAdminServEmergencyDrugAdministration destination)
        {
            CopyTo(CultureInfo.CurrentCulture, source, destination);
        }

        public static void CopyTo(CultureInfo currentCulture, PrescriptionServiceDataContract source, RxAdminServEmergencyDrugAdministration destination)
        {
            // The source must carry a PrescriptionSpecific object, or this read throws
            // NullReferenceException.
            destination.EmergencyDrugProductPackUniqueId = source.PrescriptionSpecific.EmergencyDrugProductPackUniqueId;
        }

        public static void CopyTo(CultureInfo currentCulture, RxAdminServEmergencyDrugAdministration source, PrescriptionServiceDataContract destination)
        {
            // PrescriptionSpecific is written into, never created, so the destination must already
            // carry one.
            destination.PrescriptionSpecific.EmergencyDrugProductPackUniqueId = source.EmergencyDrugProductPackUniqueId;
        }
        #endregion
    }
}
