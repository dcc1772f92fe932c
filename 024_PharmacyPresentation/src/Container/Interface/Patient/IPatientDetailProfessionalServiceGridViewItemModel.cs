using System;
using System.ServiceModel;
using Infrastructure.WPF.ViewModelService;
using Microsoft.Practices.Prism.Regions;
using Pharmacy.DataContract.Patient;
using Pharmacy.Presentation;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.Presentation.ViewportManager;

namespace Pharmacy.Presentation.Container.Interface.Patient
{
    /// <summary>
    /// Interface for Patient Detail Professional Service Basic GridView View Model
    /// </summary>
    public interface IPatientDetailProfessionalServiceGridViewItemModel : IGridViewItemModel<PatientProfessionalServiceDataContract>
    {
        /// <summary>
        /// Updates the ProfessionalService item
        /// </summary>
        /// <param name="patientProfessionalServiceDataContract">A value of <see cref="PatientProfessionalServiceDataContract"/> type that specifies the Professional Service object.</param>
        void SetCurrentPatientProfessionalService(PatientProfessionalServiceDataContract patientProfessionalServiceDataContract);

        /// <summary>
        /// Refreshes Patient detail Professional Services filters summary
        /// </summary>
        /// <param name="setDirtyRowParameter"></param>
        /// <param name="RefreshDataModelParameter"></param>
        void PatientDetailProfessionalServiceItemRefresh(Boolean? setDirtyRowParameter, Boolean? RefreshDataModelParameter);
    }
}
