/*
 * Maps the list of OTC pharmaceutical assessment prescription service ids between
 * RxAdminServPharmaceuticalAssessmentOTC and the PrescriptionServiceSpecific part of a
 * PrescriptionServiceDataContract. It is the only RxAdminServ converter here that passes its value
 * through CloneGuidList instead of assigning it, and it does so in both directions. The Copy
 * overrides forward to the static CopyTo methods with CultureInfo.CurrentCulture, which is not
 * read.
 */
using System.Globalization;
using Infrastructure.Common.Converter;
using Pharmacy.DataContract.Prescription;

namespace Pharmacy.DataContract.Converter
{
    public class RxAdminServPharmaceuticalAssessmentOTCConverter : PharmacyConverterBase<RxAdminServPharmaceuticalAssessmentOTC, PrescriptionServiceDataContract>
    {
        #region PharmacyConverterBase<RxAdminServPharmaceuticalAssessmentOTC,PrescriptionServiceDataContract> Members

        public override void Copy(CultureInfo culture, RxAdminServPharmaceuticalAssessmentOTC source, PrescriptionServiceDataContract destination)
        {
            CopyTo(CultureInfo.CurrentCulture, source, destination);
        }

        public override void Copy(CultureInfo culture, PrescriptionServiceDataContract source, RxAdminServPharmaceuticalAssessmentOTC destination)
        {
            CopyTo(CultureInfo.CurrentCulture, source, destination);
        }

        public static void CopyTo(CultureInfo currentCulture, PrescriptionServiceDataContract source, RxAdminServPharmaceuticalAssessmentOTC destination)
        {
            // The source's PrescriptionServiceSpecific must be set, or this read throws
            // NullReferenceException.
            destination.PharmaceuticalAssessmentOTCListPrescriptionServiceUniqueId = CloneGuidList(source.PrescriptionServiceSpecific.PharmaceuticalAssessmentOTCListPrescriptionServiceUniqueId);
        }

        public static void CopyTo(CultureInfo currentCulture, RxAdminServPharmaceuticalAssessmentOTC source, PrescriptionServiceDataContract destination)
        {
            // The destination's PrescriptionServiceSpecific must already exist. It receives the
            // list returned by CloneGuidList rather than the source's list reference.
            destination.PrescriptionServiceSpecific.PharmaceuticalAssessmentOTCListPrescriptionServiceUniqueId = CloneGuidList(source.PharmaceuticalAssessmentOTCListPrescriptionServiceUniqueId);
        }
        #endregion
    }
}
