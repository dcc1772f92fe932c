/*
 * Adds an extension method that turns a reminder and a patient into contact info entries.
 */
using System.Collections.Generic;
using Pharmacy.DataContract.Patient;

namespace Pharmacy.DataContract.Agenda
{
    public static class PatientAppointmentReminderDataContractExtensions
    {
        public static IEnumerable<ContactInfoEntryDataContract> NotificationEntries(this PatientAppointmentReminderDataContract appointmentReminder, PatientDataContract patient)
        {
            // If either argument is null, an empty array is returned instead of null, so callers
            // can enumerate the result without a check; otherwise the work passes to the
            // NotificationEntries extension on the bool flag.
            if (appointmentReminder == null || patient == null)
            {
                return new ContactInfoEntryDataContract[0];
            }

            return appointmentReminder.UsePatientEmailForCommunication.NotificationEntries(appointmentReminder.AppointmentCommunications, patient);
        }
    }
}
