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
    /// A ViewModel responsible in interacting with PatientMedicalConditionEditorView
    /// </summary>
    public interface IPatientMedicalConditionEditorViewModel : IContainerViewModel
    {
        /// <summary>
        /// Refreshes all controls, based on the passed context
        /// </summary>
        /// <param name="medicalConditionsDataContract">A value of <see cref="MedicalConditionDataContract"/> type that specifies the medicalConditionsDataContract object.</param>
        /// <param name="isNewOne">A value of <see cref="Boolean"/> type that specifies if the current selected object is new one.</param>
        /// <param name="invalidString">A collection of <see cref="String"/> values that specifies the invalid strings.</param>
        void SetCurrentMedicalConditions(MedicalConditionDataContract[] medicalConditionsDataContract, Boolean isNewOne, string[] invalidString);

        /// <summary>
        /// Patient Medical History View Model
        /// </summary>
        IPatientMedicalConditionsGridViewModel PatientMedicalConditionsGridViewModel { get; set; }
    }
}
