/*
 * Hosts the web control for the pre-authorized refills list and wires its load events to the view
 * model. The constructor hands the control to the view model and subscribes to web-view creation.
 * It then runs the same handler once for the current web view, so a view that already exists also
 * gets a LoadCompleted subscription.
 */
using System.CodeDom.Compiler;
using System.Windows;
using System.Windows.Controls;
using Pharmacy.Presentation.Common;
using Pharmacy.Presentation.Module.Transaction.CompositeViewModels;

namespace Pharmacy.Presentation.Module.Transaction.Views
{
    public partial class PreAuthorizedRefillsListView
    {
        public PreAuthorizedRefillsListView(PreAuthorizedRefillsListViewModel viewModel)
        {
            InitializeComponent();
            DataContext = viewModel;

            // The view model needs this reference to call the page's reload function.
            viewModel.WebControl = PreAuthorizedRefillsListBrowserView;

            PreAuthorizedRefillsListBrowserView.AddHandler(EoWebBrowserUtility.AfterWebViewCreateEvent, new RoutedEventHandler(AfterWebViewCreate));
            AfterWebViewCreate(null, new EoWebBrowserAfterCreatedViewRoutedEventArgs(null, null, PreAuthorizedRefillsListBrowserView.WebView));
        }

        private void AfterWebViewCreate(object sender, System.EventArgs e)
        {
            EoWebBrowserAfterCreatedViewRoutedEventArgs args = e as EoWebBrowserAfterCreatedViewRoutedEventArgs;
            if(args != null)
            {
                // A missing web view is skipped, so no handler is attached.
                if(args.NewWebView == null)
                {
                    return;
                }
                
                (DataContext as PreAuthorizedRefillsListViewModel).IsLoaded = false;
                // A new web view is treated as unloaded until its own LoadCompleted fires.
                args.NewWebView.LoadCompleted += WebBrowserLoadCompleted;
            }
        }

        private void WebBrowserLoadCompleted(object sender, EO.WebBrowser.LoadCompletedEventArgs e)
        {
            (DataContext as PreAuthorizedRefillsListViewModel).WebBrowserLoadCompleted(sender as EO.WebBrowser.WebView);
        }
    }
}
