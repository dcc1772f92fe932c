/*
 * Runs the WPF shell as a single instance per machine: a named mutex taken in the static
 * constructor makes a second launch broadcast a show message and exit, and the first instance
 * answers that message from its window hook. Startup installs global exception handlers,
 * class-wide text box selection handlers and a binding listener, then runs the Bootstrapper and
 * resolves the application context and workflow controller from its container. The hook on the
 * main window also handles power suspend and resume and forwards keystrokes to the context's key
 * buffer. Each unhandled error goes through HandleException, which logs it, may restart or shut
 * down the process after an authentication fault, and shows a dialog only for dispatcher errors.
 */
#region Using Directives
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Threading;
using Infrastructure.Common;
using Infrastructure.Common.Exception;
using Infrastructure.Common.Helpers;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Error;
using Infrastructure.DataContract.Interface;
using Infrastructure.Proxy;
using Infrastructure.Proxy.Logger;
using Infrastructure.WPF.PrismEvent;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using CommonServiceLocator;
using Unity;
using Pharmacy.Presentation.Context;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.Shell.Resources;
using Pharmacy.Presentation.Shell.Restarter;
using Pharmacy.Presentation.Workflow;
#endregion

namespace Pharmacy.Presentation.Shell
{
    /// <summary>
    /// Logique d'interaction pour App.xaml
    /// </summary>
    public partial class App : Application
    {
        /// <summary>
        /// Set by Application_Activated when the main window's focused element is a TextBox, and
        /// cleared by the next SelectAllText call, so that one select-all is skipped.
        /// </summary>
        private bool _ignoreNextSelectAll;


        /// <summary>
        /// Long and short forms of the same switch; ProcessCommandLine accepts either, ignoring
        /// case, so "/wdmc" also sets writeDefaultModuleCatalog.
        /// </summary>
        public const string CmdLineArgWriteDefaultModuleCatalog = "/WriteDefaultModuleCatalog";
        public const string CmdLineArgAbrWriteDefaultModuleCatalog = "/WDMC";

        /// <summary>
        /// Saved to relaunch the thin client in case of security exception
        /// </summary>
        private string[] _commandLine;

        #region Membersn

        /// <summary>
        /// The static initializer runs before the static constructor body, so the mutex exists
        /// before it is tested. Its name joins the application type GUID in "N" format (32 hex
        /// digits, no hyphens) with a fixed suffix, and initiallyOwned true gives ownership only to
        /// the process that creates it.
        /// </summary>
        private static readonly Mutex ApplicationMutex = new Mutex(true, String.Format("{0}_{1}", Infrastructure.Common.Constant.ApplicationType.Cyvivex.ToString("N"), "132BC84A2FB74857B523CF78DDBF78F3"));

        #endregion

        /// <summary>
        /// Runs once, before any App instance is built. A stale assembly or a second instance ends
        /// the process before OnStartup is reached.
        /// </summary>
        static App()
        {
            // check compilation date and exit if application is not up-to-date (temp file deleted)
            if (AssemblyCompileDateHelper.IsAssemblyOutOfDate)
                Environment.Exit(0);

            // A zero timeout makes this a non-blocking test. The creating process already owns the
            // mutex and re-enters it, while any later process gets false as long as the first one
            // holds it.
            if (ApplicationMutex.WaitOne(TimeSpan.Zero, true))
            {
                // These static readonly fields are assigned only in this branch, because the other
                // branch never returns.
                ResumeLock = new object();
                SleepLock = new object();
                NetworkResumeTimeOutSeconds = TimeSpan.FromSeconds(60);
            }
            else
            {
                // Notify other instance so it could show itself.
                NativeWindowMessages.PostMessage((IntPtr)NativeWindowMessages.HWND_BROADCAST, NativeWindowMessages.WM_SHOWUBIK, IntPtr.Zero, IntPtr.Zero);

                // Terminate this instance.
                Environment.Exit(0);
            }
        }

