using Pharmacy.Presentation.Container.Event.Transaction;
using Pharmacy.Presentation.Workflow;

namespace Pharmacy.Presentation.Module.Transaction.ViewModels
{
    public partial class PrescriptionTransactionTreeItemViewModel
    {
        /// <summary>
        /// Asks the list that holds this item to open the patient's file.
        /// </summary>
        private void OnOpenConsultPatientCommand()
        {
            Raise(new DisTransactionOpenConsultPatientEvent(this, new ConsultationPatientFileParameter(Patient.UniqueId)));
        }
    }
}
