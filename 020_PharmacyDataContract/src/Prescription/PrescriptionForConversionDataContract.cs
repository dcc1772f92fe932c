/*
 * Bundles the data used to convert one prescription: the prescription, its status details, its
 * services, transfers, external undo events and scheduled transactions. ToDataContractBase exposes
 * its identity, Clone copies part of it in depth, and Equals compares its prescription content
 * with another prescription.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Infrastructure.DataContract;
using Pharmacy.DataContract.Transaction;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Prescription.Enum;

namespace Pharmacy.DataContract.Prescription
{
    [DataContract]
    public class PrescriptionForConversionDataContract : DataContractBase, ICloneable
    {
        [DataMember]
        public PrescriptionDataContract Prescription { get; set; }

        [DataMember]
        public RxStatus RxStatus { get; set; }

        [DataMember]
        public Guid? RxStatusDetail { get; set; }

        [DataMember]
        public DateTime? RxStatusDateTime { get; set; }

        [DataMember]
        public Guid? RxStatusPrescriber { get; set; }

        [DataMember]
        public List<PrescriptionServiceDataContract> PrescriptionServices { get; set; }

        [DataMember]
        public List<TransferDataContract> Transfers { get; set; }

        [DataMember]
        public List<ExternalUndoEventDataContract> ExternalUndoEvents { get; set; }

        [DataMember]
        public List<ScheduledTransactionDataContract> ScheduledTransactions { get; set; }

        [DataMember]
        public int? QtyPrescribedFromTransfer { get; set; }
        
        [DataMember]
        public DateTime? CompleteTransferOutDate { get; set; }

        /// <summary>
        /// Wraps the id and unique id of PrescriptionSpecific in a new base contract. It returns
        /// null when Prescription or its PrescriptionSpecific is null, so callers must handle a
        /// null result.
        /// </summary>
        public override DataContractBase ToDataContractBase()
        {
            if (Prescription != null && Prescription.PrescriptionSpecific != null)
            {
                return new DataContractBase(Prescription.PrescriptionSpecific.Id,
                                            Prescription.PrescriptionSpecific.UniqueId);
            }
            return null;
        }

        /// <summary>
        /// Prescription, its Common and PrescriptionSpecific, PrescriptionServices and Transfers
        /// must be non-null, because each is dereferenced without a check. Only the prescription,
        /// services, transfers and undo events reach the copy; the status members,
        /// ScheduledTransactions, QtyPrescribedFromTransfer and CompleteTransferOutDate keep their
        /// defaults.
        /// </summary>
        public object Clone()
        {
            // On copie non pas la référence de l'objet passé en paramêtre mais la valeur de l'objet
            var prescription = new PrescriptionDataContract
                                   {
                                       Id = this.Prescription.Id, 
                                       UniqueId = this.Prescription.UniqueId,
                                       Common =
                                           (PrescriptionServiceCommonDataContract)this.Prescription.Common.Clone(),
                                        PrescriptionSpecific = 
                                            (PrescriptionSpecificDataContract)this.Prescription.PrescriptionSpecific.Clone(),
                                   };
            // Each service is cloned, so both the list and its items are new; an empty list gives
            // an empty list.
            var prescriptionServices = PrescriptionServices.Select(service => (PrescriptionServiceDataContract) service.Clone()).ToList();

            var transfers = Transfers.Select(t => (TransferDataContract)t.Clone()).ToList();

            List<ExternalUndoEventDataContract> externalUndoEvents = null;
            // Undo events are optional: a null list stays null in the copy rather than becoming an
            // empty one.
            if (ExternalUndoEvents != null)
            {   
                externalUndoEvents = ExternalUndoEvents.Select(e => (ExternalUndoEventDataContract)e.Clone()).ToList();
            }
            var result = new PrescriptionForConversionDataContract()
            {
                Prescription = prescription,
                PrescriptionServices = prescriptionServices,
                Transfers = transfers,
                ExternalUndoEvents = externalUndoEvents
            };
            return result;
        }

        /// <summary>
        /// This overload takes a PrescriptionDataContract and does not override object.Equals, so
        /// == and hash-based collections ignore it. It compares only PrescriptionSpecific and
        /// Common, and both sides must be non-null.
        /// </summary>
        public bool Equals(PrescriptionDataContract prescription)
        {
            return Prescription.PrescriptionSpecific.Equals(prescription.PrescriptionSpecific)
                   && Prescription.Common.Equals(prescription.Common);
        }
    }
}
