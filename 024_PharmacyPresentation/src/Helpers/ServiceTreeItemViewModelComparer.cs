/*
 * Orders service tree items by their prescription service summaries. Placeholder summaries go
 * ahead of all others, and the rest are left to the injected summary comparer.
 */
using System.Collections;
using System.Collections.Generic;
using Pharmacy.DataContract.Prescription;
using Pharmacy.Presentation.ViewModel;

namespace Pharmacy.Presentation.Helpers
{
    public class ServiceTreeItemViewModelComparer : IComparer, IComparer<ServiceTreeItemViewModel>
    {
        private readonly IComparer<PrescriptionServiceSummaryDataContract> _prescriptionServiceSummaryComparer;

        public ServiceTreeItemViewModelComparer(IComparer<PrescriptionServiceSummaryDataContract> prescriptionServiceSummaryComparer)
        {
            _prescriptionServiceSummaryComparer = prescriptionServiceSummaryComparer;
        }

        public int Compare(ServiceTreeItemViewModel x, ServiceTreeItemViewModel y)
        {
            var x1 = x?.PrescriptionServiceSummary;
            var y1 = y?.PrescriptionServiceSummary;
            // Two placeholders compare equal, and a placeholder sorts before anything else.
            if (x1 is PlaceholderSummaryDataContract)
            {
                if (y1 is PlaceholderSummaryDataContract)
                    return 0;
                return -1;
            }

            if (y1 is PlaceholderSummaryDataContract)
                return 1;
            // A null item or summary reaches the injected comparer as null. So does any argument
            // to the object overload that is not a ServiceTreeItemViewModel.
            return _prescriptionServiceSummaryComparer.Compare(x1, y1);
        }

        public int Compare(object x, object y)
        {
            return Compare(x as ServiceTreeItemViewModel, y as ServiceTreeItemViewModel);
        }
    }
}
