// Stand-in for EO.WebBrowser (EO.WebBrowser, EO.WebBrowser.DOM): WebView with no browser engine, written from the
// callers. Loads record the address and report that nothing answered; scripts evaluate to nothing.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Threading.Tasks;
using EO.Base.UI;
using EO.WebBrowser.Wpf;
using EO.WebEngine;

namespace EO.WebBrowser
{
    public enum KeyCode
    {
        Tab = 9,
        F = 70,
        F5 = 116
    }

    /// <summary>
    /// The library's runtime: its licence key and the default engine options.
    /// </summary>
    public static class Runtime
    {
        private static readonly List<string> Licenses = new List<string>();

        public static EngineOptions DefaultEngineOptions
        {
            get { return EngineOptions.Default; }
        }

        /// <summary>
        /// Records the licence key (there is no engine here to license).
        /// </summary>
        public static void AddLicense(string license)
        {
            Licenses.Add(license);
        }
    }

    /// <summary>
    /// A request to load: the address, its headers and the data it posts.
    /// </summary>
    public class Request
    {
        public Request(string url)
        {
            Url = url;
            Headers = new NameValueCollection();
            PostData = new PostData();
        }

        public string Url { get; set; }

        public NameValueCollection Headers { get; private set; }

        public PostData PostData { get; private set; }
    }

    /// <summary>
    /// The items a request posts.
    /// </summary>
    public class PostData : System.Collections.ObjectModel.Collection<PostDataItem>
    {
    }

    /// <summary>
    /// One item a request posts: raw bytes.
    /// </summary>
    public class PostDataItem
    {
        public PostDataItem(byte[] data)
        {
            Data = data;
        }

        public byte[] Data { get; private set; }
    }

    /// <summary>
    /// The answer to a load.
    /// </summary>
    public class NavigationResponse
    {
        public NavigationResponse(int httpStatusCode)
        {
            HttpStatusCode = httpStatusCode;
        }

        public int HttpStatusCode { get; private set; }
    }

    /// <summary>
    /// A keyboard shortcut that raises the Command event with its id.
    /// </summary>
    public class Shortcut
    {
        public Shortcut(int commandId, KeyCode key, bool control, bool alt, bool shift)
        {
            CommandId = commandId;
            Key = key;
            Control = control;
            Alt = alt;
            Shift = shift;
        }

        public int CommandId { get; private set; }

        public KeyCode Key { get; private set; }

        public bool Control { get; private set; }

        public bool Alt { get; private set; }

        public bool Shift { get; private set; }
    }

    /// <summary>
    /// A text search in the page.
    /// </summary>
    public class FindSession
    {
        internal FindSession(string text, bool matchCase)
        {
            Text = text;
            MatchCase = matchCase;
        }

        public string Text { get; private set; }

        public bool MatchCase { get; private set; }

        public bool IsStopped { get; private set; }

        public void Next()
        {
        }

        public void Previous()
        {
        }

        public void Stop()
        {
            IsStopped = true;
        }
    }

    /// <summary>
    /// An object of the page's script.
    /// </summary>
    public class JSObject
    {
        private readonly Dictionary<string, object> _properties = new Dictionary<string, object>();

        public object this[string name]
        {
            get { return _properties.TryGetValue(name, out var value) ? value : null; }
            set { _properties[name] = value; }
        }

        public string[] GetPropertyNames()
        {
            return new List<string>(_properties.Keys).ToArray();
        }
    }

    /// <summary>
    /// An object of the page's script that is not a function.
    /// </summary>
    public class JSRealObject : JSObject
    {
    }

    public class JSExtInvokeArgs : EventArgs
    {
        public JSExtInvokeArgs(string functionName, object[] arguments)
        {
            FunctionName = functionName;
            Arguments = arguments ?? new object[0];
        }

        public string FunctionName { get; private set; }

        public object[] Arguments { get; private set; }

        public object ReturnValue { get; set; }
    }

    public delegate void JSExtInvokeHandler(object sender, JSExtInvokeArgs e);

    public class LoadCompletedEventArgs : EventArgs
    {
        public LoadCompletedEventArgs(string url)
        {
            Url = url;
        }

        public string Url { get; private set; }
    }

    public class LoadFailedEventArgs : EventArgs
    {
        public LoadFailedEventArgs(string url, ErrorCode errorCode, string errorMessage)
        {
            Url = url;
            ErrorCode = errorCode;
            ErrorMessage = errorMessage;
            UseDefaultMessage = true;
        }

