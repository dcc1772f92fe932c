/*
 * Hosts the central data manager inside the shared browser view model and ties its visibility to
 * application lock state. The constructor turns off closing, browsing, printing and pop-out, then
 * subscribes to inactivity and unlock events. Inactivity points the browser at about:blank while
 * carrying the administrative portal logout URI, and sets IsOpen to false. Unlock calls
 * Initialize, which reopens the view on the blank address. The navigation, dirty-flag and language
 * members satisfy ICentralDataManagerViewModel with fixed or empty behavior.
 */
namespace Pharmacy.Presentation.ViewModels
{
    using System;
    using System.Globalization;
    using System.Linq.Expressions;
    using Infrastructure.Common.Context;
    using Infrastructure.DataContract;
    using Infrastructure.DataContract.Enum;
    using Pharmacy.DataContract.Common;
    using Pharmacy.Presentation.PrismEvent;
    using Pharmacy.Presentation.ViewModel;
    using Pharmacy.Presentation.ViewModel.Interface;
    using Pharmacy.Presentation.ViewModelService.Navigation;
    using Pharmacy.Presentation.ViewportManager;

    public class CentralDataManagerViewModel : BrowserViewModel, ICentralDataManagerViewModel
    {
        private bool _isOpen;

        public CentralDataManagerViewModel(IInputContextSensitive inputContextSensitive) : base(inputContextSensitive)
        {
            InitializeBrowser();
            EventManager.Subscribe<ApplicationInactiveEvent>(OnApplicationInactiveEvent);
            EventManager.Subscribe<ApplicationUnlockEvent>(OnApplicationUnlockEvent);
        }

        /// <summary>
        /// The setter always raises the change notification, even when the value is unchanged.
        /// </summary>
        public bool IsOpen
        {
            get
            {
                return _isOpen;
            }
            set
            {
                _isOpen = value;
                RaisePropertyChanged(() => IsOpen);
            }
        }
        private void OnApplicationUnlockEvent(ApplicationUnlockEvent applicationUnlockEvent)
        {
            Initialize();
        }
        private void OnApplicationInactiveEvent(ApplicationInactiveEvent applicationInactiveEvent)
        {
            // A new WebAddress is built rather than reusing WebAddress.AboutBlank, so the logout
            // URI from the event can travel with the blank address.
            WebAddress = new WebAddress
            {
                Address = WebAddress.AboutBlank.Address,
                TypeLink = BrowserTypeLink.CentralDataManager,
                AdministrativePortalLogoutUri = applicationInactiveEvent.AdministrativePortalLogoutUri
            };

            IsOpen = false;
        }
        /// <summary>
        /// Also reached from the unlock handler, so each unlock reopens the view and resets the
        /// address.
        /// </summary>
        public override void Initialize()
        {
            IsOpen = true;
            WebAddress = WebAddress.AboutBlank;
        }

        private void InitializeBrowser()
        {
            CanClose = false;
            CanBrowse = false;
            CanPrint = false;
            ShowPopOut = false;
            EnablePopOut = false;
        }

        public void LanguageChange(CultureInfo culture)
        {
        }

        public bool Loading { get; set; }

        /// <summary>
        /// Returns a NavigationResult built from true and null without looking at the request type
        /// or parameters.
        /// </summary>
        public NavigationResult RequestNavigate(NavigationRequestType requestType,
            ViewParameterCollection parameterCollection)
        {
            return new NavigationResult(true, null);
        }

        public void AsyncRequestNavigate(NavigationRequestType requestType, ViewParameterCollection parameterCollection,
            Action<NavigationResult> navigationResultCallback)
        {
        }

        public bool IsRequiredFieldVisible { get; set; }

        public void GetDirtyFlagCollection(DirtyFlagCollectionDataContract compositeCollection)
        {
        }

        public virtual void Subscribe()
        {
            //No event to subscribe to
        }

        public virtual void Unsubscribe()
        {
            //No event to subscribe to
        }
        /// <summary>
        /// Sends calls made through the IDisposable interface to the class's Dispose method, so
        /// both ways of disposing take the same path.
        /// </summary>
        void IDisposable.Dispose()
        {
            Dispose();
        }
    }
}
