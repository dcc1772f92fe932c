/*
 * Looks up a receipt by its 64-bit number and returns it through a callback.
 */
using System;
using Pharmacy.DataContract.Receipt;

namespace Pharmacy.Presentation.Module.Patient.Controllers.Interfaces
{
    public interface IReceiptController
    {
        void SearchReceiptByNumber(Int64 number, Action<ReceiptDataContract> callback);
    }
}
