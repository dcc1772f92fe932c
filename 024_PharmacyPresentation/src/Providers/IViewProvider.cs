using Pharmacy.Presentation.ViewportManager;
using System;

namespace Pharmacy.Presentation.Providers
{
    /// <summary>
    /// IViewProvider interface
    /// </summary>
    public interface IViewProvider
    {
        /// <summary>
        /// The GetView method
        /// </summary>
        /// <param name="viewIdentifier">The viewIdentifier</param>
        /// <param name="parameterCollection">The parameterCollection</param>
        /// <returns>A ViewProperties</returns>
        ViewProperties GetViewProperties(ViewportViews viewIdentifier, ViewParameterCollection parameterCollection, Guid identifier);

    }
}
