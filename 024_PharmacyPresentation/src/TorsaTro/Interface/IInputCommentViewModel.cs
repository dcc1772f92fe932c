using Infrastructure.WPF.ViewModelService.Event;
using Pharmacy.Presentation.Container.Interface;
using Pharmacy.Presentation.ViewModelService.Navigation;

namespace Pharmacy.Presentation.TorsaTro.Interface
{
    /// <summary>
    /// The input comment view model interface (comment of an ERAR cancellation)
    /// </summary>
    public interface IInputCommentViewModel : IContainerViewModel, INavigationService, IEventSourceIdentifier
    {
    }
}
