/*
 * Shows drug-use review results in a modal WPF window with an embedded EO web browser. Its view
 * model is resolved with the request parameters passed in as a dependency override. The
 * constructor wires the browser's load, close, key and console events to the view model and to
 * this window, and keeps the browser grid collapsed until ShowBrowser is called. Escape closes the
 * window through CloseWindow, which stops the review before closing. OnClosed detaches handlers,
 * disposes the browser, then stops the review and unsubscribes the view model.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using EO.WebBrowser;
using Infrastructure.Common;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Interface;
using Unity;
using Unity.Resolution;
using Pharmacy.DataContract.Prescription;
using Pharmacy.Presentation.Common;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Prescription.ViewModels;
using Pharmacy.Presentation.Views.Interface;

namespace Pharmacy.Presentation.Module.Prescription.Views
{
    public partial class DurResultView : Window, IHidableBrowser, IClosableWindow
    {
        public DurResultView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Injection constructor
        /// </summary>
        /// <param name="durRequestParameters">Request parameters for DUR analyses</param>
        [InjectionConstructor]
        public DurResultView(IDurRequestParameters durRequestParameters)
        {
            InitializeComponent();

            // TryCreate may return null, leaving DataContext null; then no browser events are
            // wired.
            var viewModel = ViewModelCreator.TryCreate<DurResultViewModel>(new ResolverOverride[] { new DependencyOverride<IDurRequestParameters>(durRequestParameters) });
            DataContext = viewModel;

            if (viewModel != null)
                viewModel.ModalWindow = this;

            // The browser starts hidden while the review runs; the view model gets the window and
            // the browser so it can show the results later.
            HideBrowser();

            if(viewModel != null)
            {
                // New windows opened by the page go through the shared extension handler.
                EoDurWebBrowser.WebView.NewWindow += EoWebBrowserExtension.EoBrowserWebViewNewWindow;
                EoDurWebBrowser.WebView.LoadFailed += viewModel.WebViewOnLoadFailed;
                EoDurWebBrowser.WebView.LoadCompleted += viewModel.OnLoadCompleted;
                EoDurWebBrowser.WebView.KeyDown += WebView_KeyDown;
                EoDurWebBrowser.WebView.Closed += viewModel.OnWebViewClosed;
                EoDurWebBrowser.WebView.ConsoleMessage += OnWebViewConsoleMessage;

                viewModel.EoDurWebBrowser = EoDurWebBrowser;
            }
        }

        /// <summary>
        /// 处理错误返回码与资源文件无法加载的情况
        /// </summary>
        private void OnWebViewConsoleMessage(object sender, ConsoleMessageEventArgs e)
        {
            if (e.Type == ConsoleMessageType.Error)
            {
                // Only error-level messages containing "401" or "ERR_CONNECTION_" trigger the view
                // model's failure path; every message, whatever its type, is still logged below.
                if (!string.IsNullOrEmpty(e.Message))
                    if (e.Message.Contains("401") || e.Message.Contains("ERR_CONNECTION_"))
                        ((DurResultViewModel)DataContext).OnFailedToLoadResource();
            }

            var logger = GlobalContainer.Unity.Resolve<IApplicationLogger>();
            logger.LogTrace(e.ToString(), ErrorCode.EDurResponseLog,null);
        }

        private void WebView_KeyDown(object sender, EO.Base.UI.WndMsgEventArgs e)
        {
            // WParam 27 is the Windows virtual-key code for Escape, so Escape pressed inside the
            // browser also closes the window.
            if (e.WParam.ToInt32() == 27)
            {
                CloseWindow();
            }
        }

        /// <summary>
        /// 隐藏用药审查结果的eDur视图，正在进行审查时应隐藏此视图
        /// </summary>
        public void HideBrowser()
        {
            // The grid is collapsed by height rather than visibility; ShowBrowser restores it.
            DurGrid.Height = 0;
        }

        /// <summary>
        /// 显示用药审查结果的eDur视图，用药审查完成后应该显示此视图
        /// </summary>
        public void ShowBrowser()
        {
            // If the container has no explicit height, Height is NaN, which WPF treats as
            // automatic sizing.
            DurGrid.Height = browserContainer.Height;
        }

        protected override void OnKeyUp(KeyEventArgs e)
        {
            base.OnKeyUp(e);

            if (e.Key == Key.Escape)
                CloseWindow();
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);

            if (e.Key == Key.Escape)
                CloseWindow();

            if ((Keyboard.Modifiers & (ModifierKeys.Control | ModifierKeys.Shift)) != (ModifierKeys.Control | ModifierKeys.Shift)) return;

            try
            {
                var hotKeyPressed = e.Key == Key.I;

                if (hotKeyPressed)
                {
                    var viewModel = DataContext as DurResultViewModel;

                    if (viewModel != null) 
                        viewModel.IsShowingIntrant = true;
                }
            } catch
            {
            }
        }

        private void ButtonCancelIsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Focus moves to the cancel button as soon as it appears, so keyboard input goes to
            // it.
            if (ButtonCancel.IsVisible)
                ButtonCancel.Focus();
        }

        public void CloseWindow()
        {
            // The cast throws if DataContext holds anything other than a DurResultViewModel.
            if (DataContext != null) ((DurResultViewModel)DataContext).StopDur();
            Close();
        }

        protected override void OnClosed(EventArgs e)
        {
            // The browser field is set to null after disposal, so a later pass skips this block.
            if (EoDurWebBrowser != null && EoDurWebBrowser.WebView != null && (DurResultViewModel)DataContext != null)
            {
                EoDurWebBrowser.WebView.LoadFailed -= ((DurResultViewModel) DataContext).WebViewOnLoadFailed;
                EoDurWebBrowser.WebView.LoadCompleted -= ((DurResultViewModel) DataContext).OnLoadCompleted;
                EoDurWebBrowser.WebView.ConsoleMessage -= OnWebViewConsoleMessage;

                EoDurWebBrowser.Dispose();
                EoDurWebBrowser = null;
            }

            base.OnClosed(e);

            // The review is stopped here too, so it also stops when the window closes without
            // CloseWindow, for example from the title bar.
            if (DataContext != null) ((DurResultViewModel) DataContext).StopDur();

            if (DataContext != null) ((DurResultViewModel)DataContext).Unsubscribe();
        }

        /// <summary>
        /// Both arguments are ignored; this overload only delegates to CloseWindow.
        /// </summary>
        public void Close(bool callComplete, DisplayCounsellingSheetResponseDataContract displayCounsellingSheetResponse = null)
        {
            CloseWindow();
        }
    }
}
