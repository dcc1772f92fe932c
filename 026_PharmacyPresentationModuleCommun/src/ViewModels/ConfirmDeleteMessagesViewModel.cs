/*
 * A confirmation popup for deleting messages. Answering yes hides the popup and then publishes a
 * DeleteMessages confirmation event. The deletion itself is left to whatever subscribes to that
 * event.
 */
using Pharmacy.DataContract.Enum;
using Pharmacy.Presentation.PrismEvent;
using Infrastructure.DataContract.Enum;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.Presentation.ViewModel.Interface;

namespace Pharmacy.Presentation.Module.Communications.ViewModels
{
    public class ConfirmDeleteMessagesViewModel : ConfirmationPopupViewModel,
        IConfirmDeleteMessagesViewModel
    {
        protected override void ExecuteYes()
        {
            var confirmationMessage = new PublishConfirmationEvent
            {
                Type = ConfirmationType.DeleteMessages,
            };

            // The popup is hidden before the confirmation goes out, so subscribers run with it
            // already closed.
            RaiseClosingEvent();
            EventManager.Publish(confirmationMessage);
        }

        protected override void RaiseClosingEvent()
        {
            // Uses the MessagesConfirmDelete type so the shell hides only this popup.
            EventManager.Publish(new ShowShellRibbonMenuSmartPopupEvent
            {
                Show = false,
                SmartPopupType = ShellRibbonMenuSmartPopupType.MessagesConfirmDelete
            });
        }

        public override string Title => Resources.ConfirmDeleteMessagesViewModel.Title;

        public override string Content => Resources.ConfirmDeleteMessagesViewModel.Content;
    }
}
