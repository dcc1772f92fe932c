/*
 * Output of SearchFileController.ReadFileData. FileInfoUniqueId is the UniqueId of the request
 * message, FileInfo is the value from the parameter, and the response is whatever the file service
 * returned for that request.
 */
using System;
using Pharmacy.Presentation.Helpers;
using Pharmacy.DataContract.File;

namespace Pharmacy.Presentation.Module.Scan.Controllers.Params
{
    public class ReadFileDataResult
    {
        #region File Info Unique Id

        /// <summary>File Info Unique Id.</summary> 
        public Guid FileInfoUniqueId { get; set; }

        #endregion

        #region File Info

        /// <summary>File Info.</summary> 
        public FileInfo FileInfo { get; set; }

        #endregion

        #region Read File Data Message Contract Response

        /// <summary>Read File Data Message Contract Response.</summary> 
        public ReadFileDataMessageContractResponse ReadFileDataMessageContractResponse { get; set; }

        #endregion
    }
}
