/*
 * Serialized request that identifies a patient only by unique id.
 */
using System;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Salesforce
{
    [DataContract]
    public class SalesforceSendDataRequestDataContract
    {
        [DataMember]
        public Guid PatientUniqueId { get; set; }
    }
}
