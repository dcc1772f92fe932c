/*
 * Sets up the EO web browser runtime once per process and supplies helpers for hosting EO
 * WebControls in WPF. InitializeEoBrowser does several setup steps: it hooks runtime exception
 * logging, clears unused cache folders when the product version differs from the one recorded at
 * the last cleanup, and applies the license, debug port, log file and any culture set earlier. It
 * also resolves the input-activity service that the mouse and key handlers, wired by
 * InitializeEoWebControl, report to. Other helpers cover loading pages, pop-up windows, page
 * buttons, JSON and URL strings, and a window style bit.
 */
using EO.Base;
using EO.Extensions;
using EO.WebBrowser;
using EO.WebEngine;
using Infrastructure.Common;
using Infrastructure.Common.Constant;
using Infrastructure.Common.Context;
using Infrastructure.DataContract.Enum;
using CommonServiceLocator;
using Unity;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Web;
using System.Windows.Input;
using EO.Wpf;
using WebView = EO.WebBrowser.WebView;
using Infrastructure.DataContract.Interface;
using Pharmacy.Presentation.Views;
using Pharmacy.Presentation.Views.Interface;
using Application = System.Windows.Forms.Application;

namespace Pharmacy.Presentation.Common
{
    /// <summary>
    /// All state here is static and shared by every caller in the process.
    /// </summary>
    public static class EoWebBrowserExtension
    {
        #region Prople

        /// <summary>
        /// Set at the start of InitializeEoBrowser so later calls return at once. SetCulture also
        /// reads it to decide whether to apply a culture now or defer it.
        /// </summary>
        private static bool _initialized = false;

        #endregion

        #region Method

        /// <summary>
        /// Win32 reader used by RemoveWsExNOACTIVATE to fetch the window's extended style.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern int GetWindowLong(IntPtr hWnd, int nIndex);

        /// <summary>
        /// Win32 writer used to store the changed style; its return value is not read.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern IntPtr SetWindowLong(IntPtr hWnd, int nIndex, int newVlaue);

        #endregion

        #region: [  Constructor Members ]
        /// <summary>
        /// Initialize Eo browser
        /// </summary>
        public static void InitializeEoBrowser()
        {
            // Makes InitializeEoBrowser run its setup only once per process.
            if (_initialized)
            {
                return;
            }

            // Raised before any setup step runs, so if a later step throws, later calls still
            // return early instead of retrying.
            _initialized = true;

            // Set Clean up when there is crash or sudden exit.
            EO.Base.Runtime.Exception += new EO.Base.ExceptionEventHandler(EoExceptionHandling);

            // Cleanup runs only when MustCleanUpCacheFolders reports a first run or a changed
            // product version, and then only folders left unused are removed.
            if (MustCleanUpCacheFolders())
            {
                EO.WebEngine.Engine.CleanUpCacheFolders(CacheFolderCleanUpPolicy.RemainsUnusedOnly);
            }

            // Applies the license key constant to the browser runtime.
            EO.WebBrowser.Runtime.AddLicense(LicenceKeys.EoWebBrowser);

            // for UI automation test.
            EO.WebBrowser.Runtime.DefaultEngineOptions.ExtraCommandLineArgs = "--force-renderer-accessibility=complete";

            // Zero means no remote debugging port. It stays zero when the setting is missing,
            // empty, non-numeric or 0. Example: a setting of 9222 parses to 9222, and both option
            // sets below receive it.
            var availablePort = 0;
            // set port number, so we can check it while debugging.
            string portNumber = System.Configuration.ConfigurationManager.AppSettings["EoWebBrowserRemoteDebugPort"];
            if (!String.IsNullOrEmpty(portNumber))
            {
                int portNumberInt;
                // TryParse rejects non-numeric text without throwing, leaving the port at zero.
                if (Int32.TryParse(portNumber, out portNumberInt) && portNumberInt != 0)
                {
                    availablePort = portNumberInt;
                }
            }

            if (availablePort != 0)
            {
                // Puts the same port on both the browser runtime's default engine options and the
                // engine's default options.
                EO.WebBrowser.Runtime.DefaultEngineOptions.RemoteDebugPort = availablePort;
                EO.WebEngine.EngineOptions.Default.RemoteDebugPort = availablePort;
            }

            // Configuration EO Log
            var logFileName = ConfigurationManager.AppSettings["EoWebBrowserLogFilename"];
            // A missing or empty setting leaves the EO log file name unchanged.
            if (!string.IsNullOrEmpty(logFileName))
            {
                EO.Base.Runtime.LogFileName = logFileName;
            }

            // Resolved here, so the mouse and key handlers below have a service to call only after
            // InitializeEoBrowser has run.
            InputContextSensitive = ServiceLocator.Current.GetInstance<IInputContextSensitive>();

            // Applies a culture passed to SetCulture before initialization; SetCulture only stores
            // the culture while _initialized is false.
            if (_culture != null)
            {
                SetCulture(_culture);
            }
        }
        #endregion

