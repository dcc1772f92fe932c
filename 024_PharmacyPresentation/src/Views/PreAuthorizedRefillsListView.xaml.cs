/*
 * Binds a user control to a refills-list view model and passes page-load completion from its
 * embedded EO browser back to that model. The constructor hands the browser control to the model,
 * then hooks web view creation. Each new web view resets the model's IsLoaded flag and forwards
 * its LoadCompleted event.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Pharmacy.Presentation.Common;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Transaction.CompositeViewModels;

namespace Pharmacy.Presentation.Views
{
    /// <summary>
    /// Interaction logic for PreAuthorizedRefillsListView.xaml
    /// </summary>
    public partial class PreAuthorizedRefillsListView : UserControl
    {
        public PreAuthorizedRefillsListView()
        {
            InitializeComponent();

            var viewModel = ViewModelCreator.TryCreate<PreAuthorizedRefillsListViewModel>();
            this.DataContext = viewModel;
            if (viewModel != null)
            {
                viewModel.WebControl = this.PreAuthorizedRefillsListBrowserView;
            }
            this.PreAuthorizedRefillsListBrowserView.AddHandler(EoWebBrowserUtility.AfterWebViewCreateEvent, new RoutedEventHandler(AfterWebViewCreate));
            // Runs the same setup once for the web view that exists now, so it is hooked without
            // waiting for the creation event.
            AfterWebViewCreate(null, new EoWebBrowserAfterCreatedViewRoutedEventArgs(null, null, this.PreAuthorizedRefillsListBrowserView.WebView));
        }

        void AfterWebViewCreate(object sender, EventArgs e)
        {
            if (e is EoWebBrowserAfterCreatedViewRoutedEventArgs eo)
            {
                // With no web view there is nothing to hook.
                if (eo.NewWebView == null)
                {
                    return;
                }
                if (DataContext != null)
                {
                    (DataContext as PreAuthorizedRefillsListViewModel).IsLoaded = false;
                }

                eo.NewWebView.LoadCompleted += WebBrowserLoadCompleted;
            }
        }

        void WebBrowserLoadCompleted(object sender, EO.WebBrowser.LoadCompletedEventArgs e)
        {
            if (DataContext != null)
            {
                (DataContext as PreAuthorizedRefillsListViewModel).WebBrowserLoadCompleted(this.PreAuthorizedRefillsListBrowserView.WebView);
            }
        }
    }
}