        public string Url { get; private set; }

        public ErrorCode ErrorCode { get; private set; }

        public string ErrorMessage { get; private set; }

        public bool UseDefaultMessage { get; set; }
    }

    public class CertificateErrorEventArgs : EventArgs
    {
        private bool? _continue;

        public CertificateErrorEventArgs(string url, ErrorCode errorCode)
        {
            Url = url;
            ErrorCode = errorCode;
        }

        public string Url { get; private set; }

        public ErrorCode ErrorCode { get; private set; }

        public bool IsContinued
        {
            get { return _continue == true; }
        }

        public void Continue()
        {
            _continue = true;
        }

        public void Cancel()
        {
            _continue = false;
        }
    }

    /// <summary>
    /// The kind of a message written to the page's console.
    /// </summary>
    public enum ConsoleMessageType
    {
        Log,
        Warning,
        Error
    }

    public class ConsoleMessageEventArgs : EventArgs
    {
        public ConsoleMessageEventArgs(string message, string source, int lineNumber)
            : this(ConsoleMessageType.Log, message, source, lineNumber)
        {
        }

        public ConsoleMessageEventArgs(ConsoleMessageType type, string message, string source, int lineNumber)
        {
            Type = type;
            Message = message;
            Source = source;
            LineNumber = lineNumber;
        }

        public ConsoleMessageType Type { get; private set; }

        public string Message { get; private set; }

        public string Source { get; private set; }

        public int LineNumber { get; private set; }
    }

    public class NewWindowEventArgs : EventArgs
    {
        public NewWindowEventArgs(WebView webView, string targetUrl)
        {
            WebView = webView;
            TargetUrl = targetUrl;
        }

        public WebView WebView { get; private set; }

        public string TargetUrl { get; private set; }

        public bool Accepted { get; set; }
    }

    public class WebViewClosedEventArgs : EventArgs
    {
    }

    public class BeforeRequestLoadEventArgs : EventArgs
    {
        public BeforeRequestLoadEventArgs(Request request)
        {
            Request = request;
        }

        public Request Request { get; private set; }
    }

    public class CommandEventArgs : EventArgs
    {
        public CommandEventArgs(int commandId)
        {
            CommandId = commandId;
        }

        public int CommandId { get; private set; }
    }

    public class RequestPermissionEventArgs : EventArgs
    {
        public bool? Allowed { get; private set; }

        public void Allow()
        {
            Allowed = true;
        }

        public void Deny()
        {
            Allowed = false;
        }
    }

    /// <summary>
    /// A browser view. With no engine here, a load records the address, raises LoadFailed and completes with no
    /// response; scripts evaluate to null; registered script functions can still be invoked through JSExtInvoke.
    /// </summary>
    public class WebView : IDisposable
    {
        private readonly Dictionary<string, JSExtInvokeHandler> _extensionFunctions = new Dictionary<string, JSExtInvokeHandler>();
        private readonly List<string> _history = new List<string>();
        private int _historyIndex = -1;
        private string _url;
        private string _text;

        public event EventHandler<LoadCompletedEventArgs> LoadCompleted;

        public event EventHandler<LoadFailedEventArgs> LoadFailed;

        public event EventHandler<CertificateErrorEventArgs> CertificateError;

        public event EventHandler<NewWindowEventArgs> NewWindow;

        public event EventHandler<WebViewClosedEventArgs> Closed;

        public event EventHandler<ConsoleMessageEventArgs> ConsoleMessage;

        public event EventHandler UrlChanged;

        public event EventHandler<BeforeRequestLoadEventArgs> BeforeRequestLoad;

        public event EventHandler<CommandEventArgs> Command;

        public event EventHandler<WndMsgEventArgs> KeyDown;

        public event EventHandler<JSExtInvokeArgs> JSExtInvoke;

        public event EventHandler<RequestPermissionEventArgs> RequestPermissions;

        public string Url
        {
            get { return _url; }
            set { LoadUrlAsync(value); }
        }

        public bool IsLoading { get; private set; }

        /// <summary>
        /// False: there is no script engine.
        /// </summary>
        public bool CanEvalScript
        {
            get { return false; }
        }

        public bool CanGoBack
        {
            get { return _historyIndex > 0; }
        }

        public bool CanGoForward
        {
            get { return _historyIndex >= 0 && _historyIndex < _history.Count - 1; }
        }

        public IntPtr Handle
        {
            get { return IntPtr.Zero; }
        }

        public object ObjectForScripting { get; set; }

