/*
 * Serializable payload holding a list of prescription services and a list of task items; neither
 * list is initialized, so either may be null.
 */
using Pharmacy.DataContract.Prescription;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Patient
{
    [DataContract]
    public class PatientPortalDeclineRxDataContract
    {
        [DataMember]
        public List<PrescriptionServiceDataContract> PrescriptionServices { get; set; }

        [DataMember]
        public List<TaskItemDataContract> TaskItems { get; set; }
    }
}
