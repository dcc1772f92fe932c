/*
 * Grid view model contract over an array of authorizations, combining persistence of the whole
 * array with loading through SetAuthorizationGridData.
 */
using Pharmacy.DataContract.Patient;
using Pharmacy.Presentation.ViewModelService.Persistence;

namespace Pharmacy.Presentation.Container.Interface
{
    public interface IAuthorizationGridViewModel : IContainerViewModel, IPersistenceService<AuthorizationDataContract[]>, IGridViewModel<AuthorizationDataContract>
    {
        void SetAuthorizationGridData(AuthorizationDataContract[] authorizationData);
    }
}
