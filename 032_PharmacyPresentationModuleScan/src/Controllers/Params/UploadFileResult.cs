/*
 * One entry per uploaded file, in input order. Success means a thumbnail GUID came back.
 */
namespace Pharmacy.Presentation.Module.Scan.Controllers.Params
{
    public class UploadFileResult
    {
        #region Success

        /// <summary>Success</summary> 
        public bool Success { get; set; }

        #endregion Success

        public string FileName { get; set; }
    }
}
