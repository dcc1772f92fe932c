/*
 * Confirmation popup whose Yes closes it and then publishes a DoDurAnalysisWithIncompleteEhrEvent
 * with IsPartialAnalysis set. No and application inactivity only close it, through the base class.
 * Title and content come from this popup's resources.
 */
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.ViewModel.Interface;
using Pharmacy.Presentation.ViewModel.Resources;
using ConfirmDoPartialDurAnalysisWithIncompleteEhrViewModelResource = Pharmacy.Presentation.ViewModel.Resources.ConfirmDoPartialDurAnalysisWithIncompleteEhrViewModel;

namespace Pharmacy.Presentation.ViewModel
{
  public class ConfirmDoPartialDurAnalysisWithIncompleteEhrViewModel : ConfirmationPopupViewModel, IConfirmDoPartialDurAnalysisWithIncompleteEhrViewModel
  {
    #region Override Methods

    protected override void ExecuteYes()
    {
      // The popup is hidden before the partial-analysis request is published.
      RaiseClosingEvent();
      EventManager.Publish(new DoDurAnalysisWithIncompleteEhrEvent() { IsPartialAnalysis = true });
    }

    /// <summary>
    /// Also used by the base No path and by application inactivity; it hides only the smart popup
    /// of this confirmation's type.
    /// </summary>
    protected override void RaiseClosingEvent()
    {
      EventManager.Publish(new ShowShellRibbonMenuSmartPopupEvent() { Show = false, SmartPopupType = Infrastructure.DataContract.Enum.ShellRibbonMenuSmartPopupType.MessagesConfirmDoPartialDurAnalysisWithIncompleteEhr });
    }

    #endregion // Override Methods

    #region Language Context Handling

    public override string Title
    {
      get
      {
        return ConfirmDoPartialDurAnalysisWithIncompleteEhrViewModelResource.Title;
      }
    }

    public override string Content
    {
      get
      {
        return ConfirmDoPartialDurAnalysisWithIncompleteEhrViewModelResource.Content;
      }
    }

    #endregion //Language Context Handling
  }
}
