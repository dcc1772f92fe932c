/*
 * Built by ManageFileController.UpdateImageData only after the thumbnail update has succeeded.
 * When the thumbnail fails, the worker returns null instead of an instance.
 */
using System;
using System.IO;
using Pharmacy.DataContract.File;

namespace Pharmacy.Presentation.Module.Scan.Controllers.Params
{
    /// <summary>
    /// SaveFileDataMessageContractResponse holds the response to the full file update; the guid and
    /// streams are the same ones given in the parameter.
    /// </summary>
    public class UpdateFileDataResult
    {
        #region Save File Data Message Contract Response

        /// <summary>Save File Data Message Contract Response</summary> 
        public FileUpdateMessageContractResponse SaveFileDataMessageContractResponse { get; set; }

        #endregion Save File Data Message Contract Response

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
