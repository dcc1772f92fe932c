/*
 * Hosts an EO WPF web control, pairs it with an IBrowserViewModel and adds back and forward
 * navigation, printing, an in-page find bar and console-message forwarding. AfterWebViewCreate
 * attaches handlers to each WebView. It runs once by hand for the initial WebView and again
 * through a routed event for later ones. Mouse, URL, load-complete and new-window handlers are
 * added on Loaded and removed on Unloaded. SearchFindSession is assigned only inside
 * SetFindSession, whose work runs in a dispatcher callback.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using EO.WebBrowser;
using EO.WebBrowser.Wpf;
using Pharmacy.Presentation.Common;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.Presentation.ViewModel.Interface;
using EO.Extensions;

namespace Pharmacy.Presentation.Views
{
    public partial class EoBrowserView : UserControl, IEoWebBrowser
    {
        /// <summary>
        /// Command id given to the F shortcut and matched again in EoBrowserWebViewCommand.
        /// </summary>
        private int ShortCutSearchCommand { get; set; }
        /// <summary>
        /// The current in-page find session. It is null whenever the search panel is collapsed.
        /// </summary>
        private FindSession SearchFindSession { get; set; }
        /// <summary>
        /// Kept so that the navigate-error handler is added to the control only once, on the first
        /// URL change.
        /// </summary>
        private RoutedEventHandler _onNavigateErrorEventHandler;

        /// <summary>
        /// Is null when DataContext is null. Throws if DataContext is not an IBrowserViewModel.
        /// </summary>
        public IBrowserViewModel ViewModel => (IBrowserViewModel)DataContext;

        public EoBrowserView()
        {
            this.InitializeComponent();
            // DataContext may end up null here. Some handlers below check ViewModel for null
            // first, but others use it directly.
            this.DataContext = ViewModelCreator.TryCreateByInterface<IBrowserViewModel>();

            this.EoBrowserClient.Loaded += EoBrowserLoaded;
            this.EoBrowserClient.Unloaded += EoBrowserUnloaded;

            this.EoBrowserClient.AddHandler(EoWebBrowserUtility.AfterWebViewCreateEvent, new RoutedEventHandler(this.AfterWebViewCreate));
            // Subscribes for WebViews created later, then runs the same setup on the WebView that
            // already exists by wrapping it in a hand-built args object.
            this.AfterWebViewCreate(null, new EoWebBrowserAfterCreatedViewRoutedEventArgs(null, null, EoBrowserClient.WebView));

            // Starts with no find session: the panel is collapsed and the search text is cleared.
            SetFindSession(false, false);
        }
        public event EventHandler<ConsoleMessageEventArgs> EventConsoleMessage;

        private void AfterWebViewCreate(object sender, EventArgs e)
        {
            // Calls whose args are some other type, or whose new WebView is null, attach nothing.
            var routedEventArgs = e as EoWebBrowserAfterCreatedViewRoutedEventArgs;
            if (routedEventArgs != null)
            {
                if (routedEventArgs.NewWebView == null) return;
                routedEventArgs.NewWebView.LoadFailed += this.EoBrowserWebViewLoadFailed;
                // F5 and F each map to a command id that comes back through the Command event.
                // Only ShortCutSearchCommand is handled there.
                routedEventArgs.NewWebView.Shortcuts = new[]
                {
                    new Shortcut(102, KeyCode.F5, false, false, false),
                    new Shortcut(ShortCutSearchCommand, KeyCode.F, true, false, false)
                };

                routedEventArgs.NewWebView.Command += this.EoBrowserWebViewCommand;
                routedEventArgs.NewWebView.BeforeRequestLoad += this.EoBrowserWebViewBeforeRequestLoad;
                routedEventArgs.NewWebView.ConsoleMessage += EoBrowserWebViewConsoleMessage;
            }
        }

        private void EoBrowserWebViewLoadFailed(object sender, LoadFailedEventArgs e)
        {
            // A null args object or any error code other than success or cancel counts as a
            // navigation error.
            if(e != null)
                if (e.ErrorCode == ErrorCode.Success || e.ErrorCode == ErrorCode.RequestCanceled)    // no-error and cancel error
                    return;

            // The event is raised only when DataContext is the concrete BrowserViewModel.
            var browserViewModel = DataContext as BrowserViewModel;
            browserViewModel?.NavigationErrorCommandEvent?.Invoke(this, new WebBrowserArgs { EoWebBrowser = this });
        }

        /// <summary>
        /// Removes exactly the handlers that EoBrowserLoaded adds, so a control that is loaded
        /// again holds each handler once.
        /// </summary>
        private void EoBrowserUnloaded(object sender, RoutedEventArgs e)
        {
            this.EoBrowserClient.MouseDown -= this.EoBrowserMouseDown;
            this.EoBrowserClient.WebView.NewWindow -= EoWebBrowserExtension.EoBrowserWebViewNewWindow;
            this.EoBrowserClient.WebView.UrlChanged -= this.EoBrowserWebViewOnUrlChanged;
            this.EoBrowserClient.WebView.LoadCompleted -= this.EoBrowserWebViewLoadCompleted;
        }

        private void EoBrowserLoaded(object sender, RoutedEventArgs e)
        {
            this.EoBrowserClient.MouseDown += this.EoBrowserMouseDown;
            this.EoBrowserClient.WebView.NewWindow += EoWebBrowserExtension.EoBrowserWebViewNewWindow;
            this.EoBrowserClient.WebView.UrlChanged += this.EoBrowserWebViewOnUrlChanged;
            this.EoBrowserClient.WebView.LoadCompleted += this.EoBrowserWebViewLoadCompleted;
        }

        /// <summary>
        /// Reports mouse activity to the view model, if one is set.
        /// </summary>
        private void EoBrowserMouseDown(object sender, MouseButtonEventArgs e)
        {
            if (ViewModel != null)
                ViewModel.ActivityCommand.Execute(e);
        }

        private void EoBrowserWebViewOnUrlChanged(object sender, EventArgs eventArgs)
        {
            // Is null when the sender is not an EO.Wpf.WebView. In that case the view model's
            // address is left unchanged.
            string webAddress = (sender as EO.Wpf.WebView)?.Url;
            if (_onNavigateErrorEventHandler == null)
            {
                _onNavigateErrorEventHandler = this.OnNavigateError;
                this.EoBrowserClient.AddHandler(EoWebBrowserUtility.NavigateErrorEvent, _onNavigateErrorEventHandler);
            }
            // Back is enabled only while the page returns text, and only when history exists or
            // the view model has initial HTML to reload. OnBrowseBackClick uses that HTML as its
            // fallback.
            this.browseBack.IsEnabled = (this.EoBrowserClient.WebView.CanGoBack || this.ViewModel.HasInitialDocumentText) && (this.EoBrowserClient.WebView.GetText() != null);
            this.browseForward.IsEnabled = this.EoBrowserClient.WebView.CanGoForward;
            if (ViewModel != null && ViewModel.WebAddress != null && webAddress != null)
                ViewModel.WebAddress.Address = webAddress;
        }

        private void OnBrowseBackClick(object sender, RoutedEventArgs e)
        {
            if (this.EoBrowserClient.WebView.CanGoBack)
            {
                this.EoBrowserClient.WebView.GoBack();
            }
            else
            {
                // With no history, Back reloads the view model's initial document text.
                this.EoBrowserClient.WebView.LoadHtmlAsync(this.ViewModel.InitialDocumentText);
            }
        }

        private void BrowseForwardClick(object sender, RoutedEventArgs e)
        {
            this.EoBrowserClient.WebView.GoForward();
        }

        private void EoBrowserWebViewLoadCompleted(object sender, LoadCompletedEventArgs e)
        {
            // The activity message and the command run only when a handler is set. DocumentSource
            // is replaced on every completed load.
            if (this.ViewModel.LoadCompletedCommand != null)
            {
                ViewModel.AddActivityMessage?.Invoke(this, "Before EoBrowserWebViewLoadCompleted");

                this.ViewModel.LoadCompletedCommand(this, new WebBrowserArgs { EoWebBrowser = this });
            }
            this.ViewModel.DocumentSource = new BrowserSource { Browser = this.EoBrowserClient };
        }

        private void OnPrintClicked(object sender, RoutedEventArgs e)
        {
            // Print is disabled while the handler runs, so a click during printing is dropped by
            // this check.
            if(!this.Print.IsEnabled)
                return;
            if (this.ViewModel.PrintCommandEvent != null)
            {
                this.Print.IsEnabled = false;
                this.ViewModel.PrintCommandEvent(this, new WebBrowserArgs { EoWebBrowser = this });
                this.Print.IsEnabled = true; 
            }
        }

        /// <summary>
        /// Delegates to WaitDocumentLoadAllComplete before the control or its script engine is
        /// handed out.
        /// </summary>
        private void WaitForBrowserToLoad()
        {
            EoWebBrowserExtension.WaitDocumentLoadAllComplete(this.EoBrowserClient);
        }

        public EO.Wpf.WebControl WebControl
        {
            // Every read waits for loading first, so callers get the control only after
            // WaitForBrowserToLoad returns.
            get
            {
                WaitForBrowserToLoad();
                return this.EoBrowserClient;
            }
        }

        /// <summary>
        /// Runs the script in the current WebView after the load wait and returns the browser's
        /// result object.
        /// </summary>
        public object EvalScript(string scriptToRun)
        {
            WaitForBrowserToLoad();

            return this.EoBrowserClient.WebView.EvalScript(scriptToRun);
        }

        /// <summary>
        /// Reports keyboard activity to the view model, if one is set.
        /// </summary>
        private void OnBrowserClientPreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (this.ViewModel != null)
                this.ViewModel.ActivityCommand.Execute(e);
        }

        /// <summary>
        /// Logs the exception message and stack trace. It expects e to be
        /// EoWebBrowserRoutedEventArgs carrying an Exception.
        /// </summary>
        private void OnNavigateError(object sender, EventArgs e)
        {
            if(this.DataContext == null)
                return;

            var eoWebBrowserRoutedEventArgs = e as EoWebBrowserRoutedEventArgs;

            ((BrowserViewModel)DataContext).LogMessageToApplicationLogger(eoWebBrowserRoutedEventArgs.Exception.Message + "\n" + eoWebBrowserRoutedEventArgs.Exception.StackTrace);
        }

        /// <summary>
        /// Gives the browser control to each new non-null view model.
        /// </summary>
        private void BrowserViewOnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if(this.DataContext == null)
                return;
            ViewModel.Browser = this.EoBrowserClient;
        }

        private void EoBrowserWebViewCommand(object sender, CommandEventArgs e)
        {
            // Only the search shortcut is acted on. It opens a find session, or moves to the next
            // match if one is already open.
            if (e.CommandId == this.ShortCutSearchCommand)
            {
                SetFindSession(true, false);
            }
        }

        /// <summary>
        /// With active false, any session is stopped and the text is cleared. With active and reset
        /// both true, the session is restarted using the current text. With active true and reset
        /// false, a session is started if none exists, otherwise it moves to the next match.
        /// </summary>
        private void SetFindSession(bool active, bool reset)
        {
            this.Dispatcher.LaunchInUiThread(() =>
            {
                if (this.SearchFindSession != null && (!active || reset))
                {
                    this.SearchFindSession.Stop();
                    // The session is set to null before the text is cleared. The TextChanged event
                    // this triggers then sees no session, calls SetFindSession(false, true) and
                    // does not restart a search.
                    this.SearchFindSession = null;
                    if (!active)
                    {
                        this.SearchTextBox.Text = string.Empty;
                    }
                }

                if (active)
                {
                    if (this.SearchFindSession == null)
                    {
                        this.SearchFindSession = EoBrowserClient.WebView.StartFindSession(this.SearchTextBox.Text, false);
                    }
                    else
                    {
                        this.SearchFindSession.Next();
                    }
                }

                // The panel is shown exactly when a session exists.
                this.SearchPanel.Visibility = this.SearchFindSession == null ? Visibility.Collapsed : Visibility.Visible;

                // Focus is set only when the box is visible.
                if (SearchTextBox.IsVisible)
                    this.SearchTextBox.Focus();
            });
        }

        private void SearchTextBoxTextChanged(object sender, TextChangedEventArgs e)
        {
            // While a session is open, each edit restarts it with the new text. While no session
            // is open, editing opens nothing.
            SetFindSession(this.SearchFindSession != null, true);
        }

        private void CloseSearchPanelButtonClick(object sender, RoutedEventArgs e)
        {
            SetFindSession(false, false);
        }

        private void SearchTextBoxKeyDown(object sender, KeyEventArgs e)
        {
            // Return moves to the next match and Escape closes the find bar. Marking the key
            // handled stops it from being processed further.
            if (e.Key == Key.Return && this.SearchFindSession != null)
            {
                SearchFindSession.Next();
                e.Handled = true;
            }
            if (e.Key == Key.Escape && this.SearchFindSession != null)
            {
                SetFindSession(false, false);
                e.Handled = true;
            }
        }

        /// <summary>
        /// The find bar closes and its text clears whenever the WebView starts loading a request.
        /// </summary>
        private void EoBrowserWebViewBeforeRequestLoad(object sender, BeforeRequestLoadEventArgs e)
        {
            SetFindSession(false,false);
        }

        private void NextSearchButtonClick(object sender, RoutedEventArgs e)
        {
            // Does nothing when no find session is open.
            if (this.SearchFindSession != null)
            {
                this.SearchFindSession.Next();
            }
        }

        private void PreviousSearchButtonClick(object sender, RoutedEventArgs e)
        {
            // Does nothing when no find session is open.
            if (this.SearchFindSession != null)
            {
                this.SearchFindSession.Previous();
            }
        }

        private void EoBrowserWebViewConsoleMessage(object sender, ConsoleMessageEventArgs e)
        {
            // Raises EventConsoleMessage with this view as sender only when it has subscribers.
            if (this.EventConsoleMessage != null)
            {
                this.EventConsoleMessage(this,e);
            }
        }
    }
}
