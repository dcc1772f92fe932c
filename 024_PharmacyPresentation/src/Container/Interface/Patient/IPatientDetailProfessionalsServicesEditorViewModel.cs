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
    /// A ViewModel responsible in interacting with IPatientDetailProfessionalsServicesEditorView
    /// </summary>
    public interface IPatientDetailProfessionalsServicesEditorViewModel : IContainerViewModel
    {
        /// <summary>
        /// Refreshes all Controls
        /// </summary>
        /// <param name="parameterIsNewOne">A value of <see cref="System.Boolean"/> type that specifies if the current selected object is new one.</param>
        /// <param name="professionalServices">A value of <see cref="PatientProfessionalServiceDataContract"/> type that specifies the professional Services object.</param>
        void SetPatientDetailProfessionalsServicesEditorData(Boolean? parameterIsNewOne, PatientProfessionalServiceDataContract professionalServices);

        /// <summary>
        /// Patient Detail professional services View Model
        /// </summary>
        IPatientDetailProfessionalsServicesViewModel ParentPatientDetailProfessionalsServicesViewModel { get; set; }
    }
}
