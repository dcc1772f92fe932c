/*
 * Turns workflow messages into message box view models, and turns a pressed button back into a
 * workflow response. The first Convert picks the button set from the message type. The second
 * Convert reads the message from a workflow data context and wires a callback that posts the
 * pressed button back under the same request name. It then applies per-request hiding of
 * respond-all and attaches the response builder. That builder maps a button key to a response
 * through the button-level Convert and ConvertList, so the keys set here must match the keys those
 * two methods test.
 */
using EO.WebEngine;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Workflow;
using Infrastructure.Workflow.Client.Interface;
using Microsoft.Practices.ObjectBuilder2;
using CommonServiceLocator;
using Unity;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.Workflow;
using Pharmacy.Presentation.Context;
using Pharmacy.Presentation.Controller;
using Pharmacy.Presentation.Resources;
using Pharmacy.Presentation.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using WPFLocalizeExtension.Engine;

namespace Pharmacy.Presentation.Helpers
{
    public static class MessageHelper
    {
        /// <summary>
        /// Returns null for a null message, for a message type with no case here, and for a List
        /// message with neither request list set. The actions callback and subTagMessage are passed
        /// to the view model unchanged.
        /// </summary>
        public static UIMessageBoxViewModel Convert(WorkflowMessage workflowMessage,
                                                    SoftwareLanguageDictionary detailMessage,
                                                    SoftwareLanguageDictionary message,
                                                    Action<UIMessageBoxViewModel, WorkflowMessageBoxButtonDataContract, string> actions,
                                                    SoftwareLanguageDictionary subTagMessage = null)
        {
            if (workflowMessage == null)
                return null;

            switch (workflowMessage.MessageType)
            {
                case WorkflowMessageType.Ok:
                    return new UIMessageBoxViewModel(workflowMessage.MessageId,
                                                     new List<WorkflowMessageBoxButtonDataContract>{ new WorkflowMessageBoxButtonDataContract
                                                                                                     {
                                                                                                         // The keys Ok, Yes and No are exactly the strings
                                                                                                         // that the button-level Convert maps back to
                                                                                                         // response values.
                                                                                                         Key = "Ok",
                                                                                                         Caption = new SoftwareLanguageDictionary("Ok", "Ok")
                                                                                                     }
                                                                                                   },
                                                     detailMessage,
                                                     message,
                                                     workflowMessage,
                                                     actions,
                                                     subTagMessage
                                                    );

                case WorkflowMessageType.YesNo:
                    return new UIMessageBoxViewModel(workflowMessage.MessageId,
                                                     new List<WorkflowMessageBoxButtonDataContract>
                                                     {
                                                        new WorkflowMessageBoxButtonDataContract
                                                        {
                                                            // Captions take the French text first and the
                                                            // English text second, the same order used for every
                                                            // caption built here.
                                                            Key = "Yes",
                                                            Caption = new SoftwareLanguageDictionary("Oui", "Yes")
                                                        },

                                                        new WorkflowMessageBoxButtonDataContract
                                                        {
                                                            Key = "No",
                                                            Caption = new SoftwareLanguageDictionary("Non", "No")
                                                        }
                                                     },
                                                     detailMessage,
                                                     message,
                                                     workflowMessage,
                                                     actions,
                                                     subTagMessage
                                                    );

                case WorkflowMessageType.List:
                    // The resource-name list takes precedence over the other list. Each value is a
                    // resource name that is looked up through GetLocalizedString.
                    if (workflowMessage.MessageTypeListResRequest != null)
                    {
                        // The text of each key becomes the button key, which ConvertList later
                        // parses back with new Guid.
                        var buttons = workflowMessage.MessageTypeListResRequest.Select(
                                            request => new WorkflowMessageBoxButtonDataContract
                                            {
                                                Key = request.Key.ToString(),
                                                Caption = GetLocalizedString(request.Value)
                                            }).ToList();
                        return new UIMessageBoxViewModel(workflowMessage.MessageId, buttons, detailMessage, message, workflowMessage, actions, subTagMessage);
                    }

                    if (workflowMessage.MessageTypeListRequest != null)
                    {
                        // Captions are copied from the request's own French and English texts. A
                        // missing CaptionAll becomes an empty pair, so ApplyRespondAllVisibility
                        // can still read its English text.
                        var buttons = workflowMessage.MessageTypeListRequest.Select(
                                            request => new WorkflowMessageBoxButtonDataContract
                                            {
                                                Key = request.Key.ToString(),
                                                Caption = new SoftwareLanguageDictionary(request.Value.Caption.French, request.Value.Caption.English),
                                                CaptionAll = request.Value.CaptionAll != null ? new SoftwareLanguageDictionary(request.Value.CaptionAll.French, request.Value.CaptionAll.English) : new SoftwareLanguageDictionary(string.Empty, string.Empty)
                                            }).ToList();

                        return new UIMessageBoxViewModel(workflowMessage.MessageId, buttons, detailMessage, message, workflowMessage, actions, subTagMessage);
                    }

                    // A List message with neither list set falls through to the null return.
                    break;
            }

            return null;
        }

