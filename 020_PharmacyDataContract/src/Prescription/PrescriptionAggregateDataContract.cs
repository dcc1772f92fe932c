/*
 * Holds a flat, serializable view of one prescription, including its numbers, dates, product
 * details, prescriber and dispensing history. It is a plain property bag for
 * DataContractSerializer; nothing in it computes or checks values.
 */
using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract.CDM;

namespace Pharmacy.DataContract.Prescription
{
    [DataContract]
    public class PrescriptionAggregateDataContract
    {
        [DataMember]
        public long PrescriptionId { get; set; }

        [DataMember]
        public string TxDisNumber { get; set; }

        [DataMember]
        public DateTime? ServiceDate { get; set; }

        [DataMember]
        public long RxNumber { get; set; }

        /// <summary>
        /// Sig and DecodedSig are separate strings. Nothing here derives one from the other, so
        /// callers must set both.
        /// </summary>
        [DataMember]
        public string Sig { get; set; }

        [DataMember]
        public string DecodedSig { get; set; }

        [DataMember]
        public long TxNumber { get; set; }

        [DataMember]
        public string ProductName { get; set; }

        [DataMember]
        public string ProductIdentifier { get; set; }

        [DataMember]
        public string ProductStrength { get; set; }

        [DataMember]
        public string ProductForm { get; set; }

        [DataMember]
        public decimal? QtyPrescribed { get; set; }

        /// <summary>
        /// The prescriber appears both as a nullable id here and as a full object below. The class
        /// does not keep the two in step, so either may be null while the other is set.
        /// </summary>
        [DataMember]
        public Guid? PrescriberUniqueId { get; set; }

        [DataMember]
        public Guid? PrescriptionServicePrescriberUniqueId { get; set; }

        [DataMember]
        public HealthProfessionalDataContract Prescriber { get; set; }

        [DataMember]
        public HealthProfessionalDataContract PrescriptionServicePrescriber { get; set; }

        [DataMember]
        public Guid PrescriptionServiceUniqueId { get; set; }

        [DataMember]
        public Guid? ProductUniqueId { get; set; }

        /// <summary>
        /// LastDaysSupply, LastQtyIssued and NumberOfRefills are nullable, so a null means the
        /// value was not set, distinct from zero.
        /// </summary>
        [DataMember]
        public short? LastDaysSupply { get; set; }

        [DataMember]
        public decimal? LastQtyIssued { get; set; }

        [DataMember]
        public int? NumberOfRefills { get; set; }

        [DataMember]
        public DateTime? WrittenDate { get; set; }

        [DataMember]
        public Guid PrescriptionUniqueId { get; set; }
    }
}
