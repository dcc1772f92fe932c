/*
 * Maps PatientSupportProgramPrescriptionServiceUniqueId between RxAdminServPatientSupportProgram
 * and the PrescriptionServiceSpecific part of a PrescriptionServiceDataContract. The Copy
 * overrides forward to the static CopyTo methods with CultureInfo.CurrentCulture, which goes
 * unused. Each direction copies just this id, so every other field of either object stays as it
 * was.
 */
using System.Globalization;
using Infrastructure.Common.Converter;
using Pharmacy.DataContract.Prescription;

namespace Pharmacy.DataContract.Converter
{
    public class RxAdminServPatientSupportProgramConverter : PharmacyConverterBase<RxAdminServPatientSupportProgram, PrescriptionServiceDataContract>
    {
        #region PharmacyConverterBase<RxAdminServPatientSupportProgram,PrescriptionServiceDataContract> Members

        public override void Copy(CultureInfo culture, RxAdminServPatientSupportProgram source, PrescriptionServiceDataContract destination)
        {
            CopyTo(CultureInfo.CurrentCulture, source, destination);
        }

        public override void Copy(CultureInfo culture, PrescriptionServiceDataContract source, RxAdminServPatientSupportProgram destination)
        {
            CopyTo(CultureInfo.CurrentCulture, source, destination);
        }

        public static void CopyTo(CultureInfo currentCulture, PrescriptionServiceDataContract source, RxAdminServPatientSupportProgram destination)
        {
            // The source's PrescriptionServiceSpecific must be non-null, or the read throws
            // NullReferenceException.
            destination.PatientSupportProgramPrescriptionServiceUniqueId = source.PrescriptionServiceSpecific.PatientSupportProgramPrescriptionServiceUniqueId;
        }

        public static void CopyTo(CultureInfo currentCulture, RxAdminServPatientSupportProgram source, PrescriptionServiceDataContract destination)
        {
            // The destination's PrescriptionServiceSpecific is not created here and must already
            // exist before the copy.
            destination.PrescriptionServiceSpecific.PatientSupportProgramPrescriptionServiceUniqueId = source.PatientSupportProgramPrescriptionServiceUniqueId;
        }
        #endregion
    }
}
