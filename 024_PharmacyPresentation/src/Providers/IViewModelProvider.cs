using Infrastructure.WPF.ViewModelService;
using Pharmacy.Presentation.ViewportManager;
using System;

namespace Pharmacy.Presentation.Providers
{
    /// <summary>
    /// IViewModelProvider interface
    /// </summary>
    public interface IViewModelProvider
    {
        /// <summary>
        /// The GetViewModel method
        /// </summary>
        /// <param name="viewProperties">View properties</param>        
        /// <returns>A IViewModel</returns>
        IViewModel GetViewModel(ViewProperties viewProperties, Guid key);
    }
}
