/*
 * A Prism event that is its own payload. Each Process flag sits beside a data property: saved
 * service data, an array of eco actions, an array of fax actions, one print action and a string
 * payload. WorkflowInstanceId is nullable, and RetrieveMode is a separate flag.
 */
using Microsoft.Practices.Prism.Events;
using Ixbenia.Data.RxConsultAction.Eco;
using Ixbenia.Data.RxConsultAction.Fax;
using Ixbenia.Data.RxConsultAction.Print;
using System;

namespace Pharmacy.Presentation.PrismEvent
{
    public class StashDataDocumentProfessionalServiceEvent : CompositePresentationEvent<StashDataDocumentProfessionalServiceEvent>
    {
        public Guid? WorkflowInstanceId { get; set; }
        public bool RetrieveMode { get; set; }

        public bool ProcessSavedServiceData { get; set; }
        public string SavedServiceData { get; set; }

        public bool ProcessEco { get; set; }
        public RxConsultActionEco[] RxConsultActionEcos { get; set; }

        public bool ProcessFax { get; set; }
        public RxConsultActionFax[] RxConsultActionFaxes { get; set; }

        public bool ProcessPrint { get; set; }
        public RxConsultActionPrint RxConsultActionPrint { get; set; }

        public bool ProcessPayload { get; set; }
        public string Payload { get; set; }
    }
}
