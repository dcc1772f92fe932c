/*
 * Confirms reception of compliance packs that are not yet Received, through the ribbon smart
 * popup. Its title and content come from this class's resources. Closing publishes a
 * ShowShellRibbonMenuSmartPopupEvent with Show false for the confirm-reception type, the same type
 * the processed-transaction screen uses to open it.
 */
using Infrastructure.DataContract.Enum;
using Pharmacy.DataContract.Enum;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.Presentation.ViewModel.Interface;

namespace Pharmacy.Presentation.Module.Transaction.ViewModels
{
    /// <summary>
    /// Popup asking to confirm reception of unfinished packs; a Yes answer is published as type ReceptionCompliancePack,
    /// which is what the processed-transaction screen listens for.
    /// </summary>
    public class AutomaticDispensersTransactionsConfirmReceptionViewModel : ConfirmationPopupViewModel, IAutomaticDispensersTransactionsConfirmReceptionViewModel
    {
        /// <summary>
        /// Closing comes first, so the status update starts after the popup is hidden.
        /// </summary>
        protected override void ExecuteYes()
        {
            RaiseClosingEvent();
            EventManager.Publish(new PublishConfirmationEvent { Type = ConfirmationType.ReceptionCompliancePack });
        }

        /// <summary>
        /// Overridden so only the confirm-reception popup is hidden.
        /// </summary>
        protected override void RaiseClosingEvent()
        {
            EventManager.Publish(new ShowShellRibbonMenuSmartPopupEvent { Show = false, SmartPopupType = ShellRibbonMenuSmartPopupType.AutomaticDispensersTransactionsConfirmReception });
        }

        public override string Title
        {
            get { return Resources.AutomaticDispensersTransactionsConfirmReceptionViewModel.Title; }
        }

        public override string Content
        {
            get { return Resources.AutomaticDispensersTransactionsConfirmReceptionViewModel.Content; }
        }
    }
}
