/*
 * Container view model whose content comes from one Load call with the list of linked prescription
 * records.
 */
using System.Collections.Generic;
using Pharmacy.DataContract.Prescription;
using Pharmacy.Presentation.Container.Interface;

namespace Pharmacy.Presentation.Module.Prescription.Interface
{
    public interface IPrescriptionLinksViewModel : IContainerViewModel
    {
        void Load(List<PrescriptionLinkedBaseDataContract> data);
    }
}
