/*
 * Editor for one care plan template, linked back to the manager that saves or cancels it.
 */
using Pharmacy.DataContract.Patient;
using Pharmacy.Presentation.Container.Interface;

namespace Pharmacy.Presentation.Module.Patient.Interface
{
    public interface ICarePlanTemplateEditorViewModel: IContainerViewModel
    {
        /// <summary>
        /// The manager's DoSave takes the same template-and-isNewOne pair that
        /// SetCarePlanTemplateEditorData receives.
        /// </summary>
        ICarePlanTemplateManagerViewModel ParentViewModel { get; set; }
        /// <summary>
        /// The two warning flags are settable so the editor's validation can show or hide each
        /// message.
        /// </summary>
        bool IsNameAlreadyExistsWarningVisible { get; set; }
        bool IsTextTooLongWarningVisible { get; set; }
        void SetCarePlanTemplateEditorData(CarePlanTemplateDataContract carePlanTemplate,bool isNewOne);
    }
}
