/*
 * Receives the outcome of the template editor, either a save with its new/existing flag or a
 * cancel.
 */
using Pharmacy.DataContract.Patient;

namespace Pharmacy.Presentation.Module.Patient.Interface
{
    public interface ICarePlanTemplateManagerViewModel
    {
        void DoSave(CarePlanTemplateDataContract carePlanTemplate,bool isNewOne);
        void DoCancel();
    }
}
