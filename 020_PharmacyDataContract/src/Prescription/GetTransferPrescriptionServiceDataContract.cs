/*
 * Two contracts that each pair a prescription service id with a transfer. The first names the
 * transfer by its Guid; the second carries the transfer as a DataContractBase object.
 */
using System;
using Infrastructure.DataContract;
using System.Runtime.Serialization;
using Pharmacy.DataContract.Transaction;

namespace Pharmacy.DataContract.Prescription
{
    [DataContract]
    public class GetTransferPrescriptionServiceDataContract : DataContractBase
    {
        [DataMember]
        public Guid TransferUniqueId{ get; set; }

        [DataMember]
        public Guid PrescriptionServiceUniqueId { get; set; }
    }

    [DataContract]
    public class GetTransferPrescriptionServiceParamDataContract
    {
        /// <summary>
        /// A subclass stored here must be known to the serializer, or it cannot be serialized.
        /// </summary>
        [DataMember]
        public DataContractBase TransferDataContract { get; set; }

        [DataMember]
        public Guid PrescriptionServiceUniqueId { get; set; }
    }
}
