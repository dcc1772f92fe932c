/*
 * Declares client and content downloads that return nothing and hand back a string and an
 * Exception through a callback.
 */
using System;
using System.Collections.Generic;

namespace Pharmacy.Presentation.Launcher.Controller
{
    public interface IDownloadController
    {
        void DownloadClient(Action<string, Exception> callback);

        /// <summary>
        /// Compression is on unless the caller passes false.
        /// </summary>
        void DownloadClientContent(List<string> contentList, Action<string, Exception> callback,
            bool useCompression = true);
    }
}
