/*
 * Re-announces the ribbon menu's visibility and enabled state to whatever listens to this
 * composite view model. RefreshProperties computes no values itself: it raises a change
 * notification for each property in a long fixed list covering menus, button groups and single
 * commands, and listeners then read the current value from each getter. Each property is named
 * through a lambda rather than a string, which is why System.Linq.Expressions is imported. Last,
 * it sets the visibility of two hard-coded NIHB resend-claim buttons from the application context,
 * and only then announces the two properties tied to those buttons.
 */
using System.Linq.Expressions;
using Pharmacy.Presentation.Common;
using Pharmacy.Presentation.Composite;

namespace Pharmacy.Presentation.Module.Shell.CompositeViewModels
{
    public partial class ShellRibbonMenuViewModel : CompositeViewModel
    {
        /// <summary>
        /// Takes no input and returns nothing; apart from the notifications, its only side effect
        /// is the two IsVisible assignments on the button collection, so calling it again repeats
        /// the same notifications and reassigns both flags from whatever the application context
        /// holds at that moment.
        /// </summary>
        private void RefreshProperties()
        {
            // Naming the property through a lambda means a renamed or removed property fails to
            // compile here instead of silently announcing a name nothing binds to. Nothing in this
            // method reads the result of one notification before raising the next.
            RaisePropertyChanged(() => IsMenusGroupButtonCollectionVisible);
            RaisePropertyChanged(() => IsPrintGroupButtonCollectionVisible);
            RaisePropertyChanged(() => IsPatientMenuVisible);
            RaisePropertyChanged(() => IsPatientGroupButtonCollectionVisible);
            RaisePropertyChanged(() => IsRxMenuVisible);
            RaisePropertyChanged(() => IsRxGroupButtonCollectionVisible);
            RaisePropertyChanged(() => IsTherapeuticAdvisorMenuVisible);
            RaisePropertyChanged(() => IsTherapeuticAdvisorGroupButtonCollectionVisible);
            RaisePropertyChanged(() => IsProfessionalServicesMenuVisible);
            RaisePropertyChanged(() => IsProfessionalServicesGroupButtonCollectionVisible);
            RaisePropertyChanged(() => IsPrintProfessionalServicesGroupButtonCollectionVisible);
            RaisePropertyChanged(() => IsPendingTransactionsGroupButtonCollectionVisible);
            RaisePropertyChanged(() => IsAgendaGroupButtonCollectionVisible);
            RaisePropertyChanged(() => IsMessagesGroupButtonCollectionVisible);
            RaisePropertyChanged(() => IsTransferGroupButtonCollectionVisible);
            RaisePropertyChanged(() => IsAutomaticDispensersTransactionsGroupButtonCollectionVisible);
            RaisePropertyChanged(() => IsTherapeuticAdvisorAnalyzeRxWithEhrVisible);
            RaisePropertyChanged(() => IsTherapeuticAdvisorAnalyzePatientWithEhrVisible);
            RaisePropertyChanged(() => IsOthersMenuButtonCollectionVisible);
            RaisePropertyChanged(() => IsOthersGroupButtonCollectionVisible);
            RaisePropertyChanged(() => IsTimeSlotsGroupButtonCollectionVisible);
            RaisePropertyChanged(() => IsVirtualVisitGroupButtonCollectionVisible);
            RaisePropertyChanged(() => IsPrintMenuVisible);
            // The list is not limited to visibility flags; enabled-state properties such as this
            // one are announced through the same pass, so a property that controls whether a
            // ribbon item can be used belongs here too.
            RaisePropertyChanged(() => IsPrintFilingCardHeaderEnabled);
            RaisePropertyChanged(() => IsPrintCompliancePackVisible);
            RaisePropertyChanged(() => IsPrintCompliancePackFromPatientCompliancePackTabVisible);
            RaisePropertyChanged(() => IsPrintCompliancePackPreparationVisible);
            RaisePropertyChanged(() => IsPrintCompliancePackPreparationFromPatientCompliancePackTabVisible);
            RaisePropertyChanged(() => IsPrintProfessionalServicesMenuVisible);
            RaisePropertyChanged(() => IsOthersMenuVisible);
            RaisePropertyChanged(() => IsOthersAttachCommandGroupVisible);
            RaisePropertyChanged(() => IsOthersAttachImagesPatientVisible);
            RaisePropertyChanged(() => IsOthersAttachImagesRxVisible);
            RaisePropertyChanged(() => IsOthersAttachImagesClinicalServiceVisible);
            RaisePropertyChanged(() => IsOthersAttachImagesCarePlanNoteVisible);
            RaisePropertyChanged(() => IsOthersAttachNotesPatientVisible);
            RaisePropertyChanged(() => IsOthersAttachNotesRxVisible);
            RaisePropertyChanged(() => IsOthersAttachNotesProfessionalServiceVisible);
            RaisePropertyChanged(() => IsOthersAgendaCommandGroupVisible);
            RaisePropertyChanged(() => IsOthersCreateAppointmentPatientVisible);
            RaisePropertyChanged(() => IsOthersCreateVirtualVisitPatientVisible);
            RaisePropertyChanged(() => IsOthersCreateAppointmentRxVisible);
            RaisePropertyChanged(() => IsOthersCreateVirtualVisitRxVisible);
            RaisePropertyChanged(() => IsOthersCreateAppointmentClinicalServiceVisible);
            RaisePropertyChanged(() => IsOthersCreateVirtualVisitClinicalServiceVisible);
            RaisePropertyChanged(() => IsOthersCreateAppointmentCarePlanNoteVisible);
            RaisePropertyChanged(() => IsOthersCreateVirtualVisitCarePlanNoteVisible);
            // The context-free appointment flag follows its patient, Rx, clinical service and care
            // plan note variants; each is announced separately, so a listener bound to only one of
            // them still gets its own notification.
            RaisePropertyChanged(() => IsOthersCreateAppointmentVisible);
            RaisePropertyChanged(() => IsTimeSlotsCreateTimeSlotsVisible);
            RaisePropertyChanged(() => IsTimeSlotsDeleteTimeSlotsVisible);
            RaisePropertyChanged(() => IsOthersCreateVirtualVisitVisible);
            RaisePropertyChanged(() => IsOthersDeleteAppointmentVisible);
            RaisePropertyChanged(() => IsOthersIncidentCommandGroupVisible);
            RaisePropertyChanged(() => IsOthersIncidentCreateVisible);
            RaisePropertyChanged(() => IsOthersIncidentRxCreateVisible);
            RaisePropertyChanged(() => IsOthersTaskItemCommandGroupVisible);
            RaisePropertyChanged(() => IsOthersCreateTaskItemVisible);
            RaisePropertyChanged(() => IsOthersCreateTaskItemCarePlanNoteVisible);
            RaisePropertyChanged(() => IsOthersCreateTaskItemRxVisible);
            RaisePropertyChanged(() => IsOthersLabTestCommandGroupVisible);
            RaisePropertyChanged(() => IsOthersLabTestCreateVisible);
            RaisePropertyChanged(() => IsOthersLabTestRxCreateVisible);
            RaisePropertyChanged(() => IsOthersLabTestClinicalServiceCreateVisible);
            RaisePropertyChanged(() => IsOthersManagePatientLabReferenceRangesVisible);
            RaisePropertyChanged(() => IsOthersManageLabTestVisible);
            RaisePropertyChanged(() => IsOthersVaccinationCommandGroupVisible);
            RaisePropertyChanged(() => IsOthersVaccineAddVisible);
            RaisePropertyChanged(() => IsOthersCarePlanNoteCommandGroupVisible);
            RaisePropertyChanged(() => IsOthersCarePlanCreateVisible);
            RaisePropertyChanged(() => IsOthersCarePlanNoteCreateVisible);
            RaisePropertyChanged(() => IsOthersCarePlanNoteDeleteVisible);
            RaisePropertyChanged(() => IsOthersCarePlanManageVisible);
            RaisePropertyChanged(() => IsOthersNotificationCommandGroupVisible);
            RaisePropertyChanged(() => IsOthersNotificationSendVisible);
            RaisePropertyChanged(() => IsOthersWorkOrderCommandGroupVisible);
            RaisePropertyChanged(() => IsOthersWorkOrderCreateVisible);
            RaisePropertyChanged(() => IsProfessionalServicesVaccineAdministrationVisible);
            RaisePropertyChanged(() => IsProfessionalServicesEmergencyDrugAdministrationVisible);
            RaisePropertyChanged(() => IsProfessionalServicesOnCallServiceVisible);
            RaisePropertyChanged(() => IsProfessionalServicesPatientSupportProgramVisible);
            RaisePropertyChanged(() => IsMessagesMenuVisible);
            RaisePropertyChanged(() => IsMessagesContactsVisible);
            RaisePropertyChanged(() => IsMessagesNewFaxVisible);
            RaisePropertyChanged(() => IsMessagesAttachPatientVisible);
            RaisePropertyChanged(() => IsMessagesRemovePatientLinkVisible);
            RaisePropertyChanged(() => IsMessagesRemovePatientLinkInPatientFileVisible);
            RaisePropertyChanged(() => IsMessagesDeleteVisible);
            RaisePropertyChanged(() => IsMessagesDeleteInPatientFileVisible);
            RaisePropertyChanged(() => IsMessagesEditVisible);
            RaisePropertyChanged(() => IsMessagesApplyActionOnFaxVisible);
            // A ribbon property left out of this list is not announced by this method, so when
            // adding an entry whose visibility depends on the current context, its notification
            // has to be added here as well or its binding keeps showing the old value.
            RaisePropertyChanged(() => IsMessagesApplyActionOnFaxInPatientFileVisible);

            // The button is looked up by its ButtonCommandEnum value in ButtonHardCodedCollection,
            // and its IsVisible is written directly rather than through a notifying property of
            // this view model. The result of IsNihbClaimingActive for
            // ViewModelFactory.ApplicationContext decides whether the Rx resend-claim button
            // shows.
            ButtonHardCodedCollection.GetButton(Infrastructure.DataContract.Common.ButtonCommandEnum.RxResendClaimNihb).IsVisible = IsNihbClaimingActive(ViewModelFactory.ApplicationContext);
            // This is the same check as the Rx NIHB resend button, evaluated a second time, so the two
            // buttons are always set from one context and stay in agreement. If the check ever
            // starts reading state that can change between calls, evaluate it once and reuse the
            // result.
            ButtonHardCodedCollection.GetButton(Infrastructure.DataContract.Common.ButtonCommandEnum.ProfessionalServicesResendClaimNihb).IsVisible = IsNihbClaimingActive(ViewModelFactory.ApplicationContext);
            // Raised only after both assignments above, so a listener that re-reads
            // IsRxResendClaimNihbVisible does so once the buttons' IsVisible values already hold
            // the result of the current check.
            RaisePropertyChanged(() => IsRxResendClaimNihbVisible);
            // Unlike its neighbours, this property has no Is prefix; the lambda has to name it
            // exactly as declared, so renaming it for consistency means changing this reference
            // too.
            RaisePropertyChanged(() => ProfessionalServicesResendClaimNihbVisible);
        }
    }
}
