/*
 * Appointment grid row for care-plan notes that reuses PatientAppointmentsGridViewItemModel and
 * changes only where edits are reported to come from.
 */
using System;
using Pharmacy.DataContract.Agenda;
using Pharmacy.DataContract.Agenda.Enum;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Container.Interface.Patient;
using Pharmacy.Presentation.Workflow;

namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    public class PatientAppointmentsCarePlanNoteGridViewItemModel : PatientAppointmentsGridViewItemModel, IPatientAppointmentsCarePlanNoteGridViewItemModel
    {
        public PatientAppointmentsCarePlanNoteGridViewItemModel(Func<IWorkflowClientController> workflowClientControllerFactory) :
            base(workflowClientControllerFactory)
        {
        }

        /// <summary>
        /// Tells the base row that editing this appointment uses the CarePlan source.
        /// </summary>
        protected override EditAppointmentSource EditAppointmentSource => EditAppointmentSource.CarePlan;
    }
}
