/*
 * A Prism aggregator event whose payload type is the event class itself, so a publisher fills one
 * instance's properties and passes it as the payload. It carries the kind, subtype and source of
 * the service to create, plus optional product, health professional and prescription details.
 */
namespace Pharmacy.Presentation.Module.ProfessionalService.PrismEvents
{
    using System;
    using Infrastructure.DataContract.CDM;
    using Infrastructure.DataContract.ProfessionalService;
    using Infrastructure.DataContract.ProfessionalService.Enum;
    using Microsoft.Practices.Prism.Events;
    using Pharmacy.DataContract.ProfessionalService;
    using Pharmacy.Presentation.Model;

    public class CreateProfessionalServiceEvent : CompositePresentationEvent<CreateProfessionalServiceEvent>
    {
        public ProfessionalServiceType ServiceType { get; set; }
        /// <summary>
        /// The identifiers and RxNumber are nullable, so a subscriber can tell an unset value from
        /// a real one.
        /// </summary>
        public Guid? ProductUniqueId { get; set; }
        public Guid? HealthProfessionalUniqueId { get; set; }
        public Guid? PrescriptionUniqueId { get; set; }
        public long? RxNumber { get; set; }
        public bool IsElectronicRx { get; set; }
        /// <summary>
        /// These Dis-prefixed members hold full data contracts and a text prescription number,
        /// beside the plain identifiers above.
        /// </summary>
        public ProductDataContract DisProduct { get; set; }
        public HealthProfessionalDataContract DisHealthProfessional { get; set; }
        public string DisRxNumber { get; set; }
        public bool IsDisRx { get; set; }
        /// <summary>
        /// Prescription services arrive as plain identifiers here and as
        /// VigilancePortalPrescriptionService objects in the last property.
        /// </summary>
        public Guid[] SelectedPrescriptionServices { get; set; }
        public ProfessionalServiceSource ProfessionalServiceSource { get; set; }
        public ProfessionalServiceSubtype ServiceSubtype{ get; set;}
        /// <summary>
        /// The service's payload, e.g. an administrative service's type.
        /// </summary>
        public string Payload { get; set; }
        public VigilancePortalPrescriptionService[] SelectedElectronicPrescriptionServices { get; set; }
    }
}
