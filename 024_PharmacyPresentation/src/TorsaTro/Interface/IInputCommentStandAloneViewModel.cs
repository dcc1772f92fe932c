using Infrastructure.WPF.ViewModelService.Event;
using Pharmacy.Presentation.Container.Interface;
using Pharmacy.Presentation.ViewModelService.Navigation;
using System;

namespace Pharmacy.Presentation.TorsaTro.Interface
{
    /// <summary>
    /// The input comment stand alone view model interface
    /// </summary>
    public interface IInputCommentStandAloneViewModel : IContainerViewModel, INavigationService, IEventSourceIdentifier
    {
        /// <summary>
        /// Occurs when request a close on the window.
        /// </summary>
        event Action<bool, string> CloseWindowEvent;
    }
}
