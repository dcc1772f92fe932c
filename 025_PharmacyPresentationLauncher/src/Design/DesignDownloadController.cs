/*
 * Implements IDownloadController with empty methods: nothing is downloaded and neither callback is
 * ever invoked, so callers are never notified.
 */
using System;
using System.Collections.Generic;
using Pharmacy.Presentation.Launcher.Controller;

namespace Pharmacy.Presentation.Launcher.Design
{
    public class DesignDownloadController : IDownloadController
    {
        public void DownloadClient(Action<string, Exception> callback)
        {
            
        }

        public void DownloadClientContent(List<string> contentList, Action<string, Exception> callback, bool useCompression = true)
        {
            
        }
    }
}
