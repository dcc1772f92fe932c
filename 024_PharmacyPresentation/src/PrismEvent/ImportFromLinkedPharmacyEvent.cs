/*
 * Prism event that is its own payload, gathering the choices and targets of an import into one
 * settable record that a publisher fills before publishing.
 */
using Infrastructure.DataContract.CDM;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Prescription;
using Microsoft.Practices.Prism.Events;
using System;

namespace Pharmacy.Presentation.PrismEvent
{
    public class ImportFromLinkedPharmacyEvent : CompositePresentationEvent<ImportFromLinkedPharmacyEvent>
    {
        public bool Cancel { get; set; }
        public bool IsFullTransfer { get; set; }
        /// <summary>
        /// The refill count is a string, so any parsing into a number is left to the code that
        /// reads it.
        /// </summary>
        public string NumberOfTransferredRefills { get; set; }
        public bool ImportAsDeferred { get; set; }

        public PatientDataContract PatientToImport { get; set; }
        public PrescriptionServicesDataContract PrescriptionServices { get; set; }
        public EstablishmentDataContract TargetEstablishment { get; set; }
        /// <summary>
        /// The target patient id is a non-nullable Guid while the current patient id below is
        /// nullable, so only the latter can be absent.
        /// </summary>
        public Guid TargetPatientUniqueId { get; set; }
        public string TargetId { get; set; }
        public Guid? CurrentPatientUniqueId { get; set; }
        public PatientDataContract SelectedPatient { get; set; }
        /// <summary>
        /// A short, so the page size is limited to 32767.
        /// </summary>
        public short SearchPatientPageSize { get; set; }
    }
}
