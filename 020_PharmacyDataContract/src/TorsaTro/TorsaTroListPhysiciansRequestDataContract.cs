/*
 * Request carrying physician licence strings in FilterPhysiciansLicense, built directly on
 * BaseTorsaTroRequest.
 */
using Infrastructure.DataContract.Message;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.TorsaTro
{
    [DataContract]
    public class TorsaTroListPhysiciansRequestDataContract : BaseTorsaTroRequest
    {
        [DataMember]
        public List<String> FilterPhysiciansLicense { get; set; }
    }
}
