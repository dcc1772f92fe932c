/*
 * Backs a WPF browser panel. It holds either an address or inline HTML to show, tracks whether a
 * page load is in progress with two timers, and exposes commands for closing, popping out and
 * reporting user activity. Setting WebAddress stops both timers and, for a non-empty address,
 * calls OnNavigate, which marks the window busy and starts a 45-second guard timer plus an
 * optional timeout timer. OnLoadCompleted, which is attached to LoadCompletedCommand, and
 * CancelNavigation stop both timers again. An expired timeout cancels the load and raises
 * TimeoutExpired. The EO web control is supplied through the write-only Browser property, and
 * CancelNavigation, WaitDocumentLoadAllComplete and Dispose act on it only when it is set.
 */
using System;
using Infrastructure.Common;
using Infrastructure.Common.Context;
using Infrastructure.Common.Log;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Interface;
using Microsoft.Practices.Prism.Commands;
using Unity;
using Pharmacy.Presentation.Common;
using Microsoft.Win32;
using System.Windows.Input;
using Pharmacy.Presentation.Composite;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.ViewModel.Interface;
using System.Timers;

namespace Pharmacy.Presentation.ViewModel
{
  public class BrowserViewModel : CompositeViewModel, IBrowserViewModel
  {
    #region Fields
    /// <summary>
    /// IsEnabled decides whether ActivityCommand may run, and ActivityExecute passes each reported
    /// activity to OnActivity.
    /// </summary>
    readonly IInputContextSensitive _inputContextSensitive;
    /// <summary>
    /// Navigation timeout timer. OnNavigate sets its interval from Timeout, and its Elapsed handler
    /// cancels the load.
    /// </summary>
    readonly Timer _timer;
    /// <summary>
    /// Guard timer that makes the window closable again 45 seconds after a navigation starts, even
    /// if no load-completed callback arrives.
    /// </summary>
    readonly Timer _timerCanCloseWindow;
    /// <summary>
    /// False only while a navigation is pending; IsLoading reports the inverse.
    /// </summary>
    bool _canCloseWindow;
    IApplicationLogger _applicationLogger;

    ICommand _closeWindowCommand;

    readonly DelegateCommand<object> _activityCommand;

    bool _canClose;
    bool _canBrowse;
    bool _canPrint;
    bool _canIncludeAuxiliary;
    bool _includeAuxiliary;
    bool _showPopOut;
    bool _enablePopOut;
    WebAddress _webAddress;
    /// <summary>
    /// Set through Browser. It is null until then and after Dispose, and every use checks for null.
    /// </summary>
    protected EO.Wpf.WebControl _browser;

    #endregion

    #region Constructor

    public BrowserViewModel(IInputContextSensitive inputContextSensitive)
    {
      // The interval is 45000 ms. AutoReset keeps its default of true, so the timer fires every 45
      // s until stopped, and each firing only sets the flag to true again.
      _timerCanCloseWindow = new Timer(45000);
      _timerCanCloseWindow.Elapsed += (a, b) => { _canCloseWindow = true; };
      _canCloseWindow = true;
      // Created with the default 100 ms interval; OnNavigate replaces that with Timeout before
      // starting it.
      _timer = new Timer();
      _timer.Elapsed += OnTimeoutExpired;

      // Combined into the delegate so that whoever invokes LoadCompletedCommand stops both timers;
      // Dispose removes it again.
      LoadCompletedCommand += OnLoadCompleted;
      _inputContextSensitive = inputContextSensitive;

      CloseCommand = new DelegateCommand(CloseExecute, CloseCanExecute);
      PopOutCommand = new DelegateCommand(PopOutExecute, PopOutCanExecute);

      _activityCommand = new DelegateCommand<object>(ActivityExecute, ActivityCanExecute);

      _closeWindowCommand = new DelegateCommand(CloseWindowCommandExecute);
    }
    #endregion

    #region CloseWindowCommand

    private void CloseWindowCommandExecute()
    {
      // Does nothing when no close action has been assigned.
      if (OnCloseAction != null)
        OnCloseAction();
    }

    public ICommand CloseWindowCommand
    {
      get { return _closeWindowCommand; }
      set
      {
        _closeWindowCommand = value;
        RaisePropertyChanged(() => CloseWindowCommand);
      }
    }

