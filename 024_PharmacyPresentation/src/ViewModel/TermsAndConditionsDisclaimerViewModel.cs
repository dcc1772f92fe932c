/*
 * Shows the terms and conditions disclaimer in an EO.Wpf WebControl. The constructor initializes
 * the EO browser and subscribes to application inactivity. OnLoad picks the base URL, builds the
 * disclaimer address for the current UI culture and starts loading it. Inactivity invokes
 * CloseView when one has been assigned.
 */
using System;
using System.Globalization;
using EO.Extensions;
using EO.Wpf;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Helper;
using Pharmacy.Presentation.Common;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.PrismEvent;

namespace Pharmacy.Presentation.ViewModel
{
    public class TermsAndConditionsDisclaimerViewModel : ContainerViewModel
    {
        /// <summary>
        /// Only code inside the assembly can assign this callback; a null value makes the
        /// inactivity handler do nothing.
        /// </summary>
        public Action CloseView { get; internal set; }
        public EO.Wpf.WebControl BrowserViewModel { get; set; }

        public TermsAndConditionsDisclaimerViewModel() : base(typeof(AboutViewModel).Name)
        {
            EventManager.Subscribe<ApplicationInactiveEvent>(OnApplicationInactiveEvent);
            EoWebBrowserExtension.InitializeEoBrowser();           
        }

        protected override void OnLoad()
        {
            base.OnLoad();

            // Before any user is active, the URL comes from UserContextManager.CyvivexCDMUrl;
            // after that, from the CdmUrl configuration. new Uri throws when this value is null or
            // not a valid URI.
            var cdmUrl = ViewModelFactory.ApplicationContext.ActiveUser == null
                ? ViewModelFactory.UserContextManager.CyvivexCDMUrl
                : ViewModelFactory.ApplicationContext.GetConfiguration<string>(ConfigurationProperty.CdmUrl);


            // BrowserViewModel must be assigned before OnLoad runs. Loading is asynchronous, so
            // OnLoad returns before the page arrives.
            BrowserViewModel.WebView.LoadUrlAsync(
                TermsAndConditionsDisclaimer.GetTermsAndConditionsDisclaimerURL(new Uri(cdmUrl),
                CultureInfo.CurrentUICulture));
        }

        private void OnApplicationInactiveEvent(ApplicationInactiveEvent e)
        {
            if (CloseView != null)
                CloseView();
        }
    }
}
