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
    /// Interface for Patient Medical Condition Basic GridView View Model
    /// </summary>
    public interface IPatientMedicalConditionsGridViewItemModel : IGridViewItemModel<MedicalConditionDataContract>
    {
        /// <summary>
        /// Updates the medical condition item
        /// </summary>
        /// <param name="medicalConditionDataContract">A value of <see cref="MedicalConditionDataContract"/> type that specifies the Medical Condition object.</param>
        void SetCurrentMedicalCondition(MedicalConditionDataContract medicalConditionDataContract);
    }
}
