using System;
using System.ServiceModel;
using Infrastructure.DataContract;
using Infrastructure.WPF.ViewModelService;
using Microsoft.Practices.Prism.Regions;
using Unity;
using Pharmacy.DataContract;
using Pharmacy.DataContract.DIS;
using Pharmacy.DataContract.Patient;
using Pharmacy.Presentation;
using Pharmacy.Presentation.ViewModel.Interface;
using Pharmacy.Presentation.ViewportManager;

namespace Pharmacy.Presentation.Container.Interface.Patient
{
    /// <summary>
    /// A ViewModel responsible in interacting with PatientDetailObservationEditorView
    /// </summary>
    public interface IPatientDetailObservationEditorViewModel : IContainerViewModel
    {
        /// <summary>
        /// Setup observation item based on the passed data context
        /// </summary>
        /// <param name="observationDataContract">A value of <see cref="ObservationDataContract"/> type that specifies the observation object.</param>
        /// <param name="isNewOne">A value of <see cref="Boolean"/> type that specifies if the selected object is new one.</param>
        void SetCurrentObservation(ObservationDataContract observationDataContract, Boolean isNewOne);

        /// <summary>
        /// Patient Detail Observation View Model
        /// </summary>
        IPatientDetailObservationViewModel PatientDetailObservationViewModel { get; set; }
    }
}
