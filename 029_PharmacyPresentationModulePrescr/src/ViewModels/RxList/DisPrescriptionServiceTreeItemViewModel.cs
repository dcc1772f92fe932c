/*
 * Presents a prescription summary from the DIS registry as a tree item, building on the
 * last-service tree item. SetLastServiceTreeItemDataContract must run first: it stores the summary
 * in the base and keeps a DIS-typed reference that the registry-source and dispense-type
 * properties read. Each of those properties guards against that reference being null. When
 * LocalDisPrescription has entries, the Rx number and DIS text show their joined numbers instead
 * of the item's own. Navigation to this view model is rejected by throwing.
 */
using System.Collections.Generic;
using System.Linq;
using Pharmacy.DataContract.DIS;
using Pharmacy.Presentation.DataHandler;
using Pharmacy.Presentation.ViewModel.Resources;
using ServiceNavigationResult = Pharmacy.Presentation.ViewModelService.Navigation.NavigationResult;
using Pharmacy.DataContract.Prescription;

namespace Pharmacy.Presentation.Module.Prescription.ViewModels.RxList
{
    public class DisPrescriptionServiceTreeItemViewModel : LastServiceTreeItemViewModel
    {
        public List<LastServiceTreeItemViewModel> LocalDisPrescription { get; set; }

        /// <summary>
        /// Uses the class's own type name as the view model name; the protected overload lets
        /// subclasses pass theirs.
        /// </summary>
        public DisPrescriptionServiceTreeItemViewModel(ICdmDataHandler cdmDataHandler)
            : base(typeof(DisPrescriptionServiceTreeItemViewModel).Name, cdmDataHandler)
        {
        }

        protected DisPrescriptionServiceTreeItemViewModel(string viewModelName, ICdmDataHandler cdmDataHandler)
            : base(viewModelName, cdmDataHandler)
        {
        }

        public override void SetLastServiceTreeItemDataContract(PrescriptionServiceSummaryDataContract prescriptionDataContract)
        {
            base.SetLastServiceTreeItemDataContract(prescriptionDataContract);
            // The "as" cast leaves DisPrescriptionServiceSummary null when the contract is not a
            // DIS summary, which is why the properties below check for null.
            DisPrescriptionServiceSummary = prescriptionDataContract as DisPrescriptionServiceSummaryDataContract;
        }

        public string DisRegistrySource
        {
            get
            {
                if (DisPrescriptionServiceSummary == null)
                {
                    return string.Empty;
                }

                return DisPrescriptionServiceSummary.DisRegistrySource;
            }
        }

        public override string RxNumberPadded
        {
            get
            {
                // If we have loaded local DIS prescriptions, show the pharmacy record numbers
                if (LocalDisPrescription != null && LocalDisPrescription.Any())
                {
                    // Entries whose padded numbers are A and B yield "A, B".
                    return string.Join(", ", LocalDisPrescription.Select(i => i.RxNumberPadded));
                }

                // Without local entries, the item's own RxNumber is shown through To8DigitsString.
                return InternalPrescriptionServiceSummary.RxNumber.To8DigitsString();
            }
        }

        public override string DisPrescriptionText
        {
            get
            {
                // If we have loaded local DIS prescriptions, show the pharmacy record numbers
                if (LocalDisPrescription != null && LocalDisPrescription.Any())
                {
                    return string.Format(ServiceTreeItemViewModel.RxText, string.Join(", ", LocalDisPrescription.Select(i => i.RxNumberPadded)));
                }
                
                // Null rather than an empty string when no local entries are loaded.
                return null;
            }
        }

        public override bool IsLocalRxVisible
        {
            get
            {
                // True only when the registry source equals MedicationDomain.
                return DisRegistrySource == DisRequestDataContract.MedicationDomain;
            }
        }


        public override bool IsCancerCentreDispense
        {
            get
            {
                // Each dispense flag is false without a DIS summary and otherwise matches
                // PrescriptionType exactly, case-sensitively, against one literal code.
                return DisPrescriptionServiceSummary != null && string.Equals(DisPrescriptionServiceSummary.PrescriptionType, "ACB");
            }
        }

        public override bool IsBlueCrossDispense
        {
            get
            {
                return DisPrescriptionServiceSummary != null && string.Equals(DisPrescriptionServiceSummary.PrescriptionType, "ABC");
            }
        }

        public override bool IsPharmacyBatchDispense
        {
            get
            {
                return DisPrescriptionServiceSummary != null && string.Equals(DisPrescriptionServiceSummary.PrescriptionType, "PHARM_BATCH");
            }
        }

        protected override ServiceNavigationResult OnNavigatedTo(ViewModelService.Navigation.NavigationRequestType requestType, ViewportManager.ViewParameterCollection parameterCollection)
        {
            // Always throws, with the runtime type and request type, so this item never serves as
            // a navigation target.
            throw new Infrastructure.Common.Exception.RequestNavigateDeprecatedException(GetType(), requestType.ToString());
        }
    }
}
