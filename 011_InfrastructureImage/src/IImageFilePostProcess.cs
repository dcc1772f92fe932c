/*
 * Callbacks an upload reports through: thumbnail id, image id, then completion for each file path.
 */
using System;

namespace Infrastructure.Image
{
    public interface IImageFilePostProcess
    {
        void ThumbnailUploaded(string filepath, Guid thumbnailId);
        void ImageUploaded(String filepath, Guid imageId);
        void UploadCompleted(String filepath);
    }
}