        public Shortcut[] Shortcuts { get; set; }

        public bool IsDisposed { get; private set; }

        /// <summary>
        /// Lets pending work run (there are no engine messages to process here).
        /// </summary>
        public static void DoEvents()
        {
            System.Threading.Thread.Yield();
        }

        public Task<NavigationResponse> LoadUrlAsync(string url)
        {
            return Load(new Request(url), null);
        }

        public Task<NavigationResponse> LoadRequestAsync(Request request)
        {
            return Load(request, null);
        }

        /// <summary>
        /// Keeps the HTML as the page's text (no rendering).
        /// </summary>
        public Task<NavigationResponse> LoadHtmlAsync(string html)
        {
            return Load(new Request("about:blank"), html);
        }

        public string GetText()
        {
            return _text;
        }

        /// <summary>
        /// Null: there is no script engine to evaluate the script.
        /// </summary>
        public object EvalScript(string script)
        {
            return null;
        }

        /// <summary>
        /// Null: there is no script engine to evaluate the script, raw or not.
        /// </summary>
        public object EvalScript(string script, bool rawJS)
        {
            return EvalScript(script);
        }

        /// <summary>
        /// Calls a function registered with RegisterJSExtensionFunction, else null (no script engine).
        /// </summary>
        public object InvokeFunction(string functionName, params object[] args)
        {
            if (!_extensionFunctions.TryGetValue(functionName, out var handler))
                return null;
            var invokeArgs = new JSExtInvokeArgs(functionName, args);
            handler(this, invokeArgs);
            JSExtInvoke?.Invoke(this, invokeArgs);
            return invokeArgs.ReturnValue;
        }

        public void RegisterJSExtensionFunction(string functionName, JSExtInvokeHandler handler)
        {
            _extensionFunctions[functionName] = handler;
        }

        public FindSession StartFindSession(string text, bool matchCase)
        {
            return new FindSession(text, matchCase);
        }

        /// <summary>
        /// Runs the Command of the shortcut that the key matches.
        /// </summary>
        public void SendKeyEvent(bool down, KeyCode keyCode)
        {
            if (!down || Shortcuts == null)
                return;
            foreach (var shortcut in Shortcuts)
            {
                if (shortcut.Key == keyCode)
                    Command?.Invoke(this, new CommandEventArgs(shortcut.CommandId));
            }
        }

        public void StopLoad()
        {
            IsLoading = false;
        }

        public void GoBack()
        {
            if (!CanGoBack)
                return;
            _historyIndex--;
            SetUrl(_history[_historyIndex]);
        }

        public void GoForward()
        {
            if (!CanGoForward)
                return;
            _historyIndex++;
            SetUrl(_history[_historyIndex]);
        }

        public void Close(bool fireOnUnload)
        {
            Closed?.Invoke(this, new WebViewClosedEventArgs());
        }

        public void Dispose()
        {
            IsDisposed = true;
        }

        private Task<NavigationResponse> Load(Request request, string html)
        {
            BeforeRequestLoad?.Invoke(this, new BeforeRequestLoadEventArgs(request));

            if (_historyIndex < _history.Count - 1)
                _history.RemoveRange(_historyIndex + 1, _history.Count - _historyIndex - 1);
            _history.Add(request.Url);
            _historyIndex = _history.Count - 1;
            _text = html;
            SetUrl(request.Url);

            if (html != null)
            {
                LoadCompleted?.Invoke(this, new LoadCompletedEventArgs(request.Url));
                return Task.FromResult(new NavigationResponse(200));
            }

            LoadFailed?.Invoke(this, new LoadFailedEventArgs(request.Url, ErrorCode.Failed, "No browser engine is available."));
            return Task.FromResult<NavigationResponse>(null);
        }

        private void SetUrl(string url)
        {
            if (_url == url)
                return;
            _url = url;
            UrlChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}

namespace EO.WebBrowser.Wpf
{
    /// <summary>
    /// The error of a failed load. It stands in this namespace because that is where the callers, which also import
    /// a project namespace with its own ErrorCode, find it.
    /// </summary>
    public enum ErrorCode
    {
        Success = 0,
        RequestCanceled = -3,
        Failed = -2,
        ConnectionFailed = -104,
        NameNotResolved = -105,
        CertificateCommonNameInvalid = -200
    }
}

namespace EO.WebBrowser.DOM
{
    /// <summary>
    /// The document of a page. Present so that the namespace the files import exists.
    /// </summary>
    public class Document
    {
        public string Title { get; set; }
    }
}
