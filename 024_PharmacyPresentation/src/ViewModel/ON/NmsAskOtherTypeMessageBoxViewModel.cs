/*
 * A message box that puts a PHN prompt behind the ReasonNmsAddPhn button. Pressing that button
 * publishes NmsAskOtherTypeAddPhnEvent with IsOpen true to open the prompt. When the prompt
 * publishes IsOpen false with a Phn, the value is stored and the ReasonNmsAddPhn press is passed
 * on to the base handler. Every other button goes straight to the base handler.
 */
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Workflow;
using Infrastructure.Workflow.Client.Interface;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.Workflow;
using Pharmacy.Presentation.PrismEvent;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Pharmacy.Presentation.ViewModel.ON
{
    public class NmsAskOtherTypeMessageBoxViewModel : UIMessageBoxViewModel
    {
        public string Phn
        {
            get; private set;
        }

        public NmsAskOtherTypeMessageBoxViewModel(Guid notificationId,
                                                    IEnumerable<WorkflowMessageBoxButtonDataContract> buttons,
                                                    SoftwareLanguageDictionary detailMessage,
                                                    SoftwareLanguageDictionary message,
                                                    WorkflowMessage workflowMessage,
                                                    Action<UIMessageBoxViewModel, WorkflowMessageBoxButtonDataContract, string> actions,
                                                    SoftwareLanguageDictionary subTagMessage)
                                                    : base(notificationId, buttons, detailMessage, message, workflowMessage, actions, subTagMessage)
        {
            EventManager.Subscribe<NmsAskOtherTypeAddPhnEvent>(e =>
            {
                // Opening events, and closing events with no PHN such as a cancel, leave Phn and
                // the message box unchanged.
                if (e.IsOpen || string.IsNullOrEmpty(e.Phn))
                {
                    return;
                }

                // Phn is stored before the button press is forwarded, so code handling that press
                // can read it.
                Phn = e.Phn;
                var button = new WorkflowMessageBoxButtonDataContract
                {
                    Key = Infrastructure.DataContract.Common.ConstantUniqueIds.ReasonNmsAddPhn.ToString()
                };

                // Calls the base handler directly and bypasses the override below, which would
                // otherwise open the prompt again.
                base.ButtonPressed(button);
            });
        }

        protected override void ButtonPressed(WorkflowMessageBoxButtonDataContract button)
        {
            // Button keys must be GUID text, because Guid.Parse throws FormatException on anything
            // else.
            var key = Guid.Parse(button.Key);
            if (Infrastructure.DataContract.Common.ConstantUniqueIds.ReasonNmsAddPhn == key)
            {
                // Ask PHN
                EventManager.Publish(new NmsAskOtherTypeAddPhnEvent
                {
                    IsOpen = true
                });
            }
            else
            {
                base.ButtonPressed(button);
            }
        }
    }

}
