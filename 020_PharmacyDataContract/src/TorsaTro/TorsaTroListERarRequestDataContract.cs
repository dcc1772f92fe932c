/*
 * Filters are a nullable patient Guid and an array of TorsaTroERarState values, with the same
 * members as the count request.
 */
using Pharmacy.DataContract.TorsaTro.Enum;
using Infrastructure.DataContract.Message;
using System;
using System.Runtime.Serialization;


namespace Pharmacy.DataContract.TorsaTro
{
    [DataContract]
    public class TorsaTroListERarRequestDataContract : TorsaTroBaseRequestDataContract
    {
        [DataMember]
        public Guid? PatientUniqueId { get; set; }

        [DataMember]
        public TorsaTroERarState[] States { get; set; }
    }
}
