/*
 * Carries the file to delete. Only its UniqueId is sent, and the whole contract is echoed in
 * DeleteFileResult.
 */
using Pharmacy.DataContract.File;

namespace Pharmacy.Presentation.Module.Scan.Controllers.Params
{
    public class DeleteFileParam
    {
        #region File Info Data Contract

        /// <summary>File Info Data Contract.</summary> 
        public FileInfoDataContract FileInfoDataContract { get; set; }

        #endregion File Info Data Contract
    }
}
