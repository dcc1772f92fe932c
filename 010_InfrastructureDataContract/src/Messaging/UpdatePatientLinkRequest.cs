/*
 * Request linking the listed message ids to a patient by unique id and name; the id is nullable,
 * so it can be sent as null.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.Messaging
{
    [DataContract]
    public class UpdatePatientLinkRequest
    {
        [DataMember]
        public List<long> MessageIds { get; set; }

        [DataMember]
        public Guid? PatientUniqueId { get; set; }

        [DataMember]
        public string PatientName { get; set; }
    }
}