        /// <summary>
        /// requestName has three roles: it is the key for reading the message, the key under which
        /// the response is stored, and the selector for hiding respond-all.
        /// </summary>
        public static UIMessageBoxViewModel Convert(IWorkflowDataContext workflowDataContext,
                                                    string requestName,
                                                    SoftwareLanguageDictionary detailMessage,
                                                    SoftwareLanguageDictionary message,
                                                    Infrastructure.DataContract.Workflow.Notification.WorkflowNotification workflowNotification,
                                                    SoftwareLanguageDictionary subTagMessage = null)
        {
            // workflowMessage is null when the request data is not a WorkflowMessage, and the
            // first Convert then returns null.
            var requestData = workflowDataContext.GetNotificationObjectOrRequestData(requestName, workflowNotification);

            var workflowMessage = requestData as WorkflowMessage;

            // This callback runs when a button is pressed, not now. It resolves the active
            // workflow context at that moment.
            Action<UIMessageBoxViewModel, WorkflowMessageBoxButtonDataContract, string> sendWorkflowResponse = (sender, button, inputMessageText) =>
            {
                var context = ServiceLocator.Current.GetInstance<IUnityContainer>().Resolve<IApplicationContext>().ActiveWorkflowContext;

                // sender.GetResponseWorkflowMessage is the builder assigned further down, so that
                // assignment must happen before any button press.
                var wm = sender.GetResponseWorkflowMessage(workflowMessage, button, UIMessageBoxViewModel.ButtonActionId.Apply, inputMessageText);
                if (sender.ManageNotification == null)
                {
                    // When a different context object with the same InstanceId is active, the
                    // response goes to it first and then to the context the message came from. The
                    // reference check stops the same object from receiving it twice.
                    if (context != null && context != workflowDataContext && context.InstanceId == workflowDataContext.InstanceId)
                        SendButtonPress(context, requestName, wm);

                    SendButtonPress(workflowDataContext, requestName, wm);
                }
                else
                    sender.ManageNotification(wm);
            };

            var viewModel = Convert(workflowMessage, detailMessage, message, sendWorkflowResponse, subTagMessage);

            // This call comes before the null check because each of its cases returns early when
            // the view model is null.
            ApplyRespondAllVisibility(viewModel, requestName);

            if (viewModel == null)
                return null;

            // Example: pressing Yes on a YesNo message gives MessageTypeResponse Yes and a null
            // list. Pressing a list button gives None plus a one-element list that holds the
            // button key as a Guid. A null message is treated as Ok.
            viewModel.GetResponseWorkflowMessage = (workflowMsg, button, buttonActionId, inputText) => new WorkflowMessage
                                                                                                        {
                                                                                                            MessageTypeResponse = Convert(workflowMsg == null ? WorkflowMessageType.Ok
                                                                                                                                                              : workflowMsg.MessageType, button),
                                                                                                            MessageTypeListResponse = ConvertList(workflowMsg == null ? WorkflowMessageType.Ok
                                                                                                                                                              : workflowMsg.MessageType, button),
                                                                                                            InputMessageText = inputText
                                                                                                        };
            return viewModel;
        }

