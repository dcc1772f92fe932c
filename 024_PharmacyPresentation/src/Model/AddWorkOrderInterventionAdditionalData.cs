/*
 * Holds a blocked flag together with a bindable collection of work order note view models.
 */
using System.Collections.ObjectModel;

namespace Pharmacy.Presentation.Model
{
    public class AddWorkOrderInterventionAdditionalData
    {
        public bool Blocked { get; set; }
        public ObservableCollection<ViewModel.WorkOrderNoteViewModel> WorkOrderNotes { get; set; }
    }
}
