/*
 * Request carrying a sequence of prescription unique ids and a RetrievePrescriptions flag on top
 * of BaseTorsaTroRequest; any IEnumerable, such as a list or array, can be assigned.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Message;

namespace Pharmacy.DataContract.TorsaTro
{
    [DataContract]
    public class TorsaTroListERarByPrescriptionRequestDataContract : BaseTorsaTroRequest
    {
        [DataMember]
        public IEnumerable<Guid> PrescriptionUniqueIds { get; set; }

        [DataMember]
        public Boolean RetrievePrescriptions { get; set; }           
    }
}