        #region: [  Properties ]
        /// <summary>
        /// Last non-null culture passed to SetCulture, kept so InitializeEoBrowser can apply one
        /// that was set earlier.
        /// </summary>
        private static CultureInfo _culture = null;
        #endregion

        #region: [  Method ]

        /// <summary>
        /// Ignores null, so a stored culture is never cleared. After initialization the culture
        /// name, such as fr-CA, becomes the engine UI language at once. Before that, the value
        /// waits for InitializeEoBrowser.
        /// </summary>
        public static void SetCulture(CultureInfo culture)
        {
            if (culture == null)
            {
                return;
            }

            _culture = culture;

            if (_initialized)
            {
                EO.WebEngine.EngineOptions.Default.UILanguage = _culture.Name;
            }
        }
        /// <summary>
        /// Clean up is expensive, if no version changed we don't want to clean up.
        /// </summary>
        private static bool MustCleanUpCacheFolders()
        {
            // Any failure is logged and treated as no cleanup needed; this covers registry access,
            // a missing entry assembly and a non-string stored value.
            try
            {
                // The entry assembly's product version is compared with the version recorded at
                // the last cleanup.
                string appVersion = FileVersionInfo.GetVersionInfo(Assembly.GetEntryAssembly().Location).ProductVersion;
                // The first opening only makes sure the per-user key exists, creating it when
                // OpenSubKey returns null, so that the second opening can read and write it.
                using (var key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("SOFTWARE\\Syrafen Health Solutions\\Cyvivex", true))
                {
                    if (key == null)
                    {
                        // create new empty record
                        Microsoft.Win32.Registry.CurrentUser.CreateSubKey("SOFTWARE\\Syrafen Health Solutions\\Cyvivex");
                    }
                }

                using (var key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("SOFTWARE\\Syrafen Health Solutions\\Cyvivex", true))
                {
                    // The value holds the product version recorded at the last cleanup. The cast
                    // throws if the value was stored as a non-string type, which lands in the
                    // catch.
                    string eoBroswerLastCleanUp = (string)key.GetValue("EoBrowserLastCleanUpCacheFolders");
                    if (eoBroswerLastCleanUp != null)
                    {
                        // Example: a stored version X with current version Y writes Y and returns
                        // true. The next start finds Y and falls through to return false.
                        if (!eoBroswerLastCleanUp.Equals(appVersion))
                        {
                            key.SetValue("EoBrowserLastCleanUpCacheFolders", appVersion);
                            return true;
                        }
                    }
                    else
                    {
                        // No recorded value means a first run, so the current version is recorded
                        // and cleanup is requested.
                        key.SetValue("EoBrowserLastCleanUpCacheFolders", appVersion);
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                GlobalContainer.Unity.Resolve<IApplicationLogger>().LogError(ex, ErrorCode.EoBrowserCleanUpCache, null);
            }

            // Reached when the versions match or after a logged error.
            return false;
        }

        private static IInputContextSensitive InputContextSensitive { get; set; }

        public static void DetachInputContextSensitiveEvents(WebControl webControl)
        {
            webControl.MouseDown -= WebControlMouseDown;
            webControl.KeyDown -= WebControlKeyDown;
        }

        /// <summary>
        /// Detaching before attaching keeps a control from getting each handler twice when it is
        /// initialized more than once. Removing a handler that was never added does nothing.
        /// </summary>
        public static void InitializeEoWebControl(WebControl browser)
        {
            DetachInputContextSensitiveEvents(browser);
            AttachInputContextSensitiveEvents(browser);
        }

        public static void AttachInputContextSensitiveEvents(WebControl browser)
        {
            browser.MouseDown += WebControlMouseDown;
            browser.KeyDown += WebControlKeyDown;
        }

        /// <summary>
        /// Forwards the key event to the input-activity service; this needs InitializeEoBrowser to
        /// have resolved that service first.
        /// </summary>
        private static void WebControlKeyDown(object sender, KeyEventArgs e)
        {
            InputContextSensitive.OnActivity(e);
        }

        /// <summary>
        /// Same forwarding for mouse presses inside the control.
        /// </summary>
        private static void WebControlMouseDown(object sender, MouseButtonEventArgs e)
        {
            InputContextSensitive.OnActivity(e);
        }

        /// <summary>
        /// Wraps the EO event text and its inner exception in a new Exception so both reach the
        /// application logger.
        /// </summary>
        private static void EoExceptionHandling(object sender, ExceptionEventArgs e)
        {
            GlobalContainer.Unity.Resolve<IApplicationLogger>().LogError(new Exception(e.ToString(), e.ErrorException), ErrorCode.EoBrowserException, null);
        }

        /// <summary>
        /// Load URL in EO and wait the document complete or timeout
        /// </summary>
        /// <param name="webView"></param> EO WebView object
        /// <param name="url"></param>
        /// <param name="loadingTimeout">in millisecond</param>
        /// <returns></returns> return true if document complete before timeout, otherwise return false.
        public static bool LoadUrlAndWaitDocumentComplete(this WebView webView, String url, int loadingTimeout = 30000)
        {
            // The deadline is wall-clock time; the default 30000 ms allows roughly 300 polls of
            // 100 ms.
            DateTime timeout = DateTime.Now.AddMilliseconds(loadingTimeout);

            var navigationResult = webView.LoadUrlAsync(url);

            // Waits only while the task is waiting for activation or running. Any other status,
            // such as faulted or canceled, ends the loop at once.
            while ((navigationResult.Status == TaskStatus.WaitingForActivation || navigationResult.Status == TaskStatus.Running) && DateTime.Now < timeout)
            {
                // DoEvents pumps pending Windows Forms messages, so the UI and the browser keep
                // working while this thread waits.
                Application.DoEvents();
                Thread.Sleep(100);
            }

            // A timeout leaves the task unfinished and gives false. Result is read only after
            // completion, so reading it does not block.
            if (navigationResult == null || navigationResult.Status != TaskStatus.RanToCompletion || navigationResult.Result == null)
            {
                return false;
            }

            // Request sucessfful
            return navigationResult.Result.HttpStatusCode == 200;
        }

        // Wait for document load
        // it is to avoid window freeze when EO WebControl is loading.  
        public static void WaitDocumentLoadAllComplete(this WebView webView)
        {
            // Has no timeout: returns only once IsLoading is false or the view is null, pumping
            // messages every 100 ms meanwhile.
            while (webView != null && webView.IsLoading)
            {
                Application.DoEvents();
                Thread.Sleep(100);
            }
        }

        // Wait for document load
        // it is to avoid window freeze when EO WebControl is loading.  
        public static void WaitDocumentLoadAllComplete(this WebControl webControl)
        {
            // A null control is ignored; otherwise the wait runs on its WebView.
            if (webControl != null)
            {
                WaitDocumentLoadAllComplete(webControl.WebView);
            }
        }



        /// <summary>
        /// Opens a styled pop-up window for a new-window request that no other handler has
        /// accepted.
        /// </summary>
        public static void EoBrowserWebViewNewWindow(object sender, NewWindowEventArgs newWindowEventArgs)
        {
            // check that if event has been handled, then just no reload
            if (newWindowEventArgs.Accepted)
            {
                return;
            }

            var popUpWindow = new EoBrowserPopUpWindow();
            // The pop-up is handed the WebView created for the request, so the new page opens in
            // that window.
            popUpWindow.SetWebView(newWindowEventArgs.WebView);

            // mark window request so that other can not handle.
            newWindowEventArgs.Accepted = true;

            popUpWindow.Show();
        }

        /// <summary>
        /// Same flow as EoBrowserWebViewNewWindow, but with the unstyled pop-up window.
        /// </summary>
        public static void EoBrowserWebViewNewWindowNoStyle(object sender, NewWindowEventArgs newWindowEventArgs)
        {
            if (newWindowEventArgs.Accepted)
            {
                return;
            }

            var popUpWindow = new EoBrowserPopUpWindowNoStyle();
            popUpWindow.SetWebView(newWindowEventArgs.WebView);

            // mark window request so that other can not handle.
            newWindowEventArgs.Accepted = true;

            popUpWindow.Show();
        }

        /// <summary>
        /// Pop-ups registered through AddToPopupList, closed together by CloseAllPopup; no method
        /// here removes a single entry.
        /// </summary>
        private static readonly List<IEoBrowserPopUpWindow> allPopup = new List<IEoBrowserPopUpWindow>();

        public static void AddToPopupList(IEoBrowserPopUpWindow popUpWindow)
        {
            allPopup.Add(popUpWindow);
        }

        public static void CloseAllPopup()
        {
            // Drains the list from the front. Null entries are removed without closing, and every
            // entry is removed once handled.
            while (allPopup.Count > 0)
            {
                if (allPopup[0] != null)
                {
                    allPopup[0].Close();
                    allPopup[0] = null;
                }
                allPopup.RemoveAt(0);
            }
        }

        /// <summary>
        /// Sets button to the page element with the given id. When the element supports
        /// addEventListener, its clicks are routed to handler through a JavaScript extension
        /// function. button ends null if no element is found, but stays set if the element lacks
        /// addEventListener.
        /// </summary>
        public static void AddClickHandler(WebControl webControl, ref JSRealObject button, String buttonId,
                                            Action<object, JSExtInvokeArgs> handler)
        {
            button = null;

            // The id goes into a getElementById call; the result is used only when it comes back
            // as a JSRealObject.
            var buttonObj = webControl.WebView.EvalScript(String.Format("document.getElementById(\"{0}\");", buttonId)) as JSRealObject;
            if (buttonObj == null)
            {
                return;
            }

            button = buttonObj;
            var properties = buttonObj.GetPropertyNames();

            if (properties == null || !properties.Contains("addEventListener"))
            {
                return;
            }

            // Example: id save registers a function named ClickedOnButtonsave, and the script
            // below makes the element's click call it.
            webControl.WebView.RegisterJSExtensionFunction("ClickedOnButton" + buttonId, new JSExtInvokeHandler(handler));
            // The element is referenced by its id as a global name, which relies on the HTML rule
            // that exposes elements with an id as properties of window.
            webControl.WebView.EvalScript(buttonId + ".addEventListener(\"click\", function() {ClickedOnButton" + buttonId + "();});");
        }

        /// <summary>
        /// Removes a property whose value is a string, a flat array or a flat object, together with
        /// the comma after it. Example: entity a in {"a":"x","b":1} gives {"b":1}. A property is
        /// left in place if it is last with no trailing comma, has a number, boolean or null value,
        /// or holds a nested array or object.
        /// </summary>
        public static string RemoveJsonEntity(String jsonInput, String entityName)
        {
            return Regex.Replace(jsonInput, "\"" + entityName + "\"[ :]+((?=\\[)\\[[^]]*\\]|(?=\\{)\\{[^\\}]*\\}|\\\"[^\"]*\\\"),", string.Empty);
        }

        /// <summary>
        /// Joins segments with a slash after each one, so the result always ends with a slash.
        /// Example: base /api with a and b gives /api/, then /api/a/, then /api/a/b/. Segments are
        /// appended as they are, so one starting with a slash produces a double slash.
        /// </summary>
        public static string Combine(string basePath, params string[] relativePaths)
        {
            return relativePaths.Aggregate(VirtualPathUtility.AppendTrailingSlash(basePath),
                                           (url, relativePath) =>
                                               VirtualPathUtility.AppendTrailingSlash(url + relativePath));
        }

        /// <summary>
        /// Clears the WS_EX_NOACTIVATE bit on the window that hosts the control. A control that is
        /// not visible is left unchanged, since it may have no presentation source yet.
        /// </summary>
        public static void RemoveWsExNOACTIVATE(System.Windows.Controls.UserControl userControl)
        {
            if (userControl.IsVisible)
            {
                var windowHandle = ((System.Windows.Interop.HwndSource)System.Windows.PresentationSource.FromVisual(userControl)).Handle;

                // Index -20 selects the window's extended style; the bit is cleared in this local
                // copy and written back with the same index.
                int exStyle = GetWindowLong(windowHandle, -20);
                // Set the new extended style by removing WS_EX_NOACTIVATE
                exStyle &= ~0x8000000;
                SetWindowLong(windowHandle, -20, exStyle);
            }
        }
        #endregion
    }
}
