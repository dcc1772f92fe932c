/*
 * Drives the management browser: it shows a blank page on start and after unlock, and when the
 * application goes inactive it switches to a blank administrative-portal address that carries the
 * logout URI from the event.
 */
using Pharmacy.Presentation.PrismEvent;
using System;

namespace Pharmacy.Presentation.ViewModel
{
    using Infrastructure.Common.Context;
    using Infrastructure.DataContract.Enum;

    public class ManagementBrowserViewModel : BrowserViewModel
    {
        /// <summary>
        /// Both subscriptions live as long as the EventManager holds this instance.
        /// </summary>
        public ManagementBrowserViewModel(IInputContextSensitive inputContextSensitive) : base(inputContextSensitive)
        {
            EventManager.Subscribe<ApplicationInactiveEvent>(OnApplicationInactiveEvent);
            EventManager.Subscribe<ApplicationUnlockEvent>(OnApplicationUnlockEvent);
        }

        private void OnApplicationUnlockEvent(ApplicationUnlockEvent applicationUnlockEvent)
        {
            Initialize();
        }

        private void OnApplicationInactiveEvent(ApplicationInactiveEvent obj)
        {
            // The page stays blank, but the portal link type and logout URI from the event are
            // attached to it.
            WebAddress = new WebAddress
            {
                Address = WebAddress.AboutBlank.Address,
                TypeLink = BrowserTypeLink.AdministrativePortal,
                AdministrativePortalLogoutUri = obj.AdministrativePortalLogoutUri,
            };
        }

        public override void Initialize()
        {
            // Resets the browser to the shared blank address; it also runs again on unlock.
            WebAddress = WebAddress.AboutBlank;
        }
    }
}