    public Action OnCloseAction { get; set; }

    #endregion

    public bool IsLoading
    {
      // True from OnNavigate until load completion, cancellation, a new WebAddress or the 45 s
      // guard, whichever comes first.
      get { return !_canCloseWindow; }
    }


    protected void OnLoadCompleted(object sender, WebBrowserArgs e)
    {
      _timer.Stop();
      _timerCanCloseWindow.Stop();
      _canCloseWindow = true;
    }

    private void OnTimeoutExpired(object sender, ElapsedEventArgs e)
    {
      // System.Timers.Timer raises Elapsed on a thread-pool thread by default. The load is stopped
      // before subscribers are told, and they receive null event args.
      CancelNavigation();
      if (null != TimeoutExpired) TimeoutExpired(this, null);
    }

    private bool ActivityCanExecute(object eventArgs)
    {
      // Activity is accepted only when fast user access is not disabled in the application context
      // and the input-context service is enabled.
      return ViewModelFactory.ApplicationContext.FastUserAccessMode != Infrastructure.DataContract.Enum.FastUserAccess.Disable && _inputContextSensitive.IsEnabled;
    }

    private void ActivityExecute(object eventArgs)
    {
      _inputContextSensitive.OnActivity(eventArgs);
    }

    public DelegateCommand<object> ActivityCommand
    {
      get { return _activityCommand; }
    }

    public bool CanClose
    {
      get { return _canClose; }
      set
      {
        _canClose = value;
        RaisePropertyChanged(() => CanClose);
      }
    }

    public bool CanBrowse
    {
      get { return _canBrowse; }
      set
      {
        _canBrowse = value;
        RaisePropertyChanged(() => CanBrowse);
      }
    }

    public bool CanPrint
    {
      get { return _canPrint; }
      set
      {
        _canPrint = value;
        RaisePropertyChanged(() => CanPrint);
      }
    }

    public bool CanIncludeAuxiliary
    {
      get { return _canIncludeAuxiliary; }
      set
      {
        // An equal value returns early so no notification is raised, unlike CanClose, CanBrowse
        // and CanPrint, which always notify.
        if (value == _canIncludeAuxiliary) return;

        _canIncludeAuxiliary = value;
        RaisePropertyChanged(() => CanIncludeAuxiliary);
      }
    }

    /// <summary>
    /// Gets or sets the include auxiliary flag.
    /// </summary>
    /// <value>The include auxiliary flag.</value>
    public bool IncludeAuxiliary
    {
      get { return _includeAuxiliary; }
      set
      {
        if (value == _includeAuxiliary) return;

        _includeAuxiliary = value;
        RaisePropertyChanged(() => IncludeAuxiliary);
      }
    }

    public bool ShowPopOut
    {
      get { return _showPopOut; }
      set
      {
        _showPopOut = value;
        RaisePropertyChanged(() => ShowPopOut);
      }
    }

    public bool EnablePopOut
    {
      get { return _enablePopOut; }
      set
      {
        _enablePopOut = value;
        RaisePropertyChanged(() => EnablePopOut);
      }
    }

    /// <summary>
    /// Milliseconds, because it becomes the timer interval; zero or a negative value means no
    /// timeout. For example, 30000 cancels any load that has not completed within 30 s.
    /// </summary>
    public int Timeout { get; set; } = 0;

    /// <summary>
    /// Gets or sets the content of the browser document.
    /// </summary>
    public string InitialDocumentText { get; set; }

    /// <summary>
    /// Gets a value indicating whether this instance has initial document text.
    /// </summary>
    /// <value>
    /// 	<c>true</c> if this instance has initial document text; otherwise, <c>false</c>.
    /// </value>
    public bool HasInitialDocumentText
    {
      // An empty string still counts as having text; only null does not.
      get { return InitialDocumentText != null; }
    }

