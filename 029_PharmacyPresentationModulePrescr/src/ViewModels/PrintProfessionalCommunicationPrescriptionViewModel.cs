using Pharmacy.DataContract.Prescription;
using Pharmacy.Presentation.Container;

namespace Pharmacy.Presentation.Module.Prescription.ViewModels
{
    /// <summary>
    /// One prescription that a printed professional communication is about; its binding is the
    /// prescription service. Only the module's registration names it.
    /// </summary>
    public class PrintProfessionalCommunicationPrescriptionViewModel : ContainerViewModel<PrescriptionServiceDataContract>
    {
        public PrintProfessionalCommunicationPrescriptionViewModel()
            : base(typeof(PrintProfessionalCommunicationPrescriptionViewModel).Name)
        {
        }
    }
}
