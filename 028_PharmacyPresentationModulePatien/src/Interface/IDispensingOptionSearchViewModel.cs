/*
 * Auto-complete search over dispensing options. It exposes the current result list and a callback
 * entry point for completed searches.
 */
using System.Collections.Generic;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Search;
using Infrastructure.WPF.ViewModelService.Event;
using Infrastructure.WPF.ViewModelService.Validation;
using Pharmacy.Presentation.Container.Interface;
using Pharmacy.Presentation.Controller.Params;
using Pharmacy.Presentation.ViewModel.Interface;

namespace Pharmacy.Presentation.Module.Patient.Interface
{
    public interface IDispensingOptionSearchViewModel : IAutoCompleteSearchViewModel<DispensingOptionSearchResultDataContract>
    {
        List<DispensingOptionSearchResultDataContract> Results();
        /// <summary>
        /// Receives the controller-parameter search result type, whereas Results returns data
        /// contracts.
        /// </summary>
        void SearchCallback(DispensingOptionSearchResult result);
    }
}