    /// <summary>
    /// Gets or sets the web address.
    /// </summary>
    /// <value>The web address.</value>
    public virtual WebAddress WebAddress
    {
      get { return _webAddress; }
      set
      {
        AddActivityMessage?.Invoke(this, "WebAddress setter");
        // The previous navigation's timers are stopped and the window made closable before the new
        // value is applied, so an old timeout cannot cancel the new page.
        _timer.Stop();
        _timerCanCloseWindow.Stop();
        _canCloseWindow = true;

        _webAddress = value;
        // Address takes precedence: when both are set, DocumentText is cleared on the passed
        // object itself. An empty Address is stored without navigating, which is how
        // CancelNavigation resets the view. A null value is only stored and announced.
        if (value?.Address != null)
        {
          AddActivityMessage?.Invoke(this, "WebAddress set DocumentText null");

          // When setting a Web page, clear the document text.
          value.DocumentText = null;
          if (!string.IsNullOrEmpty(value.Address))
          {
            AddActivityMessage?.Invoke(this, "WebAddress OnNavigate");
            OnNavigate();
          }
        }
        else if (value?.DocumentText != null)
        {
          // For inline HTML, Address is cleared on the passed object and the text is copied into
          // InitialDocumentText.
          AddActivityMessage?.Invoke(this, "WebAddress set Address null");
          // When setting a Web document, clear the Web page
          value.Address = null;
          InitialDocumentText = value.DocumentText;
        }

        RaisePropertyChanged(() => WebAddress);
      }
    }

    /// <summary>
    /// Occurs when [document changed].
    /// </summary>
    public event EventHandler<DocumentChangedEventArgs> DocumentChanged;

    /// <summary>
    /// Sets the browser source and raises DocumentChanged with the outer HTML of the document body.
    /// </summary>
    public BrowserSource DocumentSource
    {
      set
      {
        try
        {
          EventHandler<DocumentChangedEventArgs> handler = DocumentChanged;
          // Without a subscriber or a browser with a WebView, the setter does nothing.
          if (handler != null && value != null && value.Browser != null && value.Browser.WebView != null)
          {
            string OuterHmtl = string.Empty;
            try
            {
              // Evaluates to the body's outer HTML, or to an empty string when the document has no
              // body.
              string script = @"var body = document.body;
                                            var result = '';
                                            if (body)
                                            {
                                                result = body.outerHTML;
                                            }

                                            result;
                                            ";
              // Line breaks are stripped before evaluation; every statement ends in a semicolon or
              // a block, so the script still parses as a single line.
              script = script.Replace(Environment.NewLine, string.Empty);
              object res = value.Browser.WebView.EvalScript(script);
              if (res != null)
              {
                string text = res as string;
                // Non-string and whitespace-only results leave OuterHmtl empty.
                if (text != null && !string.IsNullOrWhiteSpace(text))
                {
                  OuterHmtl = text;
                }
              }
            }
            catch { }

            // The event is still raised with an empty string when the script fails, because that
            // exception is swallowed above. The address passed is the current field value, not one
            // taken from the source.
            handler(this, new DocumentChangedEventArgs
            {
              Browser = value.Browser,
              WebAddress = _webAddress,
              OuterHtml = OuterHmtl
            });
          }
        }
        catch (System.ObjectDisposedException)
        {
          // A disposed browser is reported through AddActivityMessage instead of propagating.
          AddActivityMessage?.Invoke(this, "DocumentSource Exception");
        }
      }
    }


    public void Dispose()
    {
      // Unhooked first so a load-completed invocation no longer reaches this instance.
      LoadCompletedCommand -= OnLoadCompleted;

      if (_browser != null)
      {
        _browser.Dispose();
        _browser = null;
      }

      base.Dispose();
    }

    private IApplicationLogger ApplicationLogger
    {
      // Resolved from the global Unity container on first use and cached afterwards.
      get { return _applicationLogger ?? (_applicationLogger = GlobalContainer.Unity.Resolve<IApplicationLogger>()); }
    }

    #region Properties
    public DelegateCommand CloseCommand { get; private set; }
    public DelegateCommand PopOutCommand { get; private set; }
    public EventHandler<WebBrowserArgs> LoadCompletedCommand { get; set; }
    public EventHandler<WebBrowserArgs> PrintCommandEvent { get; set; }
    public EventHandler<WebBrowserArgs> NavigationErrorCommandEvent { get; set; }
    public EventHandler TimeoutExpired { get; set; }
    public EventHandler EditModeChanged { get; set; }
    public EventHandler<string> AddActivityMessage { get; set; }

