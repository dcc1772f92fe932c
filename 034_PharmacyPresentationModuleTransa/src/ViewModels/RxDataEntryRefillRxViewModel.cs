/*
 * Refill-task item view model that only forwards its type name, task item and that task's AR
 * details to the shared base class.
 */
using Pharmacy.DataContract.AR;
using Pharmacy.DataContract.Patient;
using System.Collections.Generic;

namespace Pharmacy.Presentation.Module.Transaction.ViewModels
{
    public class RxDataEntryRefillRxViewModel : RxDataEntryItemBaseViewModel
    {
        public RxDataEntryRefillRxViewModel(TaskItemDataContract taskItem, List<ARDetailDataContract> details) :
            base(typeof(RxDataEntryRefillRxViewModel).Name, taskItem, details)
        {
        }
    }
}
