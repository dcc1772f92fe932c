using Infrastructure.Interface;
using Pharmacy.DataContract.TorsaTro;
using Pharmacy.Presentation.ViewModelService.Persistence;


namespace Pharmacy.Presentation.Container.Interface.Prescription
{
    /// <summary>
    /// Contract for the TorsaTro eRAR prescription screen, persisted as the header response
    /// contract.
    /// </summary>
    public interface ITorsaTroErarPrescriptionViewModel : IContainerViewModel, IPersistenceService<TorsaTroERarPrescriptionHeaderResponseDataContract>
    {
        void SetTorsaTroErarPrescriptionData(TorsaTroERarPrescriptionHeaderResponseDataContract torsaTroERarPrescriptionHeader);
    }
}