    public EO.Wpf.WebControl Browser
    {
      set
      {
        _browser = value;
      }
    }

    public object ObjectCaller { get; set; }
    #endregion



    #region WebAddress

    // WebBrowserControl member methods

    /// <summary>
    /// Causes the Web browser to stop opening a page.
    /// </summary>
    public void CancelNavigation()
    {
      _timer.Stop();
      _timerCanCloseWindow.Stop();
      _canCloseWindow = true;

      // The timers are always stopped. StopLoad and the address reset run only when the control,
      // its WebView and a native handle exist; the reset goes through the WebAddress setter, which
      // does not navigate for an empty address.
      if (_browser != null && _browser.WebView != null && _browser.WebView.Handle != IntPtr.Zero)
      {
        _browser.WebView.StopLoad();
        WebAddress = new WebAddress { Address = string.Empty };
      }
    }

    /// <summary>
    /// Executes the close command.
    /// </summary>
    public void CloseExecute()
    {
      // Hides the browser view by publishing an event rather than closing anything directly.
      EventManager.Publish(new ShowBrowserViewEvent { Visible = false });
    }

    /// <summary>
    /// Determines whether this instance can close.
    /// </summary>
    /// <returns>True if we can close.</returns>
    public static bool CloseCanExecute()
    {
      return true;
    }

    /// <summary>
    /// Executes the pop out command.
    /// </summary>
    public void PopOutExecute()
    {
      // Only Address and TypeLink are copied, so inline DocumentText is not carried into the
      // published address.
      var modelessWebAddress = new WebAddress
      {
        Address = WebAddress.Address,
        TypeLink = WebAddress.TypeLink
      };
      EventManager.Publish(new PopOutVigilanceEvent
      {
        Kind = PopOutEventKind.PopOut,
        WebAddress = modelessWebAddress
      });
    }

    /// <summary>
    /// Determines whether this instance can pop out.
    /// </summary>
    /// <returns>True if this instance can pop out; otherwise, false.</returns>
    public bool PopOutCanExecute()
    {
      // Both flags must be true.
      return ShowPopOut && EnablePopOut;
    }

    /// <summary>
    /// Called when [navigate].
    /// </summary>
    public void OnNavigate()
    {
      // Runs on every call whatever the Timeout value, so a page load always marks the window busy
      // for up to 45 s.
      _canCloseWindow = false;
      _timerCanCloseWindow.Start();

      // if there is a timeout, start the timer
      if (Timeout > 0 && !_timer.Enabled && !string.IsNullOrEmpty(WebAddress.Address))
      {
        // start the timer
        _timer.Interval = Timeout;
        // Started only when Timeout is positive, the timer is not already running and the address
        // is non-empty. The WebAddress setter stops the timer just before, so each new address
        // gets the full interval.
        _timer.Start();
      }
    }
    #endregion

    #region helper
    public void WaitDocumentLoadAllComplete()
    {
      // No-op when no browser control has been set.
      if (_browser != null)
        _browser.WaitDocumentLoadAllComplete();
    }
    /// <summary>
    /// Payload of DocumentChanged: the control, the address current when the event was raised, and
    /// the body HTML.
    /// </summary>
    public class DocumentChangedEventArgs : EventArgs
    {
      public EO.Wpf.WebControl Browser { get; set; }
      public string OuterHtml { get; set; }
      public WebAddress WebAddress { get; set; }
    }

    /// <summary>
    /// Save the message to the application log file
    /// </summary>
    /// <param name="message">The message to log.</param>
    public void LogMessageToApplicationLogger(string message)
    {
      // Both overloads log through LogError with the BindingObjectFailure code and the active
      // user; a plain message is first wrapped in a new Exception.
      this.ApplicationLogger.LogError(new Exception(message), ErrorCode.BindingObjectFailure,
        ViewModelFactory.ApplicationContext.ActiveUser);
    }

    /// <summary>
    /// Save the message to the application log file
    /// </summary>
    /// <param name="exception">The exception to log.</param>
    public void LogMessageToApplicationLogger(Exception exception)
    {
      this.ApplicationLogger.LogError(exception, ErrorCode.BindingObjectFailure,
        ViewModelFactory.ApplicationContext.ActiveUser);
    }
    #endregion
  }
}
