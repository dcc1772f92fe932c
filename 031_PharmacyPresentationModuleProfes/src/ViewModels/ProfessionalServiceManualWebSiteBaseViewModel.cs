/*
 * Base view model for professional services that are filled in through an embedded web page. When
 * the browser reports a finished load, it reads the page's alterego_input element. Only if that
 * element is missing or blank does it fetch input from the controller and write it into the page.
 * Once the input is in place, any stored payload goes into the alterego_returned_output element
 * and the page's InitInput function is called. Every page access goes through EvalScript, with
 * values embedded as single-quoted JavaScript literals, and a static lock serializes load handling
 * across all instances.
 */
using Pharmacy.Presentation.Module.ProfessionalService.Controllers.Interfaces;
using System;
using System.Windows;
using Infrastructure.DataContract.ProfessionalService.Enum;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.DataContract.ProfessionalService.Enum;

namespace Pharmacy.Presentation.Module.ProfessionalService.ViewModels
{
    public abstract class ProfessionalServiceManualWebSiteBaseViewModel : ProfessionalServiceBaseViewModel
    {
        #region Constants
        private const string AlterEgoInput = "alterego_input";
        private const string WebInitFunctionName = "InitInput";
        private const string AlterEgoReturnedOutput = "alterego_returned_output";
        #endregion

        /// <summary>
        /// Runs OnLoadCompleted with the browser passed in as the command parameter.
        /// </summary>
        public DelegateCommand<IEoWebBrowser> LoadCompletedCommand { get; private set; }

        #region Constructeur
        public ProfessionalServiceManualWebSiteBaseViewModel(Func<IProfessionalServiceBaseController> controller, string viewModelName) : base(controller, viewModelName)
        {
            LoadCompletedCommand = new DelegateCommand<IEoWebBrowser>(OnLoadCompleted);
        }
        #endregion

        /// <summary>
        /// Every subclass of this base reports the Manual source.
        /// </summary>
        protected internal override ProfessionalServiceSource ProfessionalServiceSource => ProfessionalServiceSource.Manual;

        /// <summary>
        /// Static, so one lock is shared by all instances: two browsers that finish loading at the
        /// same time are handled one after the other.
        /// </summary>
        private static readonly object LoadCompletedLock = new object();
        private void OnLoadCompleted(IEoWebBrowser webBrowser)
        {
            // A browser without a WebControl has nothing to script, so the notification is
            // ignored.
            if (webBrowser.WebControl != null)
            {
                lock (LoadCompletedLock)
                {
                    LoadCompletedAction(webBrowser);
                }
            }
        }

        protected virtual void LoadCompletedAction(IEoWebBrowser webBrowser)
        {
            string scriptToInvokeForCheckAvailabilityOwnWebControl =
                @"var divElement = document.getElementById('alterego_input');
                                    var result = '';
                                    if (divElement)
                                    {
                                        result = divElement.innerHTML;
                                    }

                                    result;
                                    ";

            var responseText = webBrowser.WebControl.WebView.EvalScript(scriptToInvokeForCheckAvailabilityOwnWebControl);

            // A null or blank result means the input element is absent or still empty, so input is
            // inserted. If it already holds content, the method does nothing, so input is written
            // only once into a given page content.
            if (responseText == null || ((responseText is string) && string.IsNullOrWhiteSpace(responseText as string)))
            {
                // Creation is chosen when no service is being updated or its payload is empty; a
                // service with a non-empty payload is opened as Modification.
                InsertInputInformation(
                    webBrowser.WebControl,
                    ProfessionalServiceToUpdate == null || string.IsNullOrEmpty(ProfessionalServiceToUpdate.Payload)
                    ? ProfessionalServiceOperation.Creation: ProfessionalServiceOperation.Modification,
                    (p) =>
                {
                    // Only a true result moves on to the returned-output step; a false callback
                    // has no effect here.
                    if (p)
                    {
                        OnLoadCompletedCallback(webBrowser);
                    }
                });
            }
        }

        private void InsertInputInformation(EO.Wpf.WebControl doc, ProfessionalServiceOperation operation, Action<bool> callback)
        {
            Controller.GetProfessionalServiceInput(
                GetProfessionalServiceInput(operation),
                (p) =>
                {
                    // The input is escaped to fit inside a single-quoted JavaScript literal:
                    // backslashes are doubled, apostrophes become the entity &#39;, and CR/LF
                    // become \r and \n escapes. For example, it's plus a newline turns into
                    // it&#39;s\n.
                    string scriptToInvokeForCheckAvailabilityOwnWebControl =
                        @"var divElement = document.getElementById('alterego_input');
                                    var result = '';
                                    if (divElement)
                                    {
                                        divElement.innerHTML = '" + p.Input.Replace("\\", "\\\\").Replace("'", "&#39;").Replace("\r", "\\r").Replace("\n", "\\n") + @"';
                                        result = 'true';
                                    }

                                    result;
                                    ";

                    // Removing Environment.NewLine joins the script onto one line; line breaks
                    // inside the value were already escaped, so only the script's own layout
                    // changes.
                    scriptToInvokeForCheckAvailabilityOwnWebControl =
                        scriptToInvokeForCheckAvailabilityOwnWebControl.Replace(Environment.NewLine, string.Empty);

                    object responseText = doc.WebView.EvalScript(scriptToInvokeForCheckAvailabilityOwnWebControl);

                    // The script yields 'true' only when the element exists, so a non-blank result
                    // means the input was written.
                    if (responseText != null && (responseText is string) && !string.IsNullOrWhiteSpace(responseText as string))
                    {
                        callback.Invoke(true);
                    }
                });

            // Reached after the controller call returns; the caller acts only on a true callback,
            // so this false changes nothing there.
            callback.Invoke(false);
        }

        protected void OnLoadCompletedCallback(IEoWebBrowser webBrowser)
        {
            // With no service to update, InitInput runs right away; otherwise it runs only if the
            // stored payload was written into the returned-output element.
            if (ProfessionalServiceToUpdate == null ||
                InsertReturnedOuputInformation(
                    webBrowser.WebControl,
                    ProfessionalServiceToUpdate.Payload))
            {
                webBrowser.InvokeScript(WebInitFunctionName);
            }
        }

        /// <summary>
        /// Returns true only when the alterego_returned_output element exists and received the
        /// payload; a null payload is written as an empty string.
        /// </summary>
        protected internal virtual bool InsertReturnedOuputInformation(EO.Wpf.WebControl doc, string payload)
        {
            bool returnValue = false;
            
            string scriptToSetValueResult =
                                    @"var divElement = document.getElementById('alterego_returned_output');
                                    var result = '';
                                    if (divElement)
                                    {
                                        divElement.innerHTML = '" + (payload ?? string.Empty).Replace("\\", "\\\\").Replace("'", "&#39;").Replace("\r", "\\r").Replace("\n", "\\n") + @"';
                                        result = 'true';
                                    }

                                    result;
                                    ";

            scriptToSetValueResult = scriptToSetValueResult.Replace(Environment.NewLine, string.Empty);

            object webInitResult = doc.WebView.EvalScript(scriptToSetValueResult);

            // EvalScript returns the value of the script's last expression, 'true' or ''; any
            // non-string or blank result counts as failure.
            if (webInitResult != null && (webInitResult is string) &&
                !string.IsNullOrWhiteSpace(webInitResult as string))
            {
                returnValue = true;
            }
            
            return returnValue;
        }
    }
}
