/*
 * Drives an embedded browser window that loads the administrative portal through a cookie-delivery
 * URI with an authorization header. The constructor locks down the browser controls and subscribes
 * to application events. Initialize opens the window and points it at the portal. An inactive
 * event swaps in a blank page carrying the portal logout URI and closes the window, and an unlock
 * event runs Initialize again. The navigation, dirty-flag and subscription members do nothing, and
 * RequestNavigate always reports success.
 */
using System;
using System.Globalization;
using System.Linq.Expressions;
using Infrastructure.Common.Context;
using Infrastructure.DataContract.Enum;
using Infrastructure.WPF.ViewModelService.Validation;
using Pharmacy.Common.Helper;
using Pharmacy.DataContract.Common;
using Pharmacy.Presentation.Module.Prescription.Interface;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.Presentation.ViewModelService.Navigation;
using Pharmacy.Presentation.ViewportManager;
using Pharmacy.Presentation.ViewModel.Interface;

namespace Pharmacy.Presentation.Module.Prescription.ViewModels
{
    public class CentralDataManagerViewModel : BrowserViewModel, ICentralDataManagerViewModel, IDisposable
    {
        private bool _isOpen;
        /// <summary>
        /// Caches the cookie-delivery URI so the configuration lookup and URI generation run only
        /// once.
        /// </summary>
        private string _pharmacyRootUriBuilder;

        public CentralDataManagerViewModel(IInputContextSensitive inputContextSensitive) : base(inputContextSensitive)
        {
            InitializeBrowser();
            EventManager.Subscribe<ApplicationInactiveEvent>(OnApplicationInactiveEvent);
            EventManager.Subscribe<ApplicationUnlockEvent>(OnApplicationUnlockEvent);
        }
        private string GetPharmacyRootDeliverCookie()
        {
            // A null or empty cache is treated as not yet built, so the URI is regenerated on the
            // next call.
            if (!string.IsNullOrEmpty(_pharmacyRootUriBuilder)) return _pharmacyRootUriBuilder;
            
            _pharmacyRootUriBuilder = CookieDeliverUriGenerator.Uri(ViewModelFactory.ApplicationContext.GetConfiguration<string>(ConfigurationProperty.AdministrativePortalUrl));

            

            return _pharmacyRootUriBuilder;
        }

        public bool IsOpen
        {
            get { return _isOpen; }
            set
            {
                _isOpen = value;
                // The view watches this notification and closes its window when the value becomes
                // false.
                RaisePropertyChanged(() => IsOpen);
            }
            
        }

        private void OnApplicationUnlockEvent(ApplicationUnlockEvent applicationUnlockEvent)
        {
            Initialize();
        }

        private void OnApplicationInactiveEvent(ApplicationInactiveEvent obj)
        {
            // The address is replaced before IsOpen is cleared, so the blank page and logout URI
            // are already set when the window closes.
            WebAddress = new WebAddress
            {
                Address = WebAddress.AboutBlank.Address,
                TypeLink = BrowserTypeLink.BlankLink,
                AdministrativePortalLogoutUri = obj.AdministrativePortalLogoutUri
            };          
            IsOpen = false;
        }

        public override void Initialize()
        {
            // Setting IsOpen to true is also what happens again after an unlock, because the
            // unlock handler calls this method.
            IsOpen = true;
            // The authorization header is requested for WebLink, which matches the link type set
            // on this address.
            WebAddress = new WebAddress
            {
                Address = GetPharmacyRootDeliverCookie(),
                AuthorizationHeader = ViewModelFactory.ApplicationContext.GetAuthorizationHeader(BrowserTypeLink.WebLink),
                TypeLink = BrowserTypeLink.WebLink
            };

            
        }

        /// <summary>
        /// Turns off closing, browsing, printing and pop-out, so only this view model decides what
        /// the window shows and when it closes.
        /// </summary>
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
        public NavigationResult RequestNavigate(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            // Reports success without changing the address or any other state.
            return new NavigationResult(true, null);
        }
        public void AsyncRequestNavigate(NavigationRequestType requestType, ViewParameterCollection parameterCollection, Action<NavigationResult> navigationResultCallback)
        {
            
        }

        public bool IsRequiredFieldVisible { get; set; }

        public void GetDirtyFlagCollection(DirtyFlagCollectionDataContract compositeCollection)
        {
            
        }
        
        public virtual void Subscribe()
        {
            
        }

        public virtual void Unsubscribe()
        {
            
        }

        void IDisposable.Dispose()
        {
            // Forwards explicit IDisposable calls to the base browser disposal.
            base.Dispose();
        }
    }
}
