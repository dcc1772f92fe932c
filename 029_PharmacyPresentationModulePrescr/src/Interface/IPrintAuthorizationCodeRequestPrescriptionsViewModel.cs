/*
 * Container view model for printing an authorization code request, given one prescription service
 * record through its setter.
 */
using Pharmacy.DataContract.Prescription;
using Pharmacy.Presentation.Container.Interface;

namespace Pharmacy.Presentation.Module.Prescription.Interface
{
    public interface IPrintAuthorizationCodeRequestPrescriptionsViewModel : IContainerViewModel
    {
        void SetPrintAuthorizationCodeRequestPrescriptionsData(PrescriptionServiceDataContract prescription);
    }
}
