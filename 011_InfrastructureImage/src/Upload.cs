/*
 * Record of one uploaded file: its local path and the ids returned for it.
 */
using System;

namespace Infrastructure.Image
{
    public class Upload
    {
        /// Original file name
        public String Path { get; set; }
        public Guid? ThumbnailId { get; set; }
        public Guid? ImageId { get; set; }
    }
}
