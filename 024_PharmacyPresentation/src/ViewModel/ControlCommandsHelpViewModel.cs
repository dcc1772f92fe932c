/*
 * View model whose only command hides the access-keys smart popup by publishing
 * ShowShellRibbonMenuSmartPopupEvent with Show set to false.
 */
using Infrastructure.DataContract.Enum;
using Infrastructure.WPF.PrismEvent;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using CommonServiceLocator;
using Unity;
using Pharmacy.Presentation.PrismEvent;

namespace Pharmacy.Presentation.ViewModel
{
  public class ControlCommandsHelpViewModel : NotificationObject
  {
    protected IEventManager EventManager { get; private set; }

    public ControlCommandsHelpViewModel()
    {
      ClosePopupCommand = new DelegateCommand(ClosePopupCommandExecute);

      // The event manager is resolved from a new child of the container obtained through the
      // service locator, once for each instance.
      var childContainer = ServiceLocator.Current.GetInstance<IUnityContainer>().CreateChildContainer();
      EventManager = childContainer.Resolve<IEventManager>();
    }
    public DelegateCommand ClosePopupCommand { get; private set; }

    private void ClosePopupCommandExecute()
    {
      EventManager.Publish(new ShowShellRibbonMenuSmartPopupEvent()
      {
        Show = false,
        SmartPopupType = ShellRibbonMenuSmartPopupType.AccessKeysList
      });
    }
  }
}
