/*
 * Contract for a batch of uploads that can be closed to await completion or reverted, with events
 * for each outcome.
 */
using System;
using System.Drawing.Imaging;

namespace Infrastructure.Image
{
    public interface IUploadTransaction
    {
        void ProcessFile(string path, ImageFormat format);
        void ProcessFile(string path);

        void Close();
        void Revert();

        event Action<Upload> Uploaded;
        event Action Completed;
        event Action<Upload> Removed;
        event Action<string> Cancelled;
        event Action Reverted;
    }     
}
