/*
 * Drives an embedded browser panel for lab tests that follows the application lock cycle. The
 * constructor turns off the browser toolbar options and subscribes to the inactive and unlock
 * events. When the application goes inactive, the page is replaced by a blank
 * administrative-portal address that carries the logout URI, and the panel closes. On unlock,
 * Initialize reopens the panel on a blank page. The navigation, language, dirty-flag and
 * subscription members return at once.
 */
using System;
using System.Globalization;
using System.Linq.Expressions;
using Infrastructure.Common.Context;
using Pharmacy.Presentation.Container.Interface;
using Pharmacy.Presentation.Module.Patient.Interface;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.Presentation.ViewModelService.Navigation;
using NavigationResult = Pharmacy.Presentation.ViewModelService.Navigation.NavigationResult;
using Pharmacy.Presentation.ViewportManager;
using Microsoft.Practices.Prism.Regions;
using Pharmacy.DataContract.Common;

namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    public class LabTestsManagerViewModel : BrowserViewModel, ILabTestsManagerViewModel, IDisposable
    {
        /// <summary>
        /// This is the backing field for IsOpen: Initialize sets it to true and the inactive
        /// handler sets it to false.
        /// </summary>
        private bool _isOpen;

        #region Constructor

        public LabTestsManagerViewModel(IInputContextSensitive inputContextSensitive)
            : base(inputContextSensitive)
        {
            // Nothing else in this class turns these toolbar options back on after construction.
            InitializeBrowser();

            EventManager.Subscribe<ApplicationInactiveEvent>(OnApplicationInactiveEvent);
            EventManager.Subscribe<ApplicationUnlockEvent>(OnApplicationUnlockEvent);

        }

        #endregion

        #region Properties

        public bool IsOpen
        {
            get { return _isOpen; }
            // Property-changed is raised on every assignment, even when the value is the same.
            set { _isOpen = value; RaisePropertyChanged(() => IsOpen); }
        }
        #endregion

        #region Private Methods

        private void OnApplicationUnlockEvent(ApplicationUnlockEvent applicationUnlockEvent)
        {
            // Unlock does not restore the earlier page, because Initialize resets the address to
            // about:blank.
            Initialize();
        }

        private void OnApplicationInactiveEvent(ApplicationInactiveEvent obj)
        {
            // A new WebAddress is built here instead of reusing WebAddress.AboutBlank, so the
            // event's logout URI and the portal link type go with the blank address.
            WebAddress = new WebAddress
            {
                Address = WebAddress.AboutBlank.Address,
                TypeLink = Infrastructure.DataContract.Enum.BrowserTypeLink.AdministrativePortal,
                AdministrativePortalLogoutUri = obj.AdministrativePortalLogoutUri,
            };

            IsOpen = false;
        }

        #endregion

        public override void Initialize()
        {
            // The panel is marked open first, and then the browser is pointed at a blank page.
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

        #region ILanguageAware Implementation

        public void LanguageChange(CultureInfo culture)
        {
        }

        #endregion

        #region IRegionNavigationAware Methods

        public bool Loading { get; set; }

        public NavigationResult RequestNavigate(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            // Every navigation request gets an accepted result, so navigation to this view is not
            // refused.
            return new NavigationResult(true, null);
        }

        /// <summary>
        /// This returns without calling navigationResultCallback.
        /// </summary>
        public void AsyncRequestNavigate(NavigationRequestType requestType, ViewParameterCollection parameterCollection, System.Action<NavigationResult> navigationResultCallback)
        {
        }

        #endregion

        #region IValidationErrorAware Members

        public bool IsRequiredFieldVisible { get; set; }

        #endregion
        

        #region IDirtyFlagAware Implementation
        public void GetDirtyFlagCollection(DirtyFlagCollectionDataContract compositeCollection)
        {
        }
        #endregion


        #region Implementation of IViewModelDispose

        public virtual void Subscribe()
        {
        }

        public virtual void Unsubscribe()
        {
        }

        /// <summary>
        /// Because this is an explicit implementation, Dispose can only be reached through an
        /// IDisposable reference; it hands off to the base class's Dispose.
        /// </summary>
        void IDisposable.Dispose()
        {
            base.Dispose();
        }

        #endregion
    }
}
