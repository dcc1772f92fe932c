/*
 * Reads follow-up task items for a patient and the users they reference. It also reads the
 * follow-ups used for patient alerts.
 */
using System;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Common;
using Pharmacy.DataContract.Patient;

namespace Pharmacy.Presentation.Module.Patient.Controllers.Interfaces
{
    public interface IPatientTaskItemController
    {
        ApplicationUserDataContract[] ReadListOfApplicationUsersIncludingDeleted(GuidListDataContract guidListDataContract);
        void ReadFollowUpsForPatient(Guid patientUniqueId, Action<TaskItemCollectionDataContract> callback);
        /// <summary>
        /// Parameterless counterpart of ReadFollowUpsForPatient.
        /// </summary>
        void CancelReadFollowUpsForPatient();
        void GetPatientFollowUpsForAlert(Guid patientUniqueId, Action<TaskItemCollectionDataContract> callback);
    }
}
