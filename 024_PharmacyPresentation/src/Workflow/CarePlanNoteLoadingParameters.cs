/*
 * Plain carrier for the IDs and flags used when loading a care plan note.
 */
using System;

namespace Pharmacy.Presentation.Workflow
{
    public class  CarePlanNoteLoadingParameters
    {
        public Guid PatientUniqueId { get; set; }
        public Guid CarePlanNoteUniqueId { get; set; }
        public bool SelectGroup { get; set; }
        public bool IsReadOnly { get; set; }        
    }
}
