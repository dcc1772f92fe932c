/*
 * Input to ManageFileController.UpdateImageData. Both streams are sent under the same FileGuid:
 * ThumbnailData first, and FileData only if the thumbnail update succeeds.
 */
using System;
using System.IO;

namespace Pharmacy.Presentation.Module.Scan.Controllers.Params
{
    public class UpdateFileDataParam
    {
        #region FileGuid

        /// <summary>FileGuid</summary> 
        public Guid? FileGuid { get; set; }

        #endregion FileGuid

        #region FileData

        /// <summary>FileData</summary> 
        public Stream FileData { get; set; }

        #endregion FileData

        #region ThumbnailData

        /// <summary>ThumbnailData</summary> 
        public Stream ThumbnailData { get; set; }

        #endregion ThumbnailData
    }
}
