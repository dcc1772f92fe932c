using System;
using System.Windows.Documents;

namespace Pharmacy.Presentation.Helpers.Interface
{
    /// <summary>
    /// Builds print previews from canvases; it is disposable, so release it when the preview is
    /// closed.
    /// </summary>
    public interface IPrintPreviewHelper : IDisposable
    {
        /// <summary>
        /// Creates the print preview
        /// </summary>
        /// <param name="canvas">The canvas</param>
        /// <param name="uri">The uri</param>
        IDocumentPaginatorSource CreatePrintPreview(System.Windows.Controls.Canvas[] canvas, string uri = null);

        /// <summary>
        /// Returns the object used to synchronize access to the preview.
        /// </summary>
        object GetSyncObject();

        /// <summary>
        /// Frees the memory held by the preview.
        /// </summary>
        void DisposeMemory();
    }
}
