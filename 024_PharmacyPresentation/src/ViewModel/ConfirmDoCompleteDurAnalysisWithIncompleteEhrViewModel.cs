/*
 * Confirmation popup whose Yes closes it and then publishes a DoDurAnalysisWithIncompleteEhrEvent
 * with IsCompleteAnalysis set. No and application inactivity only close it, through the base
 * class. Title and content come from this popup's resources.
 */
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.ViewModel.Interface;
using Pharmacy.Presentation.ViewModel.Resources;
using ConfirmDoCompleteDurAnalysisWithIncompleteEhrViewModelResource = Pharmacy.Presentation.ViewModel.Resources.ConfirmDoCompleteDurAnalysisWithIncompleteEhrViewModel;

namespace Pharmacy.Presentation.ViewModel
{
  public class ConfirmDoCompleteDurAnalysisWithIncompleteEhrViewModel : ConfirmationPopupViewModel, IConfirmDoCompleteDurAnalysisWithIncompleteEhrViewModel
  {
    #region Override Methods

    protected override void ExecuteYes()
    {
      // The popup is hidden before the analysis request is published.
      RaiseClosingEvent();
      EventManager.Publish(new DoDurAnalysisWithIncompleteEhrEvent() { IsCompleteAnalysis = true });
    }

    /// <summary>
    /// Also called by the base ExecuteNo and OnApplicationInactive; it hides only the smart popup
    /// of this confirmation's type.
    /// </summary>
    protected override void RaiseClosingEvent()
    {
      EventManager.Publish(new ShowShellRibbonMenuSmartPopupEvent() { Show = false, SmartPopupType = Infrastructure.DataContract.Enum.ShellRibbonMenuSmartPopupType.MessagesConfirmDoCompleteDurAnalysisWithIncompleteEhr });
    }

    #endregion // Override Methods

    #region Language Context Handling

    public override string Title
    {
      get
      {
        return ConfirmDoCompleteDurAnalysisWithIncompleteEhrViewModelResource.Title;
      }
    }

    public override string Content
    {
      get
      {
        return ConfirmDoCompleteDurAnalysisWithIncompleteEhrViewModelResource.Content;
      }
    }

    #endregion //Language Context Handling
  }
}
