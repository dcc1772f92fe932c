/*
 * Represents a renew-Rx task row in the data-entry popup and adds only a work-order check flag to
 * the shared item base. Setting the flag raises its change notification but does not call the
 * selection callback.
 */
using Pharmacy.DataContract.AR;
using Pharmacy.DataContract.Patient;
using System.Collections.Generic;

namespace Pharmacy.Presentation.Module.Transaction.ViewModels
{
    public class RxDataEntryRenewRxViewModel : RxDataEntryItemBaseViewModel
    {
        private bool _isWorkOrderChecked;

        public RxDataEntryRenewRxViewModel(TaskItemDataContract taskItem, List<ARDetailDataContract> details) :
            base(typeof(RxDataEntryRenewRxViewModel).Name, taskItem, details)
        {
        }

        public bool IsWorkOrderChecked
        {
            get { return _isWorkOrderChecked; }
            set
            {
                _isWorkOrderChecked = value;
                RaisePropertyChanged(() => IsWorkOrderChecked);
            }
        }
    }
}
