/*
 * Renders an array of WPF canvases into an in-memory XPS package and returns its fixed document
 * sequence for preview. The memory stream, package and store URI are kept in fields so the
 * returned document stays readable after the method ends. Each new preview, and disposal, first
 * releases the previous set under one shared lock, which GetSyncObject exposes to callers that
 * need to coordinate with it.
 */
using System;
using System.IO;
using System.IO.Packaging;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Xps;
using System.Windows.Xps.Packaging;
using Pharmacy.Presentation.Helpers.Interface;

namespace Pharmacy.Presentation.Helpers
{
    public class PrintPreviewHelper : IPrintPreviewHelper, IDisposable
    {
        #region Fields

        private readonly object _lock = new object();
        private bool _disposed;
        private MemoryStream _xpsStream;
        private Package _package;
        private Uri _packageUri;

        #endregion

        #region Destructor
        ~PrintPreviewHelper()
        {
            Dispose(false);
        }

        #endregion

        #region Methods

        #region Dispose

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The finalizer passes false, so the stream and package are released only through
        /// Dispose() or a direct DisposeMemory call.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                if (disposing)
                {
                    DisposeMemory();
                }

                _disposed = true;
            }
        }

        #endregion

        public void DisposeMemory()
        {
            lock (_lock)
            {
                // Unregistering from PackageStore drops the store's reference before the package
                // itself is disposed.
                if (_packageUri != null)
                {
                    PackageStore.RemovePackage(_packageUri);
                }

                if (_package != null)
                {
                    ((IDisposable) _package).Dispose();
                }

                _package = null;

                if (_xpsStream != null)
                {
                    _xpsStream.Dispose();
                }

                _xpsStream = null;
            }
        }

        public object GetSyncObject()
        {
            return _lock;
        }

        public IDocumentPaginatorSource CreatePrintPreview(Canvas[] canvas, string uri = null)
        {
            IDocumentPaginatorSource idps = null;

            if (canvas != null)
            {
                // Releases the previous preview before building a new one; it runs outside this
                // lock because DisposeMemory takes the lock itself.
                DisposeMemory();

                lock (_lock)
                {
                    _xpsStream = new MemoryStream();

                    _package = Package.Open(_xpsStream, FileMode.Create, FileAccess.ReadWrite);

                    // Without a caller URI, a new GUID gives each preview a distinct store key, so
                    // AddPackage does not collide with an earlier registration.
                    _packageUri = new Uri(uri ?? string.Format("memorystream://{0}.xps", Guid.NewGuid()));

                    PackageStore.AddPackage(_packageUri, _package);

                    var doc = new XpsDocument(_package, CompressionOption.Maximum, _packageUri.OriginalString);

                    var vtdx = ((VisualsToXpsDocument) XpsDocument.CreateXpsDocumentWriter(doc).CreateVisualsCollator());

                    if (vtdx != null)
                    {
                        // Batch mode writes the canvases in array order into a single document.
                        vtdx.BeginBatchWrite();
                        foreach (var item in canvas)
                        {
                            vtdx.Write(item);
                        }
                        vtdx.EndBatchWrite();
                    }

                    // Fetched before Close, while the package and stream stay open in the fields,
                    // so pages remain readable until DisposeMemory runs.
                    idps = doc.GetFixedDocumentSequence();

                    doc.Close();
                }
            }

            // Null when canvas is null.
            return idps;
        }
        #endregion
    }
}
