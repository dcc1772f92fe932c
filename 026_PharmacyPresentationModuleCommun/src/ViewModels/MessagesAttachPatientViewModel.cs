/*
 * A patient search popup used to attach a patient to messages. OK hides the popup, then publishes
 * an UpdatePatientLinkEvent with the chosen patient's id and full name. It then resets the search
 * for the next opening.
 */
using System;
using Infrastructure.DataContract.Interface;
using Pharmacy.Presentation.Module.Communications.Events;
using Pharmacy.Presentation.PrismEvent;
using Infrastructure.DataContract.Enum;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.Presentation.ViewModel.Interface;

namespace Pharmacy.Presentation.Module.Communications.ViewModels
{
    public class MessagesAttachPatientViewModel : SearchPatientViewModel,
        IMessagesAttachPatientViewModel
    {
        public MessagesAttachPatientViewModel(
            Func<IPatientSearchAutoCompleteBoxViewModel> searchViewModel) :
            base(searchViewModel)
        {
        }

        protected override void ExecuteOk()
        {
            RaiseClosingEvent();
            // PatientSearchResult is read into the event before ResetViewModel runs, so the chosen
            // patient is captured first.
            EventManager.Publish(new UpdatePatientLinkEvent
            {
                IsAttachingPatient = true,
                PatientUniqueId = PatientSearchResult.UniqueId,
                PatientName = PatientSearchResult.FullName(),
            });
            
            ResetViewModel();
        }

        protected override void RaiseClosingEvent()
        {
            EventManager.Publish(new ShowShellRibbonMenuSmartPopupEvent
            {
                Show = false,
                SmartPopupType = ShellRibbonMenuSmartPopupType.MessagesAttachPatient
            });
        }

        /// <summary>
        /// Left empty, so calling ValidatePatient on this popup does nothing.
        /// </summary>
        protected override void ValidatePatient()
        {
        }

        public override string Title => Resources.MessagesAttachPatientViewModel.Title;

        public override string OkButtonContent => Resources.MessagesAttachPatientViewModel.OkButton_Content;
    }
}
