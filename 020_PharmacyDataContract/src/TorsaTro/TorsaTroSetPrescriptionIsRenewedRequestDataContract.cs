/*
 * Holds the same ERar Guid, ERar prescription Guid and new prescription oid as the builder
 * variant, but derives from DataContractBase instead of a request base class.
 */
using System;

using Infrastructure.DataContract;
using Infrastructure.DataContract.Message;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.TorsaTro
{
    [DataContract]
    public class TorsaTroSetPrescriptionIsRenewedRequestDataContract : DataContractBase
    {
        [DataMember]
        public Guid ERarUniqueId { get; set; }

        [DataMember]
        public Guid ERarPrescriptionUniqueId { get; set; }

        [DataMember]
        public string PharmacyNewPrescriptionOID { get; set; }
    }
}