        /// <summary>
        /// The start: reads the command line, routes every unhandled error to HandleException,
        /// selects a text box's text on focus, listens to binding errors, runs the Bootstrapper
        /// (which shows the shell) and then hooks the shell window's messages.
        /// </summary>
        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);

            // Kept so HandleException can pass the same arguments to the restarter.
            _commandLine = e.Args;
            ProcessCommandLine(e.Args, out bool writeDefaultModuleCatalog);

            // The three handlers are attached before the bootstrapper runs, so failures during
            // bootstrapping are still logged; _applicationContext is still null at that point,
            // which LogException tolerates with ?.
            AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;
            TaskScheduler.UnobservedTaskException += TaskScheduler_UnobservedTaskException;
            System.Windows.Forms.Application.ThreadException += Application_ThreadException;

            // Class handlers apply to every TextBox in the application, including ones created
            // later.
            System.Windows.EventManager.RegisterClassHandler(typeof(TextBox), UIElement.PreviewMouseLeftButtonDownEvent, new MouseButtonEventHandler(SelectivelyIgnoreMouseButton));
            System.Windows.EventManager.RegisterClassHandler(typeof(TextBox), UIElement.GotKeyboardFocusEvent, new RoutedEventHandler(SelectAllText));
            System.Windows.EventManager.RegisterClassHandler(typeof(TextBox), Control.MouseDoubleClickEvent, new RoutedEventHandler(SelectAllText));

            _wpfBindingListener = new Infrastructure.WPF.WpfBindingListener();

            _bootstrapper = new Bootstrapper(writeDefaultModuleCatalog);
            // The container is filled and MainWindow is set by this call, so the resolves below
            // and the hook must come after it.
            _bootstrapper.Run(true);

            _applicationContext = _bootstrapper.Container.Resolve<IApplicationContext>();
            _workflowClientController = _bootstrapper.Container.Resolve<IWorkflowClientController>();

