using Infrastructure.Common.Exception;
using Infrastructure.WPF.ViewModelService.Event;
using Pharmacy.Presentation.Container.Interface;
using Pharmacy.Presentation.ViewModelService.Navigation;

namespace Pharmacy.Presentation.TorsaTro.Interface
{
    /// <summary>
    /// View model that lists TorsaTro errors; RefreshResponse rebuilds the list from a response.
    /// </summary>
    public interface ITorsaTroErrorViewModel : IContainerViewModel, INavigationService, IEventSourceIdentifier
    {
        /// <summary>
        /// Refreshes the error list
        /// </summary>
        /// <param name="exception">The torsaTro response</param>
        void RefreshResponse(Pharmacy.DataContract.TorsaTro.TorsaTroResponseBase exception);

        /// <summary>
        /// The torsaTro exeption from real time monitoring
        /// </summary>
        TorsaTroJalsavanException TorsaTroJalsavanException { get; set; }
    }
}
