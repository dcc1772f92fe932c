/*
 * Contract for an authorization editor that receives data with a new-or-existing flag and keeps a
 * link to its grid.
 */
using Pharmacy.DataContract.Patient;

namespace Pharmacy.Presentation.Container.Interface
{
    public interface IAuthorizationEditorViewModel : IContainerViewModel
    {
        void SetAuthorizationEditorData(bool isNewOne, AuthorizationDataContract authorizationData);

        IAuthorizationGridViewModel ParentViewModel { get; set; }
    }
}
