/*
 * Records a prescription service's ingestion state and date together with its id, in a form that
 * is serializable and copyable through Clone.
 */
using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Enum;

namespace Pharmacy.DataContract.Prescription
{
    [DataContract]
    public class PrescriptionServiceIngestionDataContract : DataContractBase, ICloneable
    {
        [DataMember]
        public IngestionState IngestionState { get; set; }

        [DataMember]
        public DateTime? IngestionDate { get; set; }

        /// <summary>
        /// A data member, so the id is kept across serialization, and Clone copies it.
        /// </summary>
        [DataMember]
        public long PrescriptionServiceId { get; set; }

        /// <summary>
        /// Returns a new instance with the three own members copied. Anything from DataContractBase
        /// is left as a freshly built instance has it. The date and id are value types, so the copy
        /// shares nothing with the original through them.
        /// </summary>
        public object Clone()
        {
            return new PrescriptionServiceIngestionDataContract
            {
                IngestionState = IngestionState,
                IngestionDate = IngestionDate,
                PrescriptionServiceId = PrescriptionServiceId
            };
        }
    }
}
