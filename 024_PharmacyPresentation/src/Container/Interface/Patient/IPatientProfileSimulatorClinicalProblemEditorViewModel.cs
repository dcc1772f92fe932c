/*
 * Defines a clinical problem editor that works within a profile simulator and is linked to it
 * through a settable view model property.
 */
using System.ServiceModel;
using Infrastructure.WPF.ViewModelService;
using Microsoft.Practices.Prism.Regions;
using Pharmacy.Presentation.ViewModel.Interface;
using Pharmacy.Presentation.ViewportManager;

namespace Pharmacy.Presentation.Container.Interface.Patient
{
    /// <summary>
    /// A ViewModel responsible in interacting with PatientProfileSimulatorClinicalProblemEditorView
    /// </summary>
    public interface IPatientProfileSimulatorClinicalProblemEditorViewModel : IContainerViewModel
    {
        /// <summary>
        /// This is settable, so the simulator view model can be attached to the editor from
        /// outside.
        /// </summary>
        IProfileSimulatorViewModel ProfileSimulatorViewModel { get; set; }

        /// <summary>
        /// Resets the editor; it takes no arguments and returns nothing.
        /// </summary>
        void Clear();
    }
}
