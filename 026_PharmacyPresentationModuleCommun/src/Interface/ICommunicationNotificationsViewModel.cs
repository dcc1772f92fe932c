/*
 * Contract for a notifications view model that loads its data, reports whether its date filters
 * changed, and applies the filters.
 */
using Infrastructure.WPF.ViewModelService.Validation;
using Pharmacy.Presentation.Container.Interface;

namespace Pharmacy.Presentation.Module.Communications.Interface
{
    public interface ICommunicationNotificationsViewModel
        : IContainerViewModel, IValidationNotyfierAware
    {
        void SetNotificationsData();
        bool IsDateFiltersChanged();
        void ApplyFilters();
    }
}
