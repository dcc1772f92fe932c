/*
 * Input to SearchFileController.ReadFileData. The message contract goes to the service, while
 * FileInfo is passed through unchanged into the result.
 */
using Pharmacy.DataContract.File;
using Pharmacy.Presentation.Helpers;

namespace Pharmacy.Presentation.Module.Scan.Controllers.Params
{
    public class ReadFileDataParam
    {
        #region Read File Data Message Contract

        /// <summary>Read File Data Message Contract.</summary> 
        public ReadFileDataMessageContract ReadFileDataMessageContract { get; set; }

        #endregion

        #region File Info

        /// <summary>File Info.</summary> 
        public FileInfo FileInfo { get; set; }

        #endregion
    }
}
