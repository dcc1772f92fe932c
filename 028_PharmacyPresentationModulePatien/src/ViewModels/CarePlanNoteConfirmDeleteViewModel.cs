using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Helper;
using Pharmacy.DataContract.Enum;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.Presentation.ViewModel.Interface;

namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    /// <summary>
    /// Asks before the selected care plan note is deleted; Yes closes the popup and publishes the
    /// confirmation that the care plan note composite acts on.
    /// </summary>
    public class CarePlanNoteConfirmDeleteViewModel : ConfirmationPopupViewModel, ICarePlanNoteConfirmDeleteViewModel
    {
        protected override void ExecuteYes()
        {
            RaiseClosingEvent();
            EventManager.Publish(new PublishConfirmationEvent { Type = ConfirmationType.DeleteCarePlanNote });
        }

        protected override void RaiseClosingEvent()
        {
            EventManager.Publish(new ShowShellRibbonMenuSmartPopupEvent { Show = false, SmartPopupType = ShellRibbonMenuSmartPopupType.PatientCarePlanNoteConfirmDelete });
        }

        /// <summary>
        /// The delete button's own text; no resource of the part holds a question for this popup.
        /// </summary>
        public override string Title => EnumHelper<ButtonCommandEnum>.GetLocalizedText(ButtonCommandEnum.CarePlanNoteDelete);

        public override string Content => string.Empty;
    }
}
