/*
 * Contract for one balance owing row over a balance owing item, which it also persists, exposing
 * the issued quantity, a delivery index and a generic code.
 */
using Infrastructure.Interface;
using Pharmacy.DataContract.Prescription;
using Pharmacy.Presentation.ViewModelService.Persistence;
using System;

namespace Pharmacy.Presentation.Container.Interface.Prescription
{
    public interface IPrescriptionBalanceOwingViewItemModel : IGridViewItemModel<PrescriptionServiceBalanceOwingItemDataContract>, IPersistenceService<PrescriptionServiceBalanceOwingItemDataContract>
    {
        bool QtyIssuedIsNull { get; }
        decimal? QtyIssued { get; }
        Guid UniqueId { get;  }
        short DeliveryIndex { get; }
        string GenericCode { get; set; }
        /// <summary>
        /// Takes a flag that sets or clears the too-high quantity error.
        /// </summary>
        void PutErrorQtyTooHigh(bool hasError);
        void SetCurrentBalanceOwing(PrescriptionServiceBalanceOwingItemDataContract prescriptionServiceBalanceOwingItemDataContract, bool reloadItemOnly);

    }
}
