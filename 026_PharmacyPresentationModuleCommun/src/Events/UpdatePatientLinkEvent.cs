/*
 * Prism event that carries whether a patient is being attached or detached, along with the
 * patient's optional unique id and name.
 */
namespace Pharmacy.Presentation.Module.Communications.Events
{
    using System;

    using Microsoft.Practices.Prism.Events;

    public class UpdatePatientLinkEvent : CompositePresentationEvent<UpdatePatientLinkEvent>
    {
        public bool IsAttachingPatient { get; set; }

        public Guid? PatientUniqueId { get; set; }

        public string PatientName { get; set; }
    }

}
