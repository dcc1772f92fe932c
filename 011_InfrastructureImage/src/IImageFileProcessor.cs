/*
 * Contract for queueing file uploads with progress callbacks, cancelling queued paths, deleting
 * stored files by id and reporting when the queue goes idle.
 */
using System;
using System.Drawing.Imaging;

namespace Infrastructure.Image
{
    public interface IImageFileProcessor
    {
        void ProcessFile(string filepath, IImageFilePostProcess postProcess, Action<String> callback, Action<String, Exception> exceptionCallback);
        void ProcessFile(string filepath, IImageFilePostProcess postProcess, ImageFormat format, Action<String> callback, Action<String, Exception> exceptionCallback);
        bool RemoveFile(Guid uniqueId);
        void Cancel(string filepath);
        bool IsIdle { get; }
        event Action Idle;
    }
}
