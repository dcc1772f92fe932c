/*
 * Describes one entry of a group patient list: a container view model that persists a
 * GroupPatientListDataContract, is set from that contract and exposes the patient's unique id.
 */
using System;
using Pharmacy.DataContract.Patient;
using Pharmacy.Presentation.ViewModelService.Persistence;

namespace Pharmacy.Presentation.Container.Interface.Patient
{
    public interface IGroupPatientListViewItemModel : IContainerViewModel, IPersistenceService<GroupPatientListDataContract>
    {
        void SetGroupPatientListItemData(GroupPatientListDataContract groupPatientList);
        Guid PatientUniqueId { get; }
    }
}
