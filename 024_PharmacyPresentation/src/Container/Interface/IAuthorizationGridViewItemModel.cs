/*
 * Grid row contract bound to AuthorizationDataContract, adding a setter for the current
 * authorization.
 */
using Pharmacy.DataContract.Patient;

namespace Pharmacy.Presentation.Container.Interface
{
    public interface IAuthorizationGridViewItemModel : IGridViewItemModel<AuthorizationDataContract>
    {
        void SetCurrentAuthorization(AuthorizationDataContract authorizationDataContract);
    }
}
