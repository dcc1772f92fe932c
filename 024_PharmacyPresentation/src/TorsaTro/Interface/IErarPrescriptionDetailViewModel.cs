using Pharmacy.DataContract.TorsaTro;
using Pharmacy.Presentation.Container.Interface;

namespace Pharmacy.Presentation.TorsaTro.Interface
{
    /// <summary>
    /// The erar prescription detail view model, as its callers see it.
    /// </summary>
    public interface IErarPrescriptionDetailViewModel : IContainerViewModel
    {
        /// <summary>
        /// Copies the prescription's reply into the contract given.
        /// </summary>
        void AssignDataContext(ref TorsaTroERarPrescriptionReplyResponseDataContract dataContract);
    }
}
