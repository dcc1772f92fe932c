/*
 * Request that carries a full patient and a task item list for a patient dashboard tile; neither
 * member is initialized, so either may be null.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Pharmacy.DataContract.Patient;

namespace Pharmacy.DataContract.Transaction
{
    [DataContract]
    public class UpdatePatientDashboardTileDetailsDataContract
    {
        [DataMember]
        public PatientDataContract FullPatient { get; set; }

        [DataMember]
        public List<TaskItemDataContract> Tasks { get; set; }
    }
}
