/*
 * Defines the TorsaTro enrollment editor contract. A caller passes the patient and an enrollment
 * type to configure the editor. Consent handling goes through a settable consent view model, as in
 * the pharmacy link enrollment editor.
 */
using System.ServiceModel;
using Infrastructure.DataContract;
using Infrastructure.WPF.ViewModelService;
using Microsoft.Practices.Prism.Regions;
using Unity;
using Pharmacy.DataContract;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.TorsaTro.Enum;
using Pharmacy.Presentation;
using Pharmacy.Presentation.ViewModel.Interface;
using Pharmacy.Presentation.ViewportManager;

namespace Pharmacy.Presentation.Container.Interface.Patient
{
    /// <summary>
    /// A ViewModel responsible in interacting with PatientTorsaTroEnrollmentEditorView
    /// </summary>
    public interface IPatientTorsaTroEnrollmentEditorViewModel : IContainerViewModel
    {
        /// <summary>
        /// Configure PatientTorsaTro settings
        /// </summary>
        void SetPatientTorsaTroEnrollmentEditorData(PatientDataContract patient, TorsaTroEnrollmentType enrollementType);

        /// <summary>
        /// This is settable, so the owner supplies the consent view model. The pharmacy link
        /// enrollment editor exposes the same property.
        /// </summary>
        IPatientConsentViewModel PatientConsentViewModel { get; set; }
    }
}
