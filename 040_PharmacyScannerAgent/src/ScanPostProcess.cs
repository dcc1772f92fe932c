/*
 * Post-upload hook that the scan loop passes to the image processor. Thumbnail and image
 * notifications do nothing; once an upload completes, the scanned source file is deleted.
 */
using System;
using System.IO;
using Unity;

using Infrastructure.Common;
using Infrastructure.Common.Log;
using Infrastructure.DataContract.Data;
using Infrastructure.DataContract.Message;
using Infrastructure.Image;
using Infrastructure.Interface;

namespace Pharmacy.ScannerAgent
{
    public class ScanPostProcess : IImageFilePostProcess
    {
        public void ThumbnailUploaded(string filepath, Guid thumbnailId)
        {
        }

        public void ImageUploaded(string filepath, Guid imageId)
        {
        }

        public void UploadCompleted(string filepath)
        {
            // A read-only attribute is cleared first because File.Delete cannot remove read-only
            // files; errors here are swallowed so deletion is still attempted.
            try
            {
                if (File.GetAttributes(filepath).HasFlag(FileAttributes.ReadOnly))
                {
                    File.SetAttributes(filepath, FileAttributes.Normal);
                }
            }
            catch { }

            // Exceptions from the delete itself reach the caller.
            File.Delete(filepath);
        }
    }
}
