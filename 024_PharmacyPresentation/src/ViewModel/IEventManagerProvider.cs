using Infrastructure.WPF.PrismEvent;

namespace Pharmacy.Presentation.ViewModel
{
    /// <summary>
    /// IEventManagerProvider interface
    /// </summary>
    public interface IEventManagerProvider
    {
        /// <summary>
        /// EventManager
        /// </summary>
        IEventManager EventManager { get; }        
    }

}
