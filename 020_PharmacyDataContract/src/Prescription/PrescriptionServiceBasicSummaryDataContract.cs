using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract;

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

        #region Methods

        /// <summary>
        /// Copies the identity and the values of this part from the source.
        /// </summary>
        public void CopyFrom(PrescriptionServiceBasicSummaryDataContract prescriptionServiceBasicSummary)
        {
            Id = prescriptionServiceBasicSummary.Id;
            UniqueId = prescriptionServiceBasicSummary.UniqueId;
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
