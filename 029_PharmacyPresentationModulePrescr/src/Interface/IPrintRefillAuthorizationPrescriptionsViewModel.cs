/*
 * Container view model for printing refill authorizations. One setter binds the prescription
 * service, and the other takes the response for an existing request.
 */
using Pharmacy.DataContract.TorsaTro;
using Pharmacy.DataContract.Prescription;
using Pharmacy.Presentation.Container.Interface;

namespace Pharmacy.Presentation.Module.Prescription.Interface
{
    public interface IPrintRefillAuthorizationPrescriptionsViewModel : IContainerViewModel
    {
        void SetPrintRefillAuthorizationPrescriptionsBinding(PrescriptionServiceDataContract prescriptionParameter);
        void SetParameterExistingRequestData(TorsaTroListERarPrescriptionResponseDataContract torsaTroErarPrescription);
    }
}
