/*
 * Loads a history list and passes the callback an RxListLoadParameters, the same type as its
 * input.
 */
using System;
using Pharmacy.Presentation.Module.Prescription.Interface.RxList;

namespace Pharmacy.Presentation.Module.Prescription.Controllers.Interfaces
{
    public interface ILastServiceTreeItemController
    {
        void LoadHistoryList(RxListLoadParameters parameters, Action<RxListLoadParameters> callback);
    }
}
