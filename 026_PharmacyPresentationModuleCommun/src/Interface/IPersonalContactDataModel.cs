/*
 * Defines a view model contract built around an address book contact binding. It exposes a
 * settable fax-lookup flag and read-only fax, email, display-name and can-select values.
 * Implementers must also satisfy the listed infrastructure, Prism navigation and validation
 * interfaces and be disposable.
 */
using System;
using Infrastructure.WPF.ViewModelService;
using Infrastructure.WPF.ViewModelService.Validation;
using Pharmacy.Presentation.Container.Interface;
using Pharmacy.Presentation.ViewModelService.Navigation;
using Pharmacy.DataContract.AddressBook;


namespace Pharmacy.Presentation.Module.Communications.Interface
{
    public interface IPersonalContactDataModel : IContainerViewModel, ILanguageAware, INavigationService, IViewModel,
        Infrastructure.WPF.ViewModelService.Event.IEventSourceIdentifier,
        Infrastructure.WPF.ViewModelService.DirtyFlag.IDirtyFlagAware,
        Infrastructure.WPF.ViewModelService.Validation.IValidationErrorAware,
        Microsoft.Practices.Prism.Regions.INavigationAware,
        IValidationNotyfierAware,
        IDisposable
    {
        /// <summary>
        /// Binding and IsLookingForFaxContact are the only members here with setters; the rest can
        /// only be read through this interface.
        /// </summary>
        AddressBookContactDataContract Binding { get; set; }


        System.Boolean IsLookingForFaxContact { get; set; }
        System.String FaxNumber { get; }
        System.String EmailAddress { get; }
        System.String DisplayName { get; }
        System.Boolean CanSelectContact { get; }
    }
}
