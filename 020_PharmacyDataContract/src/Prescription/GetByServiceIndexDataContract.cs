using System;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Prescription
{
    /// <summary>
    /// Représente les info nécessaires pour obtenir un service via sont index (numéro de service).
    /// </summary>
    [DataContract]
    public class GetByServiceIndexDataContract
    {
        /// <summary>
        /// Numéro de prescription Rx
        /// </summary>
        [DataMember]
        public long PrescriptionRxId { get; set; }

        /// <summary>
        /// Index du service.
        /// </summary>
        [DataMember]
        public long ServiceIndex { get; set; }

        /// <summary>
        /// Rx unique ID
        /// </summary>
        [DataMember]
        public Guid RxUniqueId { get; set; }
    }
}
