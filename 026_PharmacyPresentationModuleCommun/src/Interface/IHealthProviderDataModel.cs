/*
 * Contract for a view model that wraps one health provider record in Binding. It exposes a
 * read-only fax number, email address, display name and whether the record can be selected.
 * IsLookingForFaxContact is settable by the caller and says which kind of contact is being sought.
 */
using System.ComponentModel;
using Infrastructure.WPF.ViewModelService.Validation;
using Pharmacy.DataContract.TorsaTro;
using Pharmacy.Presentation.Container.Interface;
using Pharmacy.Presentation.Module.Communications.Models;

namespace Pharmacy.Presentation.Module.Communications.Interface
{
    public interface IHealthProviderDataModel
        : IContainerViewModel, IValidationNotyfierAware
    {
        #region PERMISSIONS

        #endregion

        #region PROPERTIES

        HealthProviderDataContract Binding { get; set; }

        bool IsLookingForFaxContact { get; set; }

        string FaxNumber { get; }

        string EmailAddress { get; }

        string DisplayName { get; }

        bool CanSelectContact { get; }

        IMessagingErrorViewModel MessagingErrorViewModel { get; set; }

        #endregion
    }
}
