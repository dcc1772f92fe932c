/*
 * Has the same members as TorsaTroListERarRequestDataContract: a nullable patient Guid and an
 * array of TorsaTroERarState values, kept as a separate type.
 */
using Pharmacy.DataContract.TorsaTro.Enum;
using Infrastructure.DataContract.Message;
using System;
using System.Runtime.Serialization;


namespace Pharmacy.DataContract.TorsaTro
{
    [DataContract]
    public class TorsaTroListCountERarRequestDataContract : TorsaTroBaseRequestDataContract
    {
        [DataMember]
        public Guid? PatientUniqueId { get; set; }

        [DataMember]
        public TorsaTroERarState[] States { get; set; }
    }
}
