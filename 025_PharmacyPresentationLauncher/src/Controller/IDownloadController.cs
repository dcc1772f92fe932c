using System;
using System.Collections.Generic;

namespace Pharmacy.Presentation.Launcher.Controller
{
    /// <summary>
    /// Represents a controller that downloads the setup.
    /// </summary>
    public interface IDownloadController
    {
        /// <summary>
        /// Attempts to download the setup package.
        /// </summary>
        /// <param name="callback"></param>
        void DownloadClient(Action<string, Exception> callback);
        /// <summary>
        /// Attempts to download a package.
        /// </summary>
        /// <param name="callback"></param>
        void DownloadClientContent(List<string> contentList, Action<string, Exception> callback, bool useCompression=true);
    }
}
