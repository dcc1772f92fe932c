/*
 * Contract for one grid row over a patient appointment summary, exposing nullable identifiers for
 * the patient and the prescription.
 */
using System;
using Infrastructure.Interface;
using Pharmacy.DataContract.Agenda;
using Pharmacy.DataContract.Patient;

namespace Pharmacy.Presentation.Container.Interface.Patient
{
    public interface IPatientVaccinationsGridViewItemModel : IGridViewItemModel<PatientAppointmentSummaryDataContract>
    {
        void SetCurrentTaskItemDataContract(PatientAppointmentSummaryDataContract taskItem);
        Guid? PatientUniqueId { get; }
        Guid? PrescriptionRxUniqueId { get; }
    }
}
