/*
 * Declares the view model contract behind an EO.Wpf browser control. It holds the address to load
 * and flags for closing, browsing, printing, auxiliary content and pop-out. It also holds handlers
 * for load completion, printing and navigation errors, and a document-changed event. A timeout
 * with its expiry handler, a loading flag and a blocking wait for a full load cover loading.
 * Logging and activity messages go through the view model.
 */
using EO.Wpf;
using Microsoft.Practices.Prism.Commands;
using System;
using System.Windows;

namespace Pharmacy.Presentation.ViewModel.Interface
{
    public interface IBrowserViewModel
    {
        WebAddress WebAddress { get; set; }
        void CancelNavigation();

        bool CanClose { get; set; }
        bool CanBrowse { get; set; }
        bool CanPrint { get; set; }
        bool CanIncludeAuxiliary { get; set; }

        bool IncludeAuxiliary { get; set; }
        bool ShowPopOut { get; set; }
        bool EnablePopOut { get; set; }

        EventHandler<WebBrowserArgs> LoadCompletedCommand { get; set; }
        EventHandler<WebBrowserArgs> PrintCommandEvent { get; set; }
        EventHandler<WebBrowserArgs> NavigationErrorCommandEvent { get; set; }
        event EventHandler<BrowserViewModel.DocumentChangedEventArgs> DocumentChanged;

        EventHandler TimeoutExpired { get; set; }
        int Timeout { get; set; }
        bool IsLoading { get; }
        void WaitDocumentLoadAllComplete();

        void LogMessageToApplicationLogger(string message);
        void LogMessageToApplicationLogger(Exception exception);

        void Dispose();

        EventHandler<string> AddActivityMessage { get; set; }

        DelegateCommand<object> ActivityCommand { get; }

        bool HasInitialDocumentText { get; }
        string InitialDocumentText { get; }
        /// <summary>
        /// DocumentSource and Browser have setters only, so the view hands these in and cannot read
        /// them back through this contract.
        /// </summary>
        BrowserSource DocumentSource { set; }

        WebControl Browser { set; }
    }
}
