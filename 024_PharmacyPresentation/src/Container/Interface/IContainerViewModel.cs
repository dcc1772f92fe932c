/*
 * Defines the base contract shared by container view models. It combines language, navigation,
 * view model, event-source, dirty-flag, validation, Prism navigation-awareness and disposal
 * interfaces, and adds view state, required-field visibility, subscription calls and dirty-flag
 * gathering.
 */
using System;
using Infrastructure.WPF.ViewModelService;
using Infrastructure.WPF.ViewModelService.DirtyFlag;
using Infrastructure.WPF.ViewModelService.Event;
using Infrastructure.WPF.ViewModelService.Validation;
using Infrastructure.Workflow.Client.Enum;
using Microsoft.Practices.Prism.Regions;
using Pharmacy.DataContract.Common;
using Pharmacy.Presentation.ViewModelService.Navigation;


namespace Pharmacy.Presentation.Container.Interface
{
    public interface IContainerViewModel : ILanguageAware, INavigationService, IViewModel, IEventSourceIdentifier, IDirtyFlagAware, IValidationErrorAware, INavigationAware, IValidationNotyfierAware, IDisposable
    {
        ViewState ViewState { get; set; }

        bool IsRequiredFieldVisible { get; set; }        

        /// <summary>
        /// Returns nothing, so the supplied collection is the only parameter through which an
        /// implementer can report anything back.
        /// </summary>
        void GetDirtyFlagCollection(DirtyFlagCollectionDataContract compositeCollection);
        void Subscribe();
        void Unsubscribe();

    }
}
