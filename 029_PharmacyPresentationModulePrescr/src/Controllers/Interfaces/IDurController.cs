/*
 * Requests partial, complete or custom drug utilization reviews, with each result delivered to a
 * callback instead of being returned. Cancel takes no arguments.
 */
using Pharmacy.DataContract.DUR;
using System;

namespace Pharmacy.Presentation.Module.Prescription.Controllers.Interfaces
{
    public interface IDurController
    {
        void RequestPartialDrugUtilizationReview(PartialDURRequestDataContract dataContract, Action<DURDataContract> callback);
        void RequestCompleteDrugUtilizationReview(CompleteDURRequestDataContract dataContract, Action<DURDataContract> callback);
        void RequestCustomDrugUtilizationReview(DURRequestDataContract dataContract, Action<DURDataContract> callback);
        void Cancel();
    }
}
