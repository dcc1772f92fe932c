using Microsoft.Practices.Prism.Regions;
using Unity;
using Pharmacy.Presentation.Views;
using Pharmacy.Presentation.ViewModel;
using System.Linq;

namespace Pharmacy.Presentation
{
    /// <summary>
    /// Trigger existed views.  
    /// </summary>
    public class BrowserViewFactory
    {        
        private readonly IRegionManager _regionManager;

        public BrowserViewFactory(IRegionManager regionManager)
        {
            _regionManager = regionManager;
        }

        /// <summary>
        /// Create the views, execute once
        /// </summary>
        public virtual object AddView(IUnityContainer container, string viewName)
        {
            // The view that was active before navigating is remembered so closing the browser can
            // bring it back. A browser that is already active keeps the view it remembered.
            object lastActivedObject = null;
            var views = _regionManager.Regions["ShellViewportRegion"].ActiveViews;
            if (views != null)
            {
                if (views.Any())
                    lastActivedObject = views.First();
            }
          
            _regionManager.Regions["ShellViewportRegion"].RequestNavigate(viewName);

            // Relies on navigation completing synchronously and leaving the browser view first
            // among the active views; otherwise null is returned.
            var browserView = _regionManager.Regions["ShellViewportRegion"].ActiveViews.FirstOrDefault() as EoBrowserView;
            BrowserViewModel vmAddViewModel = null;
            if (browserView != null)
            {
                vmAddViewModel = (BrowserViewModel)browserView.DataContext;
                if (lastActivedObject != browserView)
                    vmAddViewModel.ObjectCaller = lastActivedObject;
            }

            return vmAddViewModel;
        }

        /// <summary>
        /// close the views with viewName
        /// </summary>
        public void CloseView(IUnityContainer container, string viewName)
        {
            var enableView = _regionManager.Regions["ShellViewportRegion"].ActiveViews;
            if (enableView != null)
            {
                // Only a browser that is the active view is closed; with another view active
                // there is nothing to close.
                if (enableView.FirstOrDefault() is EoBrowserView browserView)
                {
                    var closeVm = (BrowserViewModel)browserView.DataContext;
                    var lastActivedObject = closeVm.ObjectCaller;

                    // With no earlier view to restore, the browser is simply deactivated;
                    // otherwise activating the earlier view takes its place.
                    if(lastActivedObject == null)
                    {
                        var closeObject = enableView.First();
                        _regionManager.Regions["ShellViewportRegion"].Deactivate(closeObject);
                    }                
                    else _regionManager.Regions["ShellViewportRegion"].Activate(lastActivedObject);
                }
            }
        }

    }
}
