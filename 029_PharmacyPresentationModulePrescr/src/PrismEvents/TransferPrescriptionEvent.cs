/*
 * Prism event, used as its own payload, carrying the details of a prescription transfer: both
 * direction types, the contacted establishment with its fax number and location id, the contacted
 * pharmacist, a prescription count and the full and automatic flags.
 */
using Infrastructure.DataContract.CDM;
using Microsoft.Practices.Prism.Events;
using Pharmacy.DataContract.Prescription.Enum;

namespace Pharmacy.Presentation.Module.Prescription.PrismEvents
{
    public class TransferPrescriptionEvent : CompositePresentationEvent<TransferPrescriptionEvent>
    {
        public TransferType TransferType { get; set; }

        public TransferInType TransferInType { get; set; }

        public EstablishmentDataContract ContactedEstablishment { get; set; }

        public string EstablishmentFaxNumber { get; set; }

        public string EstablishmentDisLocationId { get; set; }

        public HealthProfessionalDataContract ContactedPharmacist { get; set; }

        public int? NumberOfRxToTransfer { get; set; }

        /// <summary>
        /// Kept as text rather than a number, unlike the nullable count above, so subscribers must
        /// parse it if they need a number.
        /// </summary>
        public string NumberOfTransferredRefills { get; set; }

        public bool IsFullTransfer { get; set; }

        public bool IsAutomaticTransfer { get; set; }
    }
}
