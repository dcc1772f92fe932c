/*
 * Outcome of a delete. Success copies the service response's flag, and DeletedFileInfoDataContract
 * is the same contract that was passed in DeleteFileParam.
 */
using Pharmacy.DataContract.File;

namespace Pharmacy.Presentation.Module.Scan.Controllers.Params
{
    public class DeleteFileResult
    {
        #region Success

        /// <summary>Success.</summary> 
        public bool Success { get; set; }

        #endregion Success

        #region Deleted File Info Data Contract

        /// <summary>Deleted File Info Data Contract.</summary> 
        public FileInfoDataContract DeletedFileInfoDataContract { get; set; }

        #endregion Deleted File Info Data Contract
    }
}
