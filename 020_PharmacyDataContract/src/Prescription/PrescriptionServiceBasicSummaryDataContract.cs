using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Enum;

namespace Pharmacy.DataContract.Prescription
{
    /// <summary>
    /// The identifying part of a prescription service summary, shared by the summaries of the
    /// service lists.
    /// </summary>
    [DataContract]
    public class PrescriptionServiceBasicSummaryDataContract : DataContractBase, ICloneable
    {
        #region Constructors

        public PrescriptionServiceBasicSummaryDataContract()
        {
        }

        public PrescriptionServiceBasicSummaryDataContract(Guid uniqueId) : base(uniqueId)
        {
        }

        #endregion

        #region Properties

        [DataMember]
        public Guid PrescriptionUniqueId { get; set; }

        [DataMember]
        public Guid PrescriptionIdentifier { get; set; }

        [DataMember]
        public RxNumber RxNumber { get; set; }

        [DataMember]
        public TxNumber TxNumber { get; set; }

        /// <summary>
        /// Null while the service is deferred.
        /// </summary>
        [DataMember]
        public DateTime? ServiceDate { get; set; }

        [DataMember]
        public DateTime WrittenDate { get; set; }

        [DataMember]
        public PrescriptionAttribute Attribute { get; set; }

        [DataMember]
        public RxLegalStatus RxLegalStatus { get; set; }

        [DataMember]
        public string MedicationName { get; set; }

        [DataMember]
        public long? LastPrescriptionServiceId { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// Copies the identity and the values of this part from the source.
        /// </summary>
        public void CopyFrom(PrescriptionServiceBasicSummaryDataContract prescriptionServiceBasicSummary)
        {
            Id = prescriptionServiceBasicSummary.Id;
            UniqueId = prescriptionServiceBasicSummary.UniqueId;
            PrescriptionUniqueId = prescriptionServiceBasicSummary.PrescriptionUniqueId;
            PrescriptionIdentifier = prescriptionServiceBasicSummary.PrescriptionIdentifier;
            RxNumber = prescriptionServiceBasicSummary.RxNumber;
            TxNumber = prescriptionServiceBasicSummary.TxNumber;
            ServiceDate = prescriptionServiceBasicSummary.ServiceDate;
            WrittenDate = prescriptionServiceBasicSummary.WrittenDate;
            Attribute = prescriptionServiceBasicSummary.Attribute;
            RxLegalStatus = prescriptionServiceBasicSummary.RxLegalStatus;
            MedicationName = prescriptionServiceBasicSummary.MedicationName;
            LastPrescriptionServiceId = prescriptionServiceBasicSummary.LastPrescriptionServiceId;
        }

        public virtual object Clone()
        {
            var clone = new PrescriptionServiceBasicSummaryDataContract();
            clone.CopyFrom(this);
            return clone;
        }

        #endregion
    }
}
