/*
 * Declares the basic info view model of a work order, loaded with the work order and a payment
 * list, and exposing read-only federal and provincial tax amounts and a maximum-payment flag.
 */
using Pharmacy.Presentation.Container.Interface;
using System.Collections.Generic;
using Pharmacy.DataContract.AR;
using Pharmacy.DataContract.Transaction;

namespace Pharmacy.Presentation.Module.Transaction.ViewModels.Interface
{
    public interface IWorkOrderBasicInfoViewModel : IContainerViewModel
    {
        bool IsMaxPaymentAmountExceeded { get; }
        decimal FederalTaxAmount { get; }
        decimal ProvincialTaxAmount { get; }
        bool SetInitialFocus { get; set; }
        string ResponsibleLockWarningText { get; set; }

        void LoadData(WorkOrderDataContract workOrder, List<ARPaymentDataContract> payments);
    }
}
