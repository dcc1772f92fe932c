using System.ServiceModel;
using Infrastructure.DataContract;
using Infrastructure.WPF.ViewModelService;
using Microsoft.Practices.Prism.Regions;
using Pharmacy.DataContract.Patient;
using Pharmacy.Presentation;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.Presentation.ViewportManager;

namespace Pharmacy.Presentation.Container.Interface.Patient
{
    /// <summary>
    /// Interface for Patient Detail Group Basic GridView View Model
    /// </summary>
    public interface IPatientDetailGroupGridViewItemModel : IGridViewItemModel<PatientGroupDataContract>
    {
        /// <summary>
        /// Updates the patient group Data
        /// </summary>
        /// <param name="patientGroupDataContract">A value of <see cref="PatientGroupDataContract"/> type that specifies the Patient Group object.</param>
        void SetCurrentPatientGroup(PatientGroupDataContract patientGroupDataContract);
    }
}
