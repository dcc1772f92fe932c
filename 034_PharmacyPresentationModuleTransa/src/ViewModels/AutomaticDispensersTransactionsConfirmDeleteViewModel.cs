/*
 * Confirms deletion of compliance packs from the ribbon smart popup. The popup's title and content
 * come from this class's resources. Closing publishes a ShowShellRibbonMenuSmartPopupEvent with
 * Show false for the confirm-delete popup type.
 */
using Infrastructure.DataContract.Enum;
using Pharmacy.DataContract.Enum;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.Presentation.ViewModel.Interface;

namespace Pharmacy.Presentation.Module.Transaction.ViewModels
{
    /// <summary>
    /// Popup asking to confirm a delete; a Yes answer is broadcast as a PublishConfirmationEvent of
    /// type DeleteCompliancePack.
    /// </summary>
    public class AutomaticDispensersTransactionsConfirmDeleteViewModel : ConfirmationPopupViewModel, IAutomaticDispensersTransactionsConfirmDeleteViewModel
    {
        /// <summary>
        /// The popup is hidden before the confirmation goes out, so listeners act after it has
        /// closed.
        /// </summary>
        protected override void ExecuteYes()
        {
            RaiseClosingEvent();
            EventManager.Publish(new PublishConfirmationEvent{ Type = ConfirmationType.DeleteCompliancePack });
        }
        
        /// <summary>
        /// Overridden so the close targets this popup's own smart popup type.
        /// </summary>
        protected override void RaiseClosingEvent()
        {
            EventManager.Publish(new ShowShellRibbonMenuSmartPopupEvent { Show = false, SmartPopupType = ShellRibbonMenuSmartPopupType.AutomaticDispensersTransactionsConfirmDelete });
        }

        public override string Title
        {
            get { return Resources.AutomaticDispensersTransactionsConfirmDeleteViewModel.Title; }
        }

        public override string Content
        {
            get { return Resources.AutomaticDispensersTransactionsConfirmDeleteViewModel.Content; }
        }
    }
}
