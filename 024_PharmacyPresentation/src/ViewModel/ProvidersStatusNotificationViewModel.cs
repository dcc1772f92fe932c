/*
 * Shows the provider status items passed in through navigation. IsNavigationTarget accepts Direct
 * and NewRuntime requests only when the parameters contain "ProviderStatusNotified", and defers
 * other request types to the base class. OnNavigatedTo turns each
 * ExternalProviderStatusDataContract in that parameter into an item through
 * ProvidersStatusViewModel.GetProviderStatusItem and publishes the list through
 * ProvidersStatusData.
 */
using System.Collections.Generic;
using System.Linq;
using Pharmacy.Presentation.Controller.Interfaces;
using Pharmacy.Presentation.ViewModel.Interface;
using Infrastructure.DataContract.CDM;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.ViewportManager;
using Pharmacy.Presentation.ViewModelService.Navigation;

namespace Pharmacy.Presentation.ViewModel
{
    public class ProvidersStatusNotificationViewModel : ContainerViewModel
    {
        private List<ProviderStatusItemViewModel> _providersStatusData;
        public ProvidersStatusNotificationViewModel() : base(typeof(ProvidersStatusNotificationViewModel).Name)
        {
            // nothing to do here, already done in the parent constructor
        }
        public List<ProviderStatusItemViewModel> ProvidersStatusData
        {
            get => _providersStatusData;
            set
            {
                _providersStatusData = value;
                // Notifies on every assignment, so a navigation that rebuilds the list always
                // refreshes the bound view.
                RaisePropertyChanged(() => ProvidersStatusData);
            }
        }
        
        #region Navigation
        protected override bool IsNavigationTarget(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            // A Direct or NewRuntime request without the key is refused rather than passed to the
            // base check.
            return (requestType == NavigationRequestType.Direct || requestType == NavigationRequestType.NewRuntime) ?
                (parameterCollection.Any() && parameterCollection.ContainsKey("ProviderStatusNotified"))
                : base.IsNavigationTarget(requestType, parameterCollection);
        }

        protected override NavigationResult OnNavigatedTo(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            var refresh = false;
            if (requestType == NavigationRequestType.Direct || requestType == NavigationRequestType.NewRuntime)
            {
                if (parameterCollection.ContainsKey("ProviderStatusNotified"))
                {
                    var providerNotifiedStatuses = new List<ProviderStatusItemViewModel>();
                    // If the value is not that enumerable type, the list stays empty but still
                    // replaces the previous data.
                    if (parameterCollection["ProviderStatusNotified"] is IEnumerable<ExternalProviderStatusDataContract> providerStatus)
                    {
                        foreach (var providerStatusDataContract in providerStatus)
                        {
                            providerNotifiedStatuses.Add(ProvidersStatusViewModel.GetProviderStatusItem(providerStatusDataContract, true));
                        }
                    }
                    ProvidersStatusData = providerNotifiedStatuses;
                }
                // Direct and NewRuntime requests return a refresh even when the key is absent;
                // other request types return false without consulting the base class.
                refresh = true;
            }
            return new NavigationResult(refresh);
        }
        #endregion
    }
}