        /// <summary>
        /// Only the request names listed below change anything; any other name leaves the view
        /// model untouched.
        /// </summary>
        public static void ApplyRespondAllVisibility(UIMessageBoxViewModel messageBox, string requestName)
        {

            switch (requestName)
            {
                case "WaiveAndDiscountNotificationRequest":
                case "Prescription.CreatePrescription.PromptCreateHealthProfessionalRequest":
                case "PinSelectionRequest":
                    if (messageBox == null || messageBox.ButtonList == null || !messageBox.ButtonList.Any())
                        break;
                    // Respond-all is hidden on the first button only, and on the box itself.
                    messageBox.ButtonList[0].HideRespondAll = true;
                    messageBox.HideRespondAll = true;
                    break;
                case "Prescription.WorkflowMessage.AskPreparationAdjustmentRequest":
                    if (messageBox == null || messageBox.ButtonList == null || !messageBox.ButtonList.Any())
                        break;
                    // Only buttons whose English CaptionAll is empty lose respond-all. Buttons
                    // built from MessageTypeListRequest always carry a CaptionAll, which is empty
                    // when the request gave none.
                    messageBox.ButtonList.Where(i => string.IsNullOrEmpty(i.CaptionAll.EnString)).ForEach(i => i.HideRespondAll = true);
                    messageBox.HideRespondAll = true;
                    break;
            }
        }

        /// <summary>
        /// The response is stored under the request name before SetData is called for that same
        /// name.
        /// </summary>
        private static void SendButtonPress(IWorkflowDataContext workflowDataContext, string requestName, WorkflowMessage workflowMessage)
        {
            workflowDataContext.TryAddRequestData(requestName, workflowMessage);
            workflowDataContext.SetData(requestName);
        }

        /// <summary>
        /// Only the button key decides the result; the message type argument plays no part. A null
        /// button or an unknown key gives None.
        /// </summary>
        public static Infrastructure.DataContract.Workflow.WorkflowMessageTypeResponse Convert(WorkflowMessageType workflowMessageType, WorkflowMessageBoxButtonDataContract buttonDataContract)
        {
            if (buttonDataContract == null)
                return Infrastructure.DataContract.Workflow.WorkflowMessageTypeResponse.None;

            switch (buttonDataContract.Key)
            {
                case "Ok":
                    return Infrastructure.DataContract.Workflow.WorkflowMessageTypeResponse.Ok;
                case "Yes":
                    return Infrastructure.DataContract.Workflow.WorkflowMessageTypeResponse.Yes;
                case "No":
                    return Infrastructure.DataContract.Workflow.WorkflowMessageTypeResponse.No;
                // None of the buttons built by the first Convert uses this key.
                case "Cancel":
                    return Infrastructure.DataContract.Workflow.WorkflowMessageTypeResponse.Cancel;
                default:
                    return Infrastructure.DataContract.Workflow.WorkflowMessageTypeResponse.None;
            }
        }

        /// <summary>
        /// Returns null for every message type except List. new Guid throws FormatException when
        /// the key is not Guid text.
        /// </summary>
        public static List<Guid> ConvertList(WorkflowMessageType workflowMessageType, WorkflowMessageBoxButtonDataContract buttonDataContract)
        {
            if (buttonDataContract == null || workflowMessageType != WorkflowMessageType.List)
                return null;

            return new List<Guid> { new Guid(buttonDataContract.Key) };
        }

        public static SoftwareLanguageDictionary GetLocalizedString(string name)
        {
            SoftwareLanguageDictionary ret = null;
            // The captured local carries the value out of the delegate, so the method returns null
            // unless the delegate has run before the return.
            LocalizeDictionary.Instance.Dispatcher.RunInUiThread(
                () =>
                {
                    ret = UnsafeGetLocalizedString(name);
                },
                DispatcherPriority.Normal);
            return ret;
        }

        /// <summary>
        /// Reads the resource directly, without moving to the UI thread; GetLocalizedString wraps
        /// this call in a UI-thread dispatch.
        /// </summary>
        public static SoftwareLanguageDictionary UnsafeGetLocalizedString(string name)
        {
            return SoftwareLanguageDictionary.GetLocalizedMessage(Resources.MessageHelperLocalization.ResourceManager, name);
        }
    }
}
