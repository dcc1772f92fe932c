/*
 * Picks one of three item styles for the batch time-slot appointment type list from the item's
 * level flags. The flags are checked in the order 1, 2, 3, so the first true flag wins. Any other
 * item type, or an item with no flag set, gets the Level 1 style.
 */
using System.Windows;
using System.Windows.Controls;
using Pharmacy.Presentation.Module.Agenda.ViewModels;

namespace Pharmacy.Presentation.Module.Agenda.Views
{
    public class AppointmentTypeStyleSelector : StyleSelector
    {
        public Style AppointmentTypeLevel1ItemStyle { get; set; }
        public Style AppointmentTypeLevel2ItemStyle { get; set; }
        public Style AppointmentTypeLevel3ItemStyle { get; set; }

        #region [ Overrided Methods ]
        public override Style SelectStyle(
            object item,
            DependencyObject container
        )
        {
            if (item is AppointmentTypeCommunicationMethodBatchTimeSlotViewModel)
            {
                var batchAppointmentSlot = item as AppointmentTypeCommunicationMethodBatchTimeSlotViewModel;

                if (batchAppointmentSlot.IsLevel1)
                    return AppointmentTypeLevel1ItemStyle;

                if (batchAppointmentSlot.IsLevel2)
                    return AppointmentTypeLevel2ItemStyle;

                if (batchAppointmentSlot.IsLevel3)
                    return AppointmentTypeLevel3ItemStyle;
            }

            // Also reached by batch items whose three level flags are all false.
            return AppointmentTypeLevel1ItemStyle;
        }
        #endregion
    }
}
