/*
 * Shows a one-row status list for the USS provider and lets the user ask for that status again.
 * Loading the list publishes a read request. The reply arrives as a LoadExternalProviderListEvent,
 * whose handler records the connection flags and replaces the row. The row is cached and built
 * lazily from those flags, so clearing the cache forces a rebuild with the current state and a
 * freshly enabled refresh command.
 */
namespace Pharmacy.Presentation.ViewModel
{
    using System.Collections.ObjectModel;

    using Infrastructure.DataContract.Enum;

    using Microsoft.Practices.Prism.Commands;

    using Pharmacy.Presentation.Container;
    using Pharmacy.Presentation.PrismEvent;
    using ServicesStatusViewModelResources = Pharmacy.Presentation.ViewModel.Resources.ServicesStatusViewModel;

    public class ServicesStatusViewModel : ContainerViewModel
    {
        private ServiceStatusItemViewModel _ussProviderStatusItem;

        private bool _isUssConnected;
        private bool _isUSSThirdPartyConfigurationNotFound;

        private bool _ussRefreshCanExecute;

        public ServicesStatusViewModel() : base(typeof(ProvidersStatusViewModel).Name)
        {
            // The subscription lasts for the view model's lifetime, so every later provider-list
            // reply updates this view.
            EventManager.Subscribe<LoadExternalProviderListEvent>(LoadAllExternalProviders);
        }

        public ObservableCollection<ServiceStatusItemViewModel> ServicesStatusData { get; set; }

        public void LoadServicesStatusInformation()
        {
            // The request is published before the collection exists. If the reply is handled
            // first, the handler only stores the flags, and the row built below then reflects
            // them.
            EventManager.Publish(new ReadAllExternalProviderEvent());
            ServicesStatusData = new ObservableCollection<ServiceStatusItemViewModel>();
            ServicesStatusData.Add(UssProviderStatusItem);
        }

        private ServiceStatusItemViewModel UssProviderStatusItem
        {
            get
            {
                // Building the row also re-enables refresh, which is how a pending refresh ends
                // once a reply has replaced the row.
                if (_ussProviderStatusItem == null)
                {
                    _ussRefreshCanExecute = true;
                    _ussProviderStatusItem = new ServiceStatusItemViewModel
                    {
                        Status = _isUssConnected ? ServiceStatus.Active : ServiceStatus.Inactive,
                        ServiceName = ServicesStatusViewModelResources.Uss,
                        RefreshCommand = new DelegateCommand(OnUssRefreshExecute, OnUssRefreshCanExecute),
                        ServiceMessage = _isUSSThirdPartyConfigurationNotFound ? ServicesStatusViewModelResources.UssConfigNotFound : null,
                    };
                }

                return _ussProviderStatusItem;
            }
        }

        private void LoadAllExternalProviders(LoadExternalProviderListEvent e)
        {
            // A null event counts as disconnected with no configuration message. The connection is
            // active only when no exception occurred and the configuration was found.
            _isUssConnected = e != null && !e.ExceptionOccured && !e.USSThirdPartyConfigurationNotFound;
            _isUSSThirdPartyConfigurationNotFound = e != null && e.USSThirdPartyConfigurationNotFound;
            if (ServicesStatusData != null)
            {
                if (ServicesStatusData.Contains(UssProviderStatusItem))
                {
                    ServicesStatusData.Remove(UssProviderStatusItem);
                }

                // The row type raises no change notifications, so the row is rebuilt and re-added
                // rather than updated in place.
                _ussProviderStatusItem = null;
                ServicesStatusData.Add(UssProviderStatusItem);
            }
        }

        private void OnUssRefreshExecute()
        {
            // Disables the button before publishing so that a second request cannot be sent while
            // one is pending.
            _ussRefreshCanExecute = false;
            if (UssProviderStatusItem != null)
            {
                UssProviderStatusItem.RefreshCommand.RaiseCanExecuteChanged();
            }
            EventManager.Publish(new ReadAllExternalProviderEvent());
        }

        private bool OnUssRefreshCanExecute()
        {
            return _ussRefreshCanExecute;
        }
    }

    /// <summary>
    /// Plain data holder; changes to these properties after the row is added are not announced to
    /// the view.
    /// </summary>
    public class ServiceStatusItemViewModel
    {
        public ServiceStatus Status { get; set; }
        public string ServiceName { get; set; }
        public string ServiceMessage { get; set; }
        public DelegateCommand RefreshCommand { get; set; }
    }
}
