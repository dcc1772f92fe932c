/*
 * Carries the inputs for showing an appointment window: the EditAppointmentSource, the patient,
 * and related prescription, clinical service, care plan note, vaccination booster and appointment
 * type objects; nothing here is serialized or validated.
 */
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Enum;
using Pharmacy.DataContract.Agenda.Enum;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.ProfessionalService;

namespace Pharmacy.DataContract.Common
{
    public class ShowAppointmentWindowParamDataContract
    {
        public EditAppointmentSource EditAppointmentSource { get; set; }
        public PatientDataContract Patient { get; set; }
        public PrescriptionServiceDataContract Prescription { get; set; }
        public ProfessionalServiceDataContract ClinicalService { get; set; }
        public CarePlanNoteDataContract CarePlanNote { get; set; }
        public VaccinationBoosterDataContract VaccinationBooster { get; set; }
        public AppointmentTypeDataContract FullAppointmentType { get; set; }
        /// <summary>
        /// Unlike FullAppointmentType, this holds only the enum value, and it is nullable so that
        /// 'not chosen' stays distinct; nothing keeps the two in step.
        /// </summary>
        public AppointmentType? AppointmentType { get; set; }
        public AppointmentCommunicationMethod? AppointmentCommunicationMethod { get; set; }
    }
}
