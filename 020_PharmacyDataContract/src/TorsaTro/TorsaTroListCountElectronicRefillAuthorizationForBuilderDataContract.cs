/*
 * Builder request with a nullable PatientUniqueId and an array of ERar states as criteria, plus
 * the inherited CurrentUser and connection fields.
 */
using System;
using System.Runtime.Serialization;

using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Pharmacy.DataContract.TorsaTro.Enum;

namespace Pharmacy.DataContract.TorsaTro
{
    [DataContract]
    public class TorsaTroListCountElectronicRefillAuthorizationForBuilderDataContract : TorsaTroBaseElectronicRefillAuthorizationForBuilderDataContract
    {
        [DataMember]
        public Guid? PatientUniqueId { get; set; }

        [DataMember]
        public TorsaTroERarState[] States { get; set; }
    }
}
