using Infrastructure.DataContract.Workflow;
using Pharmacy.DataContract.Claim;
using Pharmacy.Presentation.DataHandler;
using Pharmacy.Presentation.ViewModel;
using System.Collections.ObjectModel;

namespace Pharmacy.Presentation.Helpers.Interface
{
    /// <summary>
    /// Interface for managing the Waive and consumer discount process.
    /// </summary>
    public interface IWaiveAndDiscountHelper
    {
        /// <summary>
        /// Gets the prescription claiming waive item view model.
        /// </summary>
        /// <param name="insuranceDataHandler">The insurance data handler.</param>
        /// <param name="waiveClaimRequest">The waive claim request.</param>
        /// <param name="claimTransaction">The claim transaction.</param>
        /// <param name="totalCost">The total cost.</param>
        /// <param name="isFirstAcceptedClaim">if set to <c>true</c> [is first accepted claim].</param>
        /// <param name="displayWaiving">if set to <c>true</c> [display waiving].</param>
        /// <param name="enableWaiving">if set to <c>true</c> [enable waiving].</param>
        /// <param name="isLastClaimExpected">if set to <c>true</c> [is last claim expected].</param>
        /// <param name="headerDetails">The header details.</param>
        /// <returns>The created PrescriptionClaimingWaiveItemViewModel instance.</returns>
        PrescriptionClaimingWaiveItemViewModel GetPrescriptionClaimingWaiveItemViewModel(IInsuranceDataHandler insuranceDataHandler, WaiveClaimRequestDataContract waiveClaimRequest, BaseClaimTransactionDataContract claimTransaction, decimal totalCost, bool isFirstAcceptedClaim, bool displayWaiving, bool enableWaiving, bool isLastClaimExpected, string headerDetails);

        /// <summary>
        /// Shows the claiming waive.
        /// </summary>
        /// <param name="waiveClaimRequest">The waive claim request.</param>
        /// <param name="insuranceDataHandler">The insurance data handler.</param>
        /// <param name="workflowType">Type of the workflow.</param>
        /// <param name="tags">The tags.</param>
        /// <param name="claimingWaives">The claiming waives.</param>
        void ShowClaimingWaive(WaiveClaimRequestDataContract waiveClaimRequest, IInsuranceDataHandler insuranceDataHandler, WorkflowType workflowType, string[] tags, out ObservableCollection<PrescriptionClaimingWaiveItemViewModel> claimingWaives);
    }
}
