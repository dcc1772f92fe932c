/*
 * Builder request naming one ERar and one of its prescriptions by Guid, with the oid string of the
 * pharmacy's new prescription, plus CurrentUser and the connection fields.
 */
using System;
using System.Runtime.Serialization;

using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Pharmacy.DataContract.TorsaTro.Enum;

namespace Pharmacy.DataContract.TorsaTro
{
    [DataContract]
    public class TorsaTroSetPrescriptionIsRenewedRefillAuthorizationForBuilderDataContract : TorsaTroBaseElectronicRefillAuthorizationForBuilderDataContract
    {
        [DataMember]
        public Guid ERarUniqueId { get; set; }

        [DataMember]
        public Guid ERarPrescriptionUniqueId { get; set; }

        [DataMember]
        public string PharmacyNewPrescriptionOID { get; set; }
    }
}
