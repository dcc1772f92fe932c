/*
 * A confirmation popup for removing the patient link from messages. Answering yes hides the popup
 * and publishes an UpdatePatientLinkEvent that carries no patient.
 */
using Infrastructure.DataContract.Enum;
using Pharmacy.Presentation.Module.Communications.Events;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.Presentation.ViewModel.Interface;

namespace Pharmacy.Presentation.Module.Communications.ViewModels
{
    public class ConfirmRemovePatientLinkViewModel : ConfirmationPopupViewModel,
        IConfirmRemovePatientLinkViewModel
    {
        protected override void ExecuteYes()
        {
            RaiseClosingEvent();
            // IsAttachingPatient is false and the id and name are null.
            // MessagesAttachPatientViewModel publishes the same event type with both filled in.
            EventManager.Publish(new UpdatePatientLinkEvent
            {
                IsAttachingPatient = false,
                PatientUniqueId = null,
                PatientName = null,
            });
        }

        protected override void RaiseClosingEvent()
        {
            // Uses the MessagesConfirmRemovePatientLink type so the shell hides only this popup.
            EventManager.Publish(new ShowShellRibbonMenuSmartPopupEvent
            {
                Show = false,
                SmartPopupType = ShellRibbonMenuSmartPopupType.MessagesConfirmRemovePatientLink
            });
        }

        public override string Title => Resources.ConfirmRemovePatientLinkViewModel.Title;

        public override string Content => Resources.ConfirmRemovePatientLinkViewModel.Content;
    }
}
