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
    /// Interface for Patient Detail Observation Basic GridView View Model
    /// </summary>
    public interface IPatientDetailObservationGridViewItemModel : IGridViewItemModel<ObservationDataContract>
    {
        /// <summary>
        /// Updates the Observation item
        /// </summary>
        /// <param name="observationDataContract">A value of <see cref="ObservationDataContract"/> type that specifies the Observation object.</param>
        void SetCurrentObservation(ObservationDataContract observationDataContract);

        /// <summary>
        /// Patient Detail Observations View Model
        /// </summary>
        IPatientDetailObservationViewModel PatientDetailObservationViewModel { get; set; }
    }
}
