using System;
using System.Collections.Generic;
using Infrastructure.DataContract.CDM;
using Pharmacy.DataContract.Prescription;

namespace Pharmacy.Presentation.Module.Prescription.Controllers.Interfaces
{
    /// <summary>
    /// Interface for PrescriptionStakeholderController
    /// </summary>
    public interface IPrescriptionStakeholderController
    {
        /// <summary>
        /// Synchronous read with no filter; it returns every sign-off list item.
        /// </summary>
        SignOffListItemDataContract[] ReadSignOffListItems();

        /// <summary>
        /// Get a stakeholder type from a list of prescription uids
        /// </summary>
        /// <param name="prescriptionServiceUniqueIds">prescription services to get the stakeholders</param>
        /// <param name="callback">method for getting callback</param>
        void GetListStakeholderType(List<Guid> prescriptionServiceUniqueIds, Action<StakeholderTypeForServicesDataContract[]> callback);
    }
}
