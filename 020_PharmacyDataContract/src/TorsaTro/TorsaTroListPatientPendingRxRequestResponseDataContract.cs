/*
 * Response with a list of request entries; TorsaTroListPendingRxRequestResponseDataContract
 * derives from it and adds a patient list.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;


namespace Pharmacy.DataContract.TorsaTro
{
    [DataContract]
    public class TorsaTroListPatientPendingRxRequestResponseDataContract : TorsaTroResponseBase
    {
        [DataMember]
        public List<TorsaTroNewRequestRefillDataContract> Requests { get; set; }
    }
}
