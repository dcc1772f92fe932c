using System.Linq;
using Pharmacy.Presentation.Helpers;
using Pharmacy.DataContract.Claim;
using Pharmacy.DataContract.Prescription;
using Pharmacy.Presentation.Container.Interface;
using Pharmacy.Presentation.Module.Prescription.PrismEvents;
using Pharmacy.Presentation.ViewModel.Interface;

namespace Pharmacy.Presentation.Module.Prescription.ViewModels
{
    public partial class PrescriptionViewModel
    {
        #region Claim transactions

        /// <summary>One tab of the pricing details per claim of the Rx.</summary>
        public ObservableConcurrentCollection<IClaimTransactionsViewModel> DetailPricingClaimTransactionViewModels
        {
            get { return _detailPricingClaimTransactionViewModels; }
        }

        public IClaimTransactionsViewModel DetailPricingSelectedClaimTransactionViewModel
        {
            get { return _detailPricingSelectedClaimTransactionViewModel; }
            set
            {
                if (_detailPricingSelectedClaimTransactionViewModel == value) return;
                _detailPricingSelectedClaimTransactionViewModel = value;
                RaisePropertyChanged("DetailPricingSelectedClaimTransactionViewModel");
            }
        }

        /// <summary>The pricing details tell that the Rx has no claim.</summary>
        public bool IsDetailPricingNoClaimTransactionVisible
        {
            get { return !_detailPricingClaimTransactionViewModels.Any(); }
        }

        /// <summary>
        /// Each claim of the loaded Rx gets its view model: the claim, the card it was made to,
        /// and the Rx's claim status for that card.
        /// </summary>
        private void LoadDetailPricingClaimTransactionViewModels()
        {
            ClearChildViewModels(_detailPricingClaimTransactionViewModels);

            foreach (var claimTransaction in DetailPricingClaimTransactions ?? new BaseClaimTransactionDataContract[0])
            {
                var viewModel = GetViewModelFactory<IClaimTransactionsViewModel>().Value;
                viewModel.DisplayedTransaction = claimTransaction;
                viewModel.PatientCard = claimTransaction.CoverageStatus;
                viewModel.PrescriptionServiceClaimStatusDataContract = (OtherPrescriptionServiceClaimStatusPrescriptionServiceClaimStatus ?? new PrescriptionServiceClaimStatusDataContract[0])
                    .FirstOrDefault(claimStatus => claimStatus.CardUniqueId == viewModel.CardUniqueId);
                viewModel.PrescriptionDataContext = _currentPrescriptionDataContext;
                viewModel.TotalCost = DetailPricingTotalCost;
                _detailPricingClaimTransactionViewModels.Add(viewModel);
            }

            DetailPricingSelectedClaimTransactionViewModel = _detailPricingClaimTransactionViewModels.FirstOrDefault();
            RaisePropertyChanged("IsDetailPricingNoClaimTransactionVisible");
        }

        /// <summary>The listed view models are let go, as children of the screen too (the claim tabs, the eRARs).</summary>
        private void ClearChildViewModels<T>(ObservableConcurrentCollection<T> viewModels) where T : class, IContainerViewModel
        {
            foreach (var viewModel in viewModels)
            {
                ChildViewModelCollection.Remove(viewModel);
            }
            viewModels.Clear();
        }

        /// <summary>
        /// A claim tab's to-claim choice or its lock changed: the Rx's claim status for each card
        /// that has a claim tab (the third parties it is claimed to) is that tab's. The event is
        /// global: a screen with no claim tab has nothing to take and stays as it is.
        /// </summary>
        private void OnLoadThirdParties(LoadThirdPartiesEvent loadThirdPartiesEvent)
        {
            if (!_detailPricingClaimTransactionViewModels.Any())
            {
                return;
            }

            var claimStatuses = _detailPricingClaimTransactionViewModels.Select(viewModel => viewModel.PrescriptionServiceClaimStatusDataContract).Where(claimStatus => claimStatus != null);
            OtherPrescriptionServiceClaimStatusPrescriptionServiceClaimStatus = (OtherPrescriptionServiceClaimStatusPrescriptionServiceClaimStatus ?? new PrescriptionServiceClaimStatusDataContract[0])
                .Where(claimStatus => _detailPricingClaimTransactionViewModels.All(viewModel => viewModel.CardUniqueId != claimStatus.CardUniqueId))
                .Concat(claimStatuses)
                .ToArray();
        }

        #endregion
    }
}
