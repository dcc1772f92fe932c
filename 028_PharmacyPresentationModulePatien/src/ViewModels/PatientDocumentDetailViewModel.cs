/*
 * Wraps one patient document detail record for display and exposes its prescription number as an
 * eight-digit string built through RxNumber.
 */
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Prescription;
using Pharmacy.Presentation.Container;

namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    public class PatientDocumentDetailViewModel : ContainerViewModel
    {
        public PatientDocumentDetailDataContract PatientDocumentDetailDataContract { get; set; }

        public PatientDocumentDetailViewModel(PatientDocumentDetailDataContract patientDocumentDetailDataContract) : base(typeof(PatientDocumentDetailViewModel).Name)
        {
            PatientDocumentDetailDataContract = patientDocumentDetailDataContract;
        }

        /// <summary>
        /// This is computed on each read from whatever contract the property currently holds, and
        /// is not cached.
        /// </summary>
        public string RxNumber => new RxNumber(PatientDocumentDetailDataContract.PrescriptionRxNumber).To8DigitsString();
    }
}
