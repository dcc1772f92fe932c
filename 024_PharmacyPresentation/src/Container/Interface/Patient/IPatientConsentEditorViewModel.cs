/*
 * Contract for the patient consent editor. One call gives it an editor mode, the consent being
 * edited and the patient it belongs to, and it exposes its consent grid as a settable child typed
 * only as IContainerViewModel.
 */
using Infrastructure.WPF.ViewModelService;
using Infrastructure.WPF.ViewModelService.DirtyFlag;
using Infrastructure.WPF.ViewModelService.Event;
using Infrastructure.WPF.ViewModelService.Validation;
using Pharmacy.DataContract.Patient;
using Pharmacy.Presentation.ViewModel;

namespace Pharmacy.Presentation.Container.Interface.Patient
{
    public interface IPatientConsentEditorViewModel: IContainerViewModel
    {
        void                SetConsentEditorData            (PatientConsentEditorMode editorMode, PatientConsentDataContract patientConsent, PatientDataContract patient);

        #region Child

        IContainerViewModel PatientConsentGrid              { get; set; }

        #endregion Child
    }
}
