/*
 * Pairs one prescription, by PrescriptionUniqueId, with the ERar header it belongs to, its type
 * there and whether it has a declined prescription; it is the element type of
 * TorsaTroListERarPrescriptionResponseDataContract's list.
 */
using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract.CDM;
using Pharmacy.DataContract.TorsaTro.Enum;

namespace Pharmacy.DataContract.TorsaTro
{
    [DataContract]
    public class TorsaTroERarPrescriptionHeaderResponseDataContract
    {
        [DataMember]
        public Guid PrescriptionUniqueId { get; set; }

        [DataMember]
        public TorsaTroERarPrescriptionType ERarPrescriptionType { get; set; }

        [DataMember]
        public TorsaTroERarHeaderResponseDataContract ERar { get; set; }

        [DataMember]
        public Boolean HasDeclinedPrescription { get; set; }
    }
}
