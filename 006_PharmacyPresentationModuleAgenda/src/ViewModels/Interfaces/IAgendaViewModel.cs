/*
 * Exposes the selected appointment type filter, the available appointment types, and print and
 * cancel-print actions. It also has settable visibility flags for batch time slot and locked slot
 * popups.
 */
using Infrastructure.DataContract.CDM;
using System.Collections.Generic;

namespace Pharmacy.Presentation.Module.Agenda.ViewModels.Interfaces
{
    public interface IAgendaViewModel
    {
        AppointmentTypeFilterViewModel SelectedAppointmentTypeFilter { get; }

        void CancelPrint();
        IEnumerable<AppointmentTypeDataContract> GetAppointmentTypes();
        void Print();

        bool IsBatchCreateTimeSlotVisible { get; set; }
        bool IsBatchDeleteTimeSlotVisible { get; set; }
        bool IsTimeSlotLockedPopupVisible { get; set; }
    }
}
