/*
 * Pairs an appointment reminder value with a description and requires equality comparison between
 * reminders.
 */
using Infrastructure.DataContract.Enum;
using System;

namespace Pharmacy.Presentation.Module.Agenda.ViewModels.Interfaces
{
    public interface IReminder : IEquatable<IReminder>
    {
        AppointmentReminders AppointmentReminders { get; set; }

        string Description { get; set; }
    }
}
