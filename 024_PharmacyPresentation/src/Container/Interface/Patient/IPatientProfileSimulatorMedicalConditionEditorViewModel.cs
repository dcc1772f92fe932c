/*
 * Defines a medical condition editor that works within a profile simulator. It has the same two
 * members as the clinical problem editor: a reset method and a settable simulator link.
 */
using System.ServiceModel;
using Infrastructure.WPF.ViewModelService;
using Microsoft.Practices.Prism.Regions;
using Unity;
using Pharmacy.DataContract;
using Pharmacy.DataContract.DIS;
using Pharmacy.DataContract.Patient;
using Pharmacy.Presentation;
using Pharmacy.Presentation.ViewportManager;
using Pharmacy.Presentation.ViewModel.Interface;

namespace Pharmacy.Presentation.Container.Interface.Patient
{
    /// <summary>
    /// A ViewModel responsible in interacting with PatientProfileSimulatorMedicalConditionEditorView
    /// </summary>
    public interface IPatientProfileSimulatorMedicalConditionEditorViewModel : IContainerViewModel
    {
        /// <summary>
        /// Resets the editor; it takes no arguments and returns nothing.
        /// </summary>
        void Clear();

        /// <summary>
        /// This is settable, so whoever creates the editor supplies the simulator view model it is
        /// linked to.
        /// </summary>
        IProfileSimulatorViewModel ProfileSimulatorViewModel { get; set; }
    }
}
