/*
 * A confirmation popup shown before the user is sent off to create a fax account. Confirming hides
 * the popup and opens an external sign-up page. Cancelling, or the application going inactive,
 * only hides it.
 */
using System.Diagnostics;
using Pharmacy.Presentation.PrismEvent;
using Infrastructure.DataContract.Enum;
using Pharmacy.Presentation.Container;
using Microsoft.Practices.Prism.Commands;

namespace Pharmacy.Presentation.Module.Communications.ViewModels
{
    public class CreateSrFaxAccountConfirmationViewModel : ContainerViewModel
    {
        public CreateSrFaxAccountConfirmationViewModel() : base(typeof(CreateSrFaxAccountConfirmationViewModel).Name)
        {
            ConfirmCreateAccountCommand = new DelegateCommand(ConfirmCreateAccountCommandExecute);
            CancelCreateAccountCommand = new DelegateCommand(CancelCreateAccountCommandExecute);
            EventManager.Subscribe((ApplicationInactiveEvent _) => CancelCreateAccountCommandExecute());
        }

        /// <summary>
        /// True only when the active establishment has a non-empty fax number. It is reread on each
        /// access, not cached.
        /// </summary>
        public bool IsEstablishmentFaxNumberConfigured =>
            !string.IsNullOrEmpty(ViewModelFactory.ApplicationContext.ActiveEstablishment.FaxNumber);

        public DelegateCommand ConfirmCreateAccountCommand { get; set; }
        private void ConfirmCreateAccountCommandExecute()
        {
            ClosePopup();
            
            // Process.Start opens the address with the system's default handler. The popup is
            // already closed by then.
            Process.Start(@"https://cyvivex.srfax.com/UBKfrPlansPage.php");
        }

        public DelegateCommand CancelCreateAccountCommand { get; set; }
        private void CancelCreateAccountCommandExecute()
        {
            ClosePopup();
        }

        private void ClosePopup()
        {
            // Uses the CreateSrFaxAccountConfirmation type, which is the same type
            // CreateSrFaxAccountViewModel uses to open this popup.
            var showShellPopup = new ShowShellRibbonMenuSmartPopupEvent
            {
                Show = false,
                SmartPopupType = ShellRibbonMenuSmartPopupType.CreateSrFaxAccountConfirmation
            };
            EventManager.Publish(showShellPopup);
        }
    }
}
