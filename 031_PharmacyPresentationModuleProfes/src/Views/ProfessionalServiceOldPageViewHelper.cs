namespace Pharmacy.Presentation.Module.ProfessionalService.Views
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using Pharmacy.Presentation.Common;
    using Pharmacy.Presentation.Module.ProfessionalService.ViewModels;
    using EO.Wpf;

    /// <summary>
    /// Helper that will validate and create a new view for a containerGrid.
    /// </summary>
    public static class ProfessionalServiceOldPageViewHelper
    {
        /// <summary>
        /// Validate the model and create a new WebControl.
        /// </summary>
        /// <param name="parentGrid">The parent grid</param>
        /// <param name="afterWebViewCreateEvent">The event of after webview created</param>
        /// <param name="dataContext">The data context</param>
        /// <param name="newCreated">The value that determines if WebControl is created</param>
        /// <returns>The created WebControl element</returns>
        public static WebControl ValidateCreateWebControl(Grid parentGrid, Action<object, EventArgs> afterWebViewCreateEvent, object dataContext, out bool newCreated)
        {
            newCreated = false;

            // The grid holds at most the one web control this helper adds, so an empty grid means
            // none was created yet.
            if (parentGrid.Children.Count == 0)
            {
                var containerWebControl = new WebControl { Focusable = false };
                EoWebBrowserUtility.SetBindableSource(containerWebControl, dataContext);
                parentGrid.Children.Add(containerWebControl);

                if (afterWebViewCreateEvent != null)
                {
                    // The handler covers later view creations; the direct call right after runs
                    // the callback once for the view that already exists, with a null sender.
                    containerWebControl.AddHandler(EoWebBrowserUtility.AfterWebViewCreateEvent, (RoutedEventHandler)((sender, e) => afterWebViewCreateEvent(sender, e)));
                    afterWebViewCreateEvent(null, new EoWebBrowserAfterCreatedViewRoutedEventArgs(null, null, containerWebControl.WebView));
                }

                newCreated = true;
                return containerWebControl;
            }
            else
            {
                // Returns null when the first child is not a WebControl, and newCreated stays
                // false.
                return parentGrid.Children[0] as WebControl;
            }
        }

        /// <summary>
        /// Create the web control of a web-page service view on its view model's web address; each web view
        /// of the control tells the view model when its page is loaded.
        /// </summary>
        /// <param name="parentGrid">The parent grid</param>
        /// <param name="view">The service view, whose data context is its view model</param>
        /// <returns>The created WebControl element</returns>
        public static WebControl ValidateCreateWebControl(Grid parentGrid, ProfessionalServiceBaseViewModel.IEoWebBrowser view)
        {
            var viewModel = ((FrameworkElement)view).DataContext as ProfessionalServiceManualWebSiteBaseViewModel;
            bool newCreated;
            return ValidateCreateWebControl(parentGrid, (sender, e) =>
            {
                var webView = (e as EoWebBrowserAfterCreatedViewRoutedEventArgs)?.NewWebView;
                if (webView != null)
                {
                    webView.LoadCompleted += (s, a) => viewModel?.LoadCompletedCommand.Execute(view);
                }
            }, viewModel?.WebAddress, out newCreated);
        }
    }
}
