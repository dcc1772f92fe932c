/*
 * Shows and hides the browser view in the shell viewport in response to ShowBrowserViewEvent.
 * Showing navigates to the browser view through BrowserViewFactory and copies the event's address
 * and option flags onto the view model it returns. It then publishes a ViewActivateEvent naming
 * that view model. Hiding asks the factory to close the browser and publishes a ViewActivateEvent
 * with no view and the None key.
 */
using System.Windows;
using System.Windows.Interactivity;
using System.Windows.Controls;
using Microsoft.Practices.Prism.Regions;
using Unity;
using Pharmacy.Presentation.Views;
using Pharmacy.Presentation.ViewModel;
using Infrastructure.WPF.PrismEvent;
using Pharmacy.Presentation.PrismEvent;

namespace Pharmacy.Presentation
{
    public class BrowserViewManager
    {
        private readonly IUnityContainer _container;
        private readonly BrowserViewFactory _browserViewFactory;
        private readonly IEventManager _eventManager;


        public BrowserViewManager(IEventManager eventManager, IUnityContainer container, IRegionManager regionManager)
        {
            _container = container;
            _browserViewFactory = new BrowserViewFactory(regionManager);
            _eventManager = eventManager;
            _eventManager.Subscribe<ShowBrowserViewEvent>(ShowBrowser);           
        }

        private void ShowBrowser(ShowBrowserViewEvent e)
        {
            if(e.Visible)
            {                                
                var viewModel = (BrowserViewModel)_browserViewFactory.AddView(_container, "BrowserView");
                // AddView yields null when the active view after navigation is not an
                // EoBrowserView; then no properties are set and no activation event is published.
                if (viewModel != null)
                {
                    viewModel.WebAddress = e.WebAddress;
                    viewModel.CanClose = e.CanClose;
                    viewModel.CanBrowse = e.CanBrowse;
                    viewModel.ShowPopOut = e.ShowPopOut;

                    _eventManager.Publish(new ViewActivateEvent
                    {
                        View = viewModel,
                        ViewKey = "BrowserView"
                    });
                }
            }
            else
            {
                // CloseView only acts when a browser is the active view, but the None activation
                // event is published either way.
                _browserViewFactory.CloseView(_container, "BrowserView");
                _eventManager.Publish(new ViewActivateEvent
                {
                    View = null,
                    ViewKey = ViewportManager.ViewportViews.None.ToString()
                });
            }
        }
    }
}
