/*
 * Wraps a browser-based consult screen for a host application. The constructor stores credential
 * and URL settings. The screen is then shown either as a modal WindowIxbenia or as a reusable
 * ControlIxbenia for embedding. Those views call back through CallOnSave, CallOnSavedService,
 * CallOnPrint and CallOnFax, which forward the data to the host's delegate properties.
 * SetLaunchWindow must run before LaunchUI, or the window opens with zero size and position and a
 * null title. DataLoaded gates SaveServiceRxConsultAction, and CloseForm tears down both views
 * along with the tracked popups.
 */
using EO.WebBrowser;
using Ixbenia.Data.RxConsultAction.Eco;
using Ixbenia.Data.RxConsultAction.Fax;
using Ixbenia.Data.RxConsultAction.Print;
using Ixbenia.Utils;
using System;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Windows;

namespace Ixbenia
{
    public class ClassCtIxbenia
    {
        /// <summary>
        /// At most one modal window and one embedded control are held at a time, and CloseForm
        /// clears both.
        /// </summary>
        private WindowIxbenia windowIxbenia;
        private ControlIxbenia controlIxbenia;

        private int LaunchWindowLeft { get; set; }
        private int LaunchWindowTop { get; set; }
        private int LaunchWindowWidth { get; set; }

        private int LaunchWindowHeight { get; set; }
        private string LaunchWindowTitle { get; set; }

        /// <summary>
        /// Each host callback is invoked only if set, so leaving one null silently drops that
        /// event.
        /// </summary>
        public OnSaveEventHandler OnSave { get; set; }

        public OnSavedServiceEventHandler OnSavedService { get; set; }

        public OnPrintEventHandler OnPrint { get; set; }

        public OnFaxEventHandler OnFax { get; set; }

        public Action<string, string> AddConsoleMessage { get; set; }

        public string ClientId { get; private set; }
        public string ClientSecret { get; private set; }
        public string UserId { get; private set; }
        public string GrantType { get; private set; }
        public string GetOAuth2SessionKeyUrl { get; private set; }

        public string EndPoint { get; private set; }

        public Guid? Identifier { get; set; } = null;
        /// <summary>
        /// Set to true once a screen has been launched or loaded; SaveServiceRxConsultAction does
        /// nothing while it is false.
        /// </summary>
        public bool DataLoaded { get; private set; } = false;

        public ClassCtIxbenia(string clientId, string clientSecret, string userId, string grantType, string getOAuth2SessionKeyUrl, string endPoint)
        {
            ClientId = clientId;
            ClientSecret = clientSecret;
            UserId = userId;
            GrantType = grantType;
            GetOAuth2SessionKeyUrl = getOAuth2SessionKeyUrl;
            EndPoint = endPoint;
        }

        public void SetLaunchWindow(int windowLeft, int windowTop, int windowWidth, int windowHeight, string windowTitle)
        {
            LaunchWindowLeft = windowLeft;
            LaunchWindowTop = windowTop;
            LaunchWindowWidth = windowWidth;
            LaunchWindowHeight = windowHeight;
            LaunchWindowTitle = windowTitle;
        }

        public void LaunchUI(string intrant)
        {
            // Any earlier window or control is torn down first, and failures there are ignored so
            // a new launch always proceeds.
            try
            {
                CloseForm();
            }
            catch { }

            windowIxbenia = new WindowIxbenia
            (
                this,
                LaunchWindowLeft,
                LaunchWindowTop,
                LaunchWindowWidth,
                LaunchWindowHeight,
                LaunchWindowTitle,
                intrant
            );

            // Set before ShowDialog because that call blocks until the window closes.
            DataLoaded = true;

            windowIxbenia.ShowDialog();
        }

        public ControlIxbenia AttachUI(String newEngineName)
        {
            // Created once and reused; later calls ignore newEngineName and return the same
            // control.
            if (controlIxbenia == null)
                controlIxbenia = new ControlIxbenia(newEngineName);

            return controlIxbenia;
        }

        public void LoadRxConsultAction(string intrant, string newEngineName)
        {
            // Guarantees a control exists before loading, so callers need not call AttachUI first.
            if (controlIxbenia == null)
                AttachUI(newEngineName);

            controlIxbenia.LoadRxConsultAction(this, intrant);

            DataLoaded = true;
        }

        public void SaveServiceRxConsultAction()
        {
            if (controlIxbenia == null || DataLoaded == false)
                return;

            controlIxbenia.SaveServiceRxConsultAction();
        }

        public void CallOnSave(RxConsultActionEco[] data)
        {
            OnSave?.Invoke(this, data);
            // The window is hidden rather than closed, so its instance remains until CloseForm
            // releases it.
            HideForm();
        }

        public void CallOnSavedService(string savedService, bool calledManually)
        {
            OnSavedService?.Invoke(this, savedService, calledManually);
            HideForm();
        }

        public void CallOnPrint(RxConsultActionPrint data)
        {
            OnPrint?.Invoke(this, data);
        }

        public void CallOnFax(RxConsultActionFax[] data)
        {
            OnFax?.Invoke(this, data);
        }

        public void CloseForm()
        {
            if (windowIxbenia != null)
            {
                windowIxbenia.Close();
                windowIxbenia = null;
            }

            if (controlIxbenia != null)
            {
                if (controlIxbenia.WebControlIxbenia != null && controlIxbenia.WebControlIxbenia.WebView != null)
                {
                    // Close errors are reported through AddConsoleMessage instead of being thrown,
                    // so the control reference is still cleared below.
                    try
                    {
                        controlIxbenia.WebControlIxbenia.WebView.Close(true);
                    }
                    catch (Exception exception) 
                    {
                        AddConsoleMessage?.Invoke(exception.Message, "CloseForm");
                    }
                }
                controlIxbenia = null;
            }

            // Popups are tracked separately and are closed here even when no window or control
            // exists.
            EoWebBrowserExtension.CloseAllPopup();
        }

        public void HideForm()
        {
            if (windowIxbenia != null)
            {
                windowIxbenia.Hide();
            }

            EoWebBrowserExtension.CloseAllPopup();
        }

        public delegate void OnSaveEventHandler(object sender, RxConsultActionEco[] ecos);

        public delegate void OnSavedServiceEventHandler(object sender, string savedService, bool calledManually);

        public delegate void OnPrintEventHandler(object sender, RxConsultActionPrint print);

        public delegate void OnFaxEventHandler(object sender, RxConsultActionFax[] faxes);
    }
}
