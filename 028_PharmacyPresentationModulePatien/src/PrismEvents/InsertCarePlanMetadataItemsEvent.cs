/*
 * Self-typed Prism event carrying a view-model drag-and-drop info object that describes care plan
 * metadata items to insert.
 */
using Microsoft.Practices.Prism.Events;
using Pharmacy.Presentation.Module.Patient.ViewModels;

namespace Pharmacy.Presentation.Module.Patient.PrismEvents
{
    public class InsertCarePlanMetadataItemsEvent : CompositePresentationEvent<InsertCarePlanMetadataItemsEvent>
    {
        public PatientCarePlanMetadataItemDragDropInfo DragDropInfo { get; set; }
    }
}
