using System;
using System.Collections.Generic;
using System.ServiceModel;
using Infrastructure.DataContract;
using Microsoft.Practices.Prism.Regions;
using Infrastructure.WPF.ViewModelService;
using Pharmacy.DataContract;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.DIS;
using Pharmacy.Presentation.ViewportManager;
using Pharmacy.Presentation.ViewModel.Interface;
using Pharmacy.Presentation.ViewModelService.Persistence;

namespace Pharmacy.Presentation.Container.Interface.Patient
{
    /// <summary>
    /// View Model Interface for Patient Detail Professional Services Page
    /// </summary>
    public interface IPatientDetailProfessionalsServicesViewModel : IContainerViewModel, IPersistenceService<PatientProfessionalServiceDataContract[]>, IGridViewModel<PatientProfessionalServiceDataContract>
    {

        /// <summary>
        /// Setup patient detail professional services item based on the passed data contract
        /// </summary>
        /// <param name="professionalServices">A value of <see cref="PatientProfessionalServiceDataContract"/> type that specifies the Professional Services object.</param>
        void SetProfessionalServiceGridData(PatientProfessionalServiceDataContract[] professionalServices);

        /// <summary>
        /// Shows professional Service DiferenceList Object
        /// </summary>
        /// <param name="professionalServiceDifferences"></param>
        void ProfessionalServiceGridRefresh(List<IDifferenceItemViewModel<PatientProfessionalServiceDataContract>> professionalServiceDifferences, DisProfileDataContract disProfile);
    }
}
