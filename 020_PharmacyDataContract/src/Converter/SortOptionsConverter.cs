/*
 * Turns a SortingOptions value into a prescription service summary comparer: the sort key picks
 * the comparer class, and the direction picks its first argument, false for ascending and true for
 * descending. The option itself and secondLevelGroupFirst are passed unchanged to every comparer.
 */
using Infrastructure.DataContract.Enum;
using Pharmacy.DataContract.Prescription.Comparer;

namespace Pharmacy.DataContract.Converter
{
    public class SortOptionsConverter
    {
        /// <summary>
        /// secondLevelGroupFirst is false when the caller omits it.
        /// </summary>
        public PrescriptionServiceSummaryBaseComparer ConvertToComparer(SortingOptions sortingOption, bool secondLevelGroupFirst = false)
        {
            switch (sortingOption)
            {
                // Dispense date maps to the service-date comparer and status to the
                // renewable-state comparer; the other keys use the comparer named after them.
                case SortingOptions.BrandNameAscending:
                    return new BrandNamePrescriptionServiceSummaryComparer(false, sortingOption,secondLevelGroupFirst);
                case SortingOptions.DispenseDateAscending:
                    return new ServiceDatePrescriptionServiceSummaryComparer(false, sortingOption,secondLevelGroupFirst);
                case SortingOptions.PrescriptionDateAscending:
                    return new PrescriptionDatePrescriptionServiceSummaryComparer(false, sortingOption,secondLevelGroupFirst);
                case SortingOptions.PrescriberAscending:
                    return new PrescriberPrescriptionServiceSummaryComparer(false, sortingOption,secondLevelGroupFirst);
                case SortingOptions.RxNumberAscending:
                    return new RxNumberPrescriptionServiceSummaryComparer(false, sortingOption,secondLevelGroupFirst);
                case SortingOptions.StatusAscending:
                    return new RenewableStatePrescriptionServiceSummaryComparer(false, sortingOption,secondLevelGroupFirst);
                // The descending cases repeat the ascending ones with true as the first argument.
                case SortingOptions.BrandNameDescending:
                    return new BrandNamePrescriptionServiceSummaryComparer(true, sortingOption,secondLevelGroupFirst);
                case SortingOptions.DispenseDateDescending:
                    return new ServiceDatePrescriptionServiceSummaryComparer(true, sortingOption,secondLevelGroupFirst);
                case SortingOptions.PrescriptionDateDescending:
                    return new PrescriptionDatePrescriptionServiceSummaryComparer(true, sortingOption,secondLevelGroupFirst);
                case SortingOptions.PrescriberDescending:
                    return new PrescriberPrescriptionServiceSummaryComparer(true, sortingOption,secondLevelGroupFirst);
                case SortingOptions.RxNumberDescending:
                    return new RxNumberPrescriptionServiceSummaryComparer(true, sortingOption,secondLevelGroupFirst);
                case SortingOptions.StatusDescending:
                    return new RenewableStatePrescriptionServiceSummaryComparer(true, sortingOption,secondLevelGroupFirst);
                // Any option not among these twelve falls back to service date descending, yet the
                // comparer still receives that option, e.g. an unlisted option yields a
                // ServiceDate comparer built with true and that option.
                default:
                    return new ServiceDatePrescriptionServiceSummaryComparer(true, sortingOption,secondLevelGroupFirst);
            }
        }
    }
}
