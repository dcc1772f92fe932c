/*
 * Hosts the ordering portal in an embedded web browser control. It uses a lazily created browser
 * view model set to a one-minute timeout, with closing, browsing, printing and pop-out turned off.
 * Initialize loads the portal URL from configuration and sends the active user's compressed token
 * as an Authorization header when a token exists. The window assigned to CurrentWindow is closed
 * on application lock, user logout and fast-user-access logout. The browser control is disposed
 * with the view model.
 */
using System;
using Pharmacy.Presentation.Container;
using EO.Wpf;
using System.Windows;
using EO.Extensions;
using EO.WebBrowser;
using Infrastructure.DataContract.Enum;
using Infrastructure.Client.Security;
using System.Net.Http;
using System.Net.Http.Headers;
using Infrastructure.Common;
using Pharmacy.Presentation.Context;
using Pharmacy.Presentation.ViewModel.Interface;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.PrismEvent;

namespace Pharmacy.Presentation.ViewModel
{
    public class OrderingViewModel : ContainerViewModel
    {
        private readonly IApplicationContext _applicationContext;

        private readonly Lazy<IBrowserViewModel> _browserViewModel;

        public Window CurrentWindow { get; set; }

        public OrderingViewModel(IApplicationContext applicationContext, Func<IBrowserViewModel> browserViewModelFactory) : base(typeof(OrderingViewModel).Name)
        {
            _applicationContext = applicationContext;
            _browserViewModel = new Lazy<IBrowserViewModel>(browserViewModelFactory);

            // Reading BrowserViewModel here forces the lazy factory to run, so the timeout and the
            // disabled features are applied at construction.
            InitializeBrowser(BrowserViewModel);

            EventManager.Subscribe<ApplicationLockEvent>(OnApplicationLockEvent);
            EventManager.Subscribe<FastUserAccessLogoutEvent>(OnFastUserAccessLogoutEvent);
            EventManager.Subscribe<UserLogoutEvent>(OnUserLogoutEvent);
        }

        private void CloseWindow()
        {
            // A lock or logout that arrives before CurrentWindow is assigned closes nothing.
            if (CurrentWindow != null)
                CurrentWindow.Close();
        }

        protected override void DisposeAdditionalComponents()
        {
            if (EoWebBrowser != null)
            {
                EoWebBrowser.Dispose();
                // Nulling the reference makes a repeated dispose a no-op.
                EoWebBrowser = null;
            }
        }

        // ApplicationLock: Close Ordering Portal
        // ReSharper disable once UnusedParameter.Local
        private void OnApplicationLockEvent(ApplicationLockEvent applicationLockEvent)
        {
            CloseWindow();
        }

        // UserLogout: Close Ordering Portal
        // ReSharper disable once UnusedParameter.Local
        private void OnUserLogoutEvent(UserLogoutEvent userLogoutEvent)
        {
            CloseWindow();
        }

        private void OnFastUserAccessLogoutEvent(FastUserAccessLogoutEvent fastUserAccessLogoutEvent)
        {
            CloseWindow();
        }

        public IBrowserViewModel BrowserViewModel
        {
            get
            {
                // The timeout is set only on the first read, when reading Value also creates the
                // instance; later reads return that instance unchanged.
                if (!_browserViewModel.IsValueCreated)
                {
                    // 1 minute Timeout.
                    int timeoutInMiliseconds = 60 * 1000;

                    _browserViewModel.Value.Timeout = timeoutInMiliseconds;

                }

                return _browserViewModel.Value;
            }
        }

        public WebControl EoWebBrowser { get; set; }

        private void GoToUrl(string url)
        {
            // Each link of the chain is checked, so a missing context, user or token falls back to
            // an unauthenticated request.
            if (_applicationContext != null && _applicationContext.ActiveUser != null && _applicationContext.ActiveUser.Token != null)
            {
                AuthorizationHeader header = new AuthorizationHeader(new CredentialToken { Token = _applicationContext.ActiveUser.Token }.CompressedToken);
                // The header value is the scheme from HeaderType followed by the Base64 form of
                // HeaderValue's bytes, stored under the "Authorization" header name.
                AuthenticationHeaderValue authHeader = new AuthenticationHeaderValue(header.HeaderType.ToString(), Convert.ToBase64String(header.HeaderValue));

                Request request = new Request(url)
                {
                    Headers = {
                        { System.Net.HttpRequestHeader.Authorization.ToString(), authHeader.ToString() }
                    }
                };

                // Load the request object
                EoWebBrowser.WebView.LoadRequestAsync(request);
            }
            else
            {
                Request request = new Request(url);
                EoWebBrowser.WebView.LoadRequestAsync(request);
            }
        }

        public override void Initialize()
        {
            // EoWebBrowser must already be assigned here, because GoToUrl calls its WebView
            // without a null check.
            GoToUrl(_applicationContext.GetConfiguration<string>(ConfigurationProperty.OrderingPortalUrl));
        }

        private void InitializeBrowser(IBrowserViewModel browserViewModel)
        {
            // When called from the constructor, BrowserViewModel and the parameter are the same
            // instance.
            BrowserViewModel.CanIncludeAuxiliary = false;

            browserViewModel.CanClose = false;
            browserViewModel.CanBrowse = false;
            browserViewModel.CanPrint = false;
            browserViewModel.ShowPopOut = false;
            browserViewModel.EnablePopOut = false;
        }
    }
}
