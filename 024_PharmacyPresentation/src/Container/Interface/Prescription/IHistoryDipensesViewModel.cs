/*
 * Contract for a container view model loaded with a list of medication prescription history
 * entries.
 */
using Infrastructure.Interface;
using Pharmacy.DataContract.DIS;
using System.Collections.Generic;

namespace Pharmacy.Presentation.Container.Interface.Prescription
{
    public interface IHistoryDipensesViewModel : IContainerViewModel
    {
        void Load(List<DisMedicationPrescriptionHistDataContract> data);
    }
}