            // If no HwndSource exists for the window, ?. skips the hook and none of the messages
            // below are handled.
            System.Windows.Interop.HwndSource.FromHwnd(new System.Windows.Interop.WindowInteropHelper(MainWindow).Handle)?.AddHook(HandleMessage);
        }

        /// <summary>
        /// Hook on the main window's message loop. It marks only the show message and the suspend
        /// and resume codes as handled, and returns IntPtr.Zero for every message.
        /// </summary>
        private IntPtr HandleMessage(IntPtr handle, int message, IntPtr wParameter, IntPtr lParameter, ref bool handled)
        {
            // Posted by a second instance from the static constructor when it finds the mutex
            // taken.
            if (message == NativeWindowMessages.WM_SHOWUBIK)
            {
                // Make sure we're not minimized
                if (MainWindow.WindowState == WindowState.Minimized)
                {
                    MainWindow.WindowState = WindowState.Maximized;
                }

                //We want to wake up and come to front above all other apps
                //so toggle Topmost.
                bool topMost = MainWindow.Topmost;
                // Setting Topmost to true and then back to its saved value raises the window above
                // other applications without leaving it pinned on top.
                MainWindow.Topmost = true;
                MainWindow.Topmost = topMost;

                handled = true;
                // After the window is shown again, a ShowLogonEvent is published through the
                // container's event manager.
                _bootstrapper.Container.Resolve<IEventManager>().Publish(new ShowLogonEvent());
            }
#pragma warning disable 618
            else if (message == NativeWindowMessages.WM_POWERBROADCAST)
            {
                switch (wParameter.ToInt32())
                {
                    // Query-failed notifications are matched but left unhandled, so nothing is
                    // undone.
                    case NativeWindowMessages.PBT_APMQUERYSUSPENDFAILED:
                        break;
                    case NativeWindowMessages.PBT_APMQUERYSTANDBYFAILED:
                        break;
                    case NativeWindowMessages.PBT_APMQUERYSUSPEND:
                    case NativeWindowMessages.PBT_APMQUERYSTANDBY:
                    case NativeWindowMessages.PBT_APMSUSPEND:
                    case NativeWindowMessages.PBT_APMSTANDBY:
                        // Sleep runs synchronously on the UI thread before the system suspends.
                        SleepApplication();
                        handled = true;
                        break;
                    case NativeWindowMessages.PBT_APMRESUMEAUTOMATIC:
                    case NativeWindowMessages.PBT_APMRESUMECRITICAL:
                    case NativeWindowMessages.PBT_APMRESUMESUSPEND:
                        // Resume is handed to a task so the hook returns at once instead of
                        // waiting up to NetworkResumeTimeOutSeconds for the network.
                        TaskManager.StartNewWithNoContext(ResumeApplication);
                        handled = true;
                        break;
                }
            }
#pragma warning restore 618
            else if (message == NativeWindowMessages.WM_KEYDOWN)
            {
                // Keystrokes are forwarded only while the key buffer has a session running;
                // otherwise they pass through untouched.
                if (_applicationContext.KeysBuffer.SessionStarted)
                {
                    var scancode = (int)wParameter;
                    uint virtualKeyCode = ((uint)(((int)lParameter) >> 16) & 0xFFFF);
                    StringBuilder buffer = new StringBuilder(256);
                    byte[] keyboardState = new byte[256];
                    NativeWindowMessages.GetKeyboardState(keyboardState);
                    // ToUnicode turns the key into text using the current keyboard state (shift,
                    // caps lock and similar), writing at most 256 characters into the buffer with
                    // flags 0.
                    NativeWindowMessages.ToUnicode((uint)scancode, virtualKeyCode, keyboardState, buffer, 256, 0);
                    _applicationContext.KeysBuffer.OnKeyDown(buffer.ToString());
                }
            }
            else if (message == NativeWindowMessages.WM_KEYUP)
            {
                if (_applicationContext.KeysBuffer.SessionStarted)
                {
                    uint char_code = (uint)(int)wParameter;
                    _applicationContext.KeysBuffer.OnKeyPress(char_code);
                }
            }

            return IntPtr.Zero;
        }

        /// <summary>
        /// Separate locks keep sleep and resume from blocking each other, while each one serialises
        /// calls of its own kind.
        /// </summary>
        private static readonly TimeSpan NetworkResumeTimeOutSeconds;
        private static readonly object SleepLock;
        private static readonly object ResumeLock;

        private void SleepApplication()
        {
            lock (SleepLock)
            {
                _applicationContext.Sleep();
            }
        }

        /// <summary>
        /// Runs on a task thread. A failure, including one from FlushAllContext or Resume, is
        /// caught and turned into the critical logon exception rather than reaching the
        /// unobserved-task handler.
        /// </summary>
        private void ResumeApplication()
        {
            lock (ResumeLock)
            {
                // Several resume codes can arrive for one wake-up. The lock serialises them, and
                // the Initialize state returns early.
                if (_applicationContext.State == ApplicationContextState.Initialize)
                    return;
                try
                {
                    _bootstrapper.Container.Resolve<IEventManager>();
                    _applicationContext.FlushAllContext();
                    // SpinUntil polls IsOnLine until it returns true or 60 seconds pass; false
                    // means the timeout was reached.
                    if (!SpinWait.SpinUntil(InternetConnexionStatus.IsOnLine, NetworkResumeTimeOutSeconds))
                    {
                        // No need to flush session cache:no internet hence no new datas
                        _bootstrapper.LaunchCriticalLogonException();
                    }
                    _applicationContext.Resume();
                }
                catch (Exception)
                {
                    _bootstrapper.LaunchCriticalLogonException();
                }
            }
        }

        /// <summary>
        /// Null or empty args leave the flag false. Otherwise it is true if any argument matches
        /// either switch form, compared with the current culture and ignoring case.
        /// </summary>
        internal void ProcessCommandLine(string[] args, out bool writeDefaultModuleCatalog)
        {
            writeDefaultModuleCatalog = false;
            if (args == null || args.Length == 0) return;
            if (args.Any(arg => arg.Equals(CmdLineArgWriteDefaultModuleCatalog, StringComparison.CurrentCultureIgnoreCase) ||
                arg.Equals(CmdLineArgAbrWriteDefaultModuleCatalog, StringComparison.CurrentCultureIgnoreCase)))
            {
                writeDefaultModuleCatalog = true;
            }
        }

        private void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            HandleException(e.Exception, false);
        }

        /// <summary>
        /// Each inner exception is logged and handled separately. For example, an aggregate of two
        /// failures writes two log entries. The aggregate itself is used only when it has no inner
        /// exceptions. No dialog is shown, because this runs on the finalizer thread.
        /// </summary>
        private void TaskScheduler_UnobservedTaskException(object sender, UnobservedTaskExceptionEventArgs e)
        {
            if (e.Exception.InnerExceptions != null && e.Exception.InnerExceptions.Any())
            {
                foreach (var ex in e.Exception.InnerExceptions)
                {
                    HandleException(ex, false);
                }
            }
            else
            {
                HandleException(e.Exception, false);
            }
        }

        private void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // ExceptionObject is not always an Exception; the as cast then yields null and
            // HandleException returns without logging.
            HandleException(e.ExceptionObject as Exception, false);
        }

        /// <summary>
        /// Handles the <see cref="E:System.Windows.Application.Exit"/> event raised when an application begins shutting down.
        /// </summary>
        /// <param name="e">An <see cref="T:System.Windows.ExitEventArgs"/> containing event data.</param>
        protected override void OnExit(ExitEventArgs e)
        {
            
            #region Variable declarations
            const bool isWinFormSet = false;
            #endregion

            // Release mutex
            if (ApplicationMutex != null && !isWinFormSet)
            {
                // Closing the mutex after release lets a new launch acquire it once this process
                // ends.
                ApplicationMutex.ReleaseMutex();
                ApplicationMutex.Close();
            }

            if (_workflowClientController != null)
            {
                _workflowClientController.Exit();
            }

            if (_wpfBindingListener != null)
            {
                _wpfBindingListener.Dispose();
                // Set to null so a repeated OnExit does not dispose the listener twice.
                _wpfBindingListener = null;
            }

            base.OnExit(e);
        }

        #region Event handling
        /// <summary>
        /// This is the only error source that asks for a dialog. Setting Handled keeps the
        /// dispatcher running instead of letting WPF end the application.
        /// </summary>
        public void AppDispatcherUnhandledException(object sender, DispatcherUnhandledExceptionEventArgs e)
        {
            HandleException(e.Exception, true);
            e.Handled = true;
        }

        private void LogException(Exception exception)
        {
            try
            {
                // If the service locator is not ready or its logger throws, the catch logs through
                // a directly built ApplicationLogger. ActiveUser is null when the context has not
                // been resolved yet.
                ServiceLocator.Current.GetInstance<IApplicationLogger>().LogError(exception, Infrastructure.DataContract.Enum.ErrorCode.UnhandledClientException, _applicationContext?.ActiveUser);
            }
            catch
            {
                new ApplicationLogger().LogError(exception, Infrastructure.DataContract.Enum.ErrorCode.UnhandledClientException, _applicationContext?.ActiveUser);
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Nothing you can do about it, we just stop the application and it has to work !")]
        private bool MustDisplayErrorDialog(Exception ex, bool displayErrorDialog)
        {
            if (!displayErrorDialog)
                return false;

            // NotSupportedException messages containing " URI " (with the surrounding spaces) are
            // only logged, never shown.
            if (ex is NotSupportedException && ex.Message.Contains(" URI "))
                return false;

            return true;
        }

        [SuppressMessage("Microsoft.Globalization", "CA1303:DoNotPassLiteralsAsLocalizedParameters", MessageId = "System.Windows.MessageBox.Show(System.String)"), SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
        private void HandleException(Exception ex, bool displayErrorDialog)
        {
            // Logging always comes first, so every non-null exception is recorded even when the
            // process is about to shut down.
            if (ex == null) return;
            LogException(ex);
            // founding on the type of the exception 

            ServiceCallException e = ex as ServiceCallException;
            if (e != null)
            {
                // After an authentication fault the process always shuts down. If the restarter
                // starts, a new process is launched with the saved command line; otherwise a fatal
                // error dialog is shown first when dialogs are allowed.
                if (NeedRestart(e))
                {
                    if (ApplicationExtension.RunRestarter(ResourceAssembly.Location, _commandLine, null))
                    {
                        Current.Shutdown();
                    }
                    else if (MustDisplayErrorDialog(ex, displayErrorDialog))
                    {
                        DisplayError(Global.FatalErrorMsg, Global.FatalErrorTitle);

                        Current.Shutdown();
                    }
                    else
                    {
                        Current.Shutdown();
                    }
                }
                else if (MustDisplayErrorDialog(ex, displayErrorDialog))
                {
                    DisplayError(ex.Message, Global.ServiceCallFailed);
                }
            }
            else if (ex is System.ServiceModel.EndpointNotFoundException)
            {
                if (MustDisplayErrorDialog(ex, displayErrorDialog))
                {
                    DisplayError(Global.ServerConnectionFailedMessage, Global.ServerConnectionFailed);
                }
            }
            else
            {
                if (MustDisplayErrorDialog(ex, displayErrorDialog))
                {
                    string validationErrors = string.Empty;

                    // Item messages from ValidationsErrors take precedence;
                    // LocalizedValidationMessages are used only when the first list is null or
                    // empty. For example, errors "A" and "B" append a blank line, then "A" and "B"
                    // on separate lines.
                    if (ex is System.ServiceModel.FaultException<ValidationJalsavanError> exception)
                    {
                        if (exception.Detail.ValidationsErrors != null && exception.Detail.ValidationsErrors.Any())
                        {
                            validationErrors += Environment.NewLine + Environment.NewLine + string.Join(Environment.NewLine, exception.Detail.ValidationsErrors.Select(i => i.Message).ToArray());
                        }
                        else if (exception.Detail.LocalizedValidationMessages != null && exception.Detail.LocalizedValidationMessages.Any())
                        {
                            validationErrors += Environment.NewLine + Environment.NewLine + string.Join(Environment.NewLine, exception.Detail.LocalizedValidationMessages.Select(i => i.LocalizedValidationMessage).ToArray());
                        }
                    }
                    // The full ToString text, including stack trace and inner exceptions, is shown
                    // along with any validation lines.
                    DisplayError(ex.ToString() + validationErrors, Global.UnhandledException);
                }
            }
        }

        private void DisplayError(string msg, string title)
        {
            MessageBox.Show(msg, title, MessageBoxButton.OK, MessageBoxImage.Error);
        }
        #endregion

        #region Attributes

        private Infrastructure.WPF.WpfBindingListener _wpfBindingListener;
        private IWorkflowClientController _workflowClientController;
        private IApplicationContext _applicationContext;
        private Bootstrapper _bootstrapper;

        #endregion

        /// <summary>
        /// Returns true only for the chain ServiceCallException, then MessageSecurityException,
        /// then a FaultException whose code is a predefined sender fault with subcode
        /// "FailedAuthentication", matched ignoring case. Any other shape returns false.
        /// </summary>
        private bool NeedRestart(ServiceCallException ex)
        {
            bool needRestart = false;

            if (ex.InnerException is System.ServiceModel.Security.MessageSecurityException
                && ex.InnerException.InnerException != null)
            {
                needRestart = (ex.InnerException.InnerException is System.ServiceModel.FaultException &&
                    ((System.ServiceModel.FaultException)ex.InnerException.InnerException).Code != null &&
                    ((System.ServiceModel.FaultException)ex.InnerException.InnerException).Code.IsPredefinedFault &&
                    ((System.ServiceModel.FaultException)ex.InnerException.InnerException).Code.IsSenderFault &&
                    ((System.ServiceModel.FaultException)ex.InnerException.InnerException).Code.SubCode != null &&
                    ((System.ServiceModel.FaultException)ex.InnerException.InnerException).Code.SubCode.Name.Equals("FailedAuthentication",
                                                                                                                    StringComparison.CurrentCultureIgnoreCase));
            }
            return needRestart;
        }
        /// <summary>
        /// Browse the visual tree to find an object of the search type
        /// </summary>
        /// <typeparam name="T">Looked for type</typeparam>
        /// <param name="depObj">Antecedant dependancy object</param>
        /// <returns>Object with the type, or null</returns>
        public static T GetChildOfType<T>(DependencyObject depObj) where T : DependencyObject
        {
            // Search is depth-first: each child is tested before its own subtree, so the first
            // match in child order wins. A null root or no match returns null.
            if (depObj == null) return default(T);

            for (var i = 0; i < System.Windows.Media.VisualTreeHelper.GetChildrenCount(depObj); i++)
            {
                var child = System.Windows.Media.VisualTreeHelper.GetChild(depObj, i);

                var result = (child as T) ?? GetChildOfType<T>(child);
                if (result != null) return result;
            }
            return default(T);
        }
        /// <summary>
        /// Class handler for clicks on any text box. It finds the nearest TextBox by walking up the
        /// visual tree from the clicked element. A source that is not a UIElement stops the walk at
        /// once and the click is left alone.
        /// </summary>
        private void SelectivelyIgnoreMouseButton(object sender, MouseButtonEventArgs e)
        {
            // If this is not one of our text boxes, return
            DependencyObject parent = e.OriginalSource as UIElement;
            while (parent != null && !(parent is TextBox))
                parent = System.Windows.Media.VisualTreeHelper.GetParent(parent);

            if (parent != null)
            {
                var textBox = (TextBox)parent;
                if (!textBox.IsKeyboardFocusWithin)
                {
                    // If the text box is not yet focused, give it the focus and
                    // stop further processing of this click event.
                    textBox.Focus();
                    // Marking the click handled stops the caret from being placed, which would
                    // otherwise clear the selection that SelectAllText just made on
                    // GotKeyboardFocus.
                    e.Handled = true;
                }
            }
        }
        /// <summary>
        /// Shared by GotKeyboardFocus and double click. It selects only when the event's original
        /// source is the TextBox itself, not an element inside its template.
        /// </summary>
        private void SelectAllText(object sender, RoutedEventArgs e)
        {
            if (_ignoreNextSelectAll)
            {
                // Don't do anything when GotKeyboardFocus was caused by
                // window activation.                
                _ignoreNextSelectAll = false;
                return;
            }
            // Attempt to cast to TextBox
            TextBox textBox = e.OriginalSource as TextBox;
            if (textBox != null)
            {
                //Select all
                textBox.SelectAll();
            }
        }

        /// <summary>
        /// Returns early until OnStartup has resolved the context, since activation can happen
        /// before bootstrapping finishes.
        /// </summary>
        private void Application_Activated(object sender, EventArgs e)
        {
            if (_bootstrapper == null || _applicationContext == null) return;
            _ignoreNextSelectAll = false;
            if (Application.Current != null && Application.Current.MainWindow != null)
                _ignoreNextSelectAll = FocusManager.GetFocusedElement(Application.Current.MainWindow) is TextBox;
            IEventManager eventManager = _bootstrapper.Container.Resolve<IEventManager>();
            // The event is published through the UI dispatcher and carries the flag's value.
            DispatcherExtensions.LaunchInUiThread(Dispatcher, () =>
            {
                eventManager.Publish(new ApplicationActivatedEvent { IgnoreNextSelectAll = _ignoreNextSelectAll });
            });
        }
    }
}
