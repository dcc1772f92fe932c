/*
 * Inherits the Requests list and adds a Patients list, so one response carries both the requests
 * and the patient summaries.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;


namespace Pharmacy.DataContract.TorsaTro
{
    [DataContract]
    public class TorsaTroListPendingRxRequestResponseDataContract : TorsaTroListPatientPendingRxRequestResponseDataContract
    {
        [DataMember]
        public List<TorsaTroNewRequestPatientDataContract> Patients { get; set; }

    }
}
