/*
 * Extends the shared work-order information contract with a work order whose fields are already
 * filled in, plus a list of preselected prescription services.
 */
namespace Pharmacy.DataContract.AR
{
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    using Prescription;
    using Transaction;

    [DataContract]
    public class CreateWorkOrderInformationDataContract : WorkOrderInformationBaseDataContract
    {
        [DataMember]
        public WorkOrderDataContract PrefilledWorkOrder { get; set; }

        [DataMember]
        public List<PrescriptionServiceDataContract> PreselectedPrescriptionServices { get; set; }
    }
}
