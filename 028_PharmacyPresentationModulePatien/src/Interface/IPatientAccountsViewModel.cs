/*
 * Container view model that edits and persists a patient's account array.
 */
using Pharmacy.DataContract.Patient;
using Pharmacy.Presentation.Common;
using Pharmacy.Presentation.Container.Interface;
using Pharmacy.Presentation.ViewModelService.Persistence;

namespace Pharmacy.Presentation.Module.Patient.Interface
{
    public interface IPatientAccountsViewModel : IContainerViewModel, IPersistenceService<AccountDataContract[]>
    {
        /// <summary>
        /// The personal account is passed on its own, alongside the full accounts array.
        /// </summary>
        void SetCurrentAccounts(AccountDataContract[] accounts, AccountDataContract personalAccount);
    }
}
