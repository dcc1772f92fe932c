/*
 * IsRequired makes DataContractSerializer reject a message that lacks either member, and Order
 * places BirthDate before RxNumber in the serialized form.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;


namespace Pharmacy.DataContract.TorsaTro
{
    [DataContract]
    public class TorsaTroGetPmsPrescriptionsRequestDataContract
    {
        [DataMember(Order = 0, IsRequired = true)]
        public DateTime BirthDate { get; set; }

        [DataMember(Order = 1, IsRequired = true)]
        public List< string > RxNumber { get; set; }
    }
}
