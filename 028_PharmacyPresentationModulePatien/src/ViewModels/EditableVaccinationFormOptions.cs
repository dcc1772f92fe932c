/*
 * Plain mutable holder that groups a patient, a vaccination form type, a copy count and the form
 * data, with no logic linking them.
 */
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Printing;
using Pharmacy.DataContract.Printing.Enum;

namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    public class EditableVaccinationFormOptions
    {
        public PatientDataContract Patient { get; set; }

        public VaccinationFormType VaccinationFormType { get; set; }

        /// <summary>
        /// Nothing here checks the range, so zero or negative counts are kept as set.
        /// </summary>
        public int NumberOfCopies { get; set; }

        public VaccinationFormDataContract VaccinationForm { get; set; }
    }
}
