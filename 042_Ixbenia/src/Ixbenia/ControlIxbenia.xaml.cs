using EO.WebBrowser;
using EO.Wpf;
using Ixbenia.Data.RxConsultAction.Eco;
using Ixbenia.Data.RxConsultAction.Fax;
using Ixbenia.Data.RxConsultAction.Print;
using Ixbenia.Data.Util;
using Ixbenia.Utils;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using System.Windows.Controls;

namespace Ixbenia
{
    /// <summary>
    /// The consultation browser as a control: it loads the consultation page with its input and a
    /// session token, and hands the page's save, saved service, print and fax results to the
    /// ClassCtIxbenia that loaded it.
    /// </summary>
    public partial class ControlIxbenia : UserControl
    {
        #region Constants

        /// <summary>
        /// Functions the page calls (eoapi.extInvoke) with its result as JSON.
        /// </summary>
        private const string OnSaveFunction = "onSave";
        private const string OnSavedServiceFunction = "onSavedService";
        private const string OnPrintFunction = "onPrint";
        private const string OnFaxFunction = "onFax";

        /// <summary>
        /// Function of the page that saves the service; the page answers through onSavedService.
        /// </summary>
        private const string SaveServiceFunction = "saveService";

        #endregion

        #region Fields

        private ClassCtIxbenia _ixbenia;
        private string _intrant;
        private string _language;
        private bool _saveServiceRequested;

        #endregion

        public ControlIxbenia(string newEngineName)
        {
            InitializeComponent();

            _language = CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;

            var webView = WebControlIxbenia.WebView;
            webView.RegisterJSExtensionFunction(OnSaveFunction, WebView_OnSave);
            webView.RegisterJSExtensionFunction(OnSavedServiceFunction, WebView_OnSavedService);
            webView.RegisterJSExtensionFunction(OnPrintFunction, WebView_OnPrint);
            webView.RegisterJSExtensionFunction(OnFaxFunction, WebView_OnFax);
            webView.NewWindow += EoWebBrowserExtension.EoBrowserWebViewNewWindow;
            webView.ConsoleMessage += WebView_ConsoleMessage;
            webView.LoadFailed += WebView_LoadFailed;
        }

        #region Properties

        public WebControl WebControl => WebControlIxbenia;

        #endregion

        #region Public methods

        /// <summary>
        /// Gets a session token with the credentials of ixbenia and loads the page at its end
        /// point with the input. A failed token request is reported to AddConsoleMessage and
        /// loads nothing.
        /// </summary>
        public void LoadRxConsultAction(ClassCtIxbenia ixbenia, string intrant)
        {
            _ixbenia = ixbenia;
            _intrant = intrant;
            LoadPage();
        }

        /// <summary>
        /// Asks the page to save its service; its answer comes back as not called manually.
        /// </summary>
        public void SaveServiceRxConsultAction()
        {
            _saveServiceRequested = true;
            WebControlIxbenia.WebView.InvokeFunction(SaveServiceFunction);
        }

        /// <summary>
        /// Follows the UI language: a page already loaded in another language is loaded again with
        /// the viewer language of its input set to the new one.
        /// </summary>
        public void LanguageChanged()
        {
            var language = CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;
            if (language == _language)
            {
                return;
            }

            _language = language;
            if (_ixbenia != null && _intrant != null)
            {
                LoadPage();
            }
        }

        #endregion

        #region Private methods

        private void LoadPage()
        {
            string token;
            try
            {
                token = GetSessionToken(_ixbenia);
            }
            catch (Exception exception)
            {
                _ixbenia.AddConsoleMessage?.Invoke(exception.Message, "LoadRxConsultAction");
                return;
            }

            var url = _ixbenia.EndPoint + "?" + RxVigilanceURLHelper.GetPostData(SetViewerLanguage(_intrant, _language), token);
            WebControlIxbenia.WebView.LoadUrlAsync(url);
        }

        /// <summary>
        /// Client-credential sign-in: the grant type, id, secret and scope (the user id) are
        /// posted to the session key address, which answers with the access token in JSON.
        /// </summary>
        private static string GetSessionToken(ClassCtIxbenia ixbenia)
        {
            using (var client = new HttpClient())
            {
                client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                var content = new FormUrlEncodedContent(new Dictionary<string, string>
                {
                    { "grant_type", ixbenia.GrantType },
                    { "client_id", ixbenia.ClientId },
                    { "client_secret", ixbenia.ClientSecret },
                    { "scope", ixbenia.UserId }
                });

                // Run off the UI thread so that waiting for the answer cannot deadlock it.
                var answer = Task.Run(async () =>
                {
                    var response = await client.PostAsync(ixbenia.GetOAuth2SessionKeyUrl, content).ConfigureAwait(false);
                    response.EnsureSuccessStatusCode();
                    return await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                }).GetAwaiter().GetResult();

                return (string)JObject.Parse(answer)["access_token"];
            }
        }

        /// <summary>
        /// Writes the language into the input's viewerConfig when it has one; any other input is
        /// sent as it is.
        /// </summary>
        private static string SetViewerLanguage(string intrant, string language)
        {
            try
            {
                var input = JObject.Parse(intrant);
                if (input["viewerConfig"] is JObject viewerConfig)
                {
                    viewerConfig["language"] = language;
                    return input.ToString(Formatting.None);
                }
            }
            catch (JsonReaderException)
            {
            }

            return intrant;
        }

        private static string GetArgument(JSExtInvokeArgs e)
        {
            return Convert.ToString(e.Arguments.FirstOrDefault(), CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// A result that cannot be read is reported to AddConsoleMessage with the function name.
        /// </summary>
        private void ReadResult(JSExtInvokeArgs e, Action action)
        {
            try
            {
                action();
            }
            catch (JsonException exception)
            {
                _ixbenia?.AddConsoleMessage?.Invoke(exception.Message, e.FunctionName);
            }
        }

        private void WebView_OnSave(object sender, JSExtInvokeArgs e)
        {
            ReadResult(e, () => _ixbenia?.CallOnSave(RxConsultActionEcoExtensions.Deserialize(GetArgument(e))));
        }

        /// <summary>
        /// Called manually unless it answers SaveServiceRxConsultAction.
        /// </summary>
        private void WebView_OnSavedService(object sender, JSExtInvokeArgs e)
        {
            var calledManually = !_saveServiceRequested;
            _saveServiceRequested = false;
            _ixbenia?.CallOnSavedService(GetArgument(e), calledManually);
        }

        private void WebView_OnPrint(object sender, JSExtInvokeArgs e)
        {
            ReadResult(e, () => _ixbenia?.CallOnPrint(JsonConvert.DeserializeObject<RxConsultActionPrint>(GetArgument(e))));
        }

        private void WebView_OnFax(object sender, JSExtInvokeArgs e)
        {
            ReadResult(e, () => _ixbenia?.CallOnFax(JsonConvert.DeserializeObject<RxConsultActionFax[]>(GetArgument(e))));
        }

        private void WebView_ConsoleMessage(object sender, ConsoleMessageEventArgs e)
        {
            _ixbenia?.AddConsoleMessage?.Invoke(e.Message, e.Source);
        }

        private void WebView_LoadFailed(object sender, LoadFailedEventArgs e)
        {
            _ixbenia?.AddConsoleMessage?.Invoke(e.ErrorMessage, e.Url);
        }

        #endregion
    }
}
