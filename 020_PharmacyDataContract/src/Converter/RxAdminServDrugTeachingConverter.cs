/*
 * Maps DrugTeachingPrescriptionServiceUniqueId between RxAdminServDrugTeaching and a
 * PrescriptionServiceDataContract. Like the patient support program and OTC converters, it uses
 * PrescriptionServiceSpecific rather than PrescriptionSpecific. The Copy overrides forward to the
 * static CopyTo pair with the current culture, which is unused.
 */
using System.Globalization;
using Infrastructure.Common.Converter;
using Pharmacy.DataContract.Prescription;

namespace Pharmacy.DataContract.Converter
{
    public class RxAdminServDrugTeachingConverter : PharmacyConverterBase<RxAdminServDrugTeaching, PrescriptionServiceDataContract>
    {
        #region PharmacyConverterBase<RxAdminServDrugTeaching,PrescriptionServiceDataContract> Members

        public override void Copy(CultureInfo culture, RxAdminServDrugTeaching source, PrescriptionServiceDataContract destination)
        {
            CopyTo(CultureInfo.CurrentCulture, source, destination);
        }

        public override void Copy(CultureInfo culture, PrescriptionServiceDataContract source, RxAdminServDrugTeaching destination)
        {
            CopyTo(CultureInfo.CurrentCulture, source, destination);
        }

        public static void CopyTo(CultureInfo currentCulture, PrescriptionServiceDataContract source, RxAdminServDrugTeaching destination)
        {
            // Throws NullReferenceException if the source's PrescriptionServiceSpecific is null.
            destination.DrugTeachingPrescriptionServiceUniqueId = source.PrescriptionServiceSpecific.DrugTeachingPrescriptionServiceUniqueId;
        }

        public static void CopyTo(CultureInfo currentCulture, RxAdminServDrugTeaching source, PrescriptionServiceDataContract destination)
        {
            // The destination's PrescriptionServiceSpecific must already exist. Only this id is
            // written, and nothing is created.
            destination.PrescriptionServiceSpecific.DrugTeachingPrescriptionServiceUniqueId = source.DrugTeachingPrescriptionServiceUniqueId;
        }
        #endregion
    }
}
