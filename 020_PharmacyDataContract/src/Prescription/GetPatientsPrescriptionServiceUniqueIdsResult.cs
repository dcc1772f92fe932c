/*
 * Serializable result that groups lists of Guids, each under a single Guid key.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Prescription
{
    [DataContract]
    public class GetPatientsPrescriptionServiceUniqueIdsResult
    {
        /// <summary>
        /// Uses a list of pairs rather than a dictionary, so duplicate keys are not rejected.
        /// </summary>
        [DataMember]
        public List<KeyValuePair<Guid, List<Guid>>> Results { get; set; }
    }
}
