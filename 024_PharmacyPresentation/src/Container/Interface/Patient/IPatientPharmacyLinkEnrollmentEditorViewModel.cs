/*
 * Defines the editor contract for patient pharmacy link enrollment. The caller configures the
 * editor with a caregiver flag and reaches consent handling through a settable child consent view
 * model.
 */
using System;
using System.ServiceModel;
using Infrastructure.DataContract;
using Infrastructure.WPF.ViewModelService;
using Microsoft.Practices.Prism.Regions;
using Unity;
using Pharmacy.DataContract;
using Pharmacy.DataContract.Patient;
using Pharmacy.Presentation;
using Pharmacy.Presentation.ViewModel.Interface;
using Pharmacy.Presentation.ViewportManager;

namespace Pharmacy.Presentation.Container.Interface.Patient
{
    /// <summary>
    /// A ViewModel responsible in interacting with PatientPharmacyLinkEnrollmentEditorView
    /// </summary>
    public interface IPatientPharmacyLinkEnrollmentEditorViewModel : IContainerViewModel
    {
        /// <summary>
        /// Configure patient pharmacy link settings
        /// </summary>
        void SetPatientPharmacyLinkEnrollmentEditorData(Boolean isCaregiverMode);

        /// <summary>
        /// This has a setter, so a caller can supply or replace the consent view model the editor
        /// works with. The TorsaTro enrollment editor has a property of the same shape.
        /// </summary>
        IPatientConsentViewModel PatientConsentViewModel { get; set; }
    }
}
