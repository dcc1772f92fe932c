using System;
using Pharmacy.Presentation.ViewportManager;

namespace Pharmacy.Presentation
{
    /// <summary>
    /// Opens and closes scanned image windows, matching them by a Guid that the caller provides.
    /// </summary>
    public interface IScannedImagesWindowManager
    {
        /// <summary>
        /// Opens the window.
        /// </summary>
        /// <param name="viewportViews">The viewport view.</param>
        /// <param name="viewParameterCollection">The view parameter collection.</param>
        /// <param name="uniqueId"></param>
        void OpenWindow(ViewportViews viewportViews, ViewParameterCollection viewParameterCollection, Guid uniqueId);

        /// <summary>
        /// Closes the window.
        /// </summary>
        /// <param name="uniqueId"></param>
        void CloseWindow(Guid uniqueId);
    }
}
