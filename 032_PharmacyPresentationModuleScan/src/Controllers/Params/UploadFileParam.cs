/*
 * One file to upload. FileInfoDataContract.Type selects image or document transfer info, and
 * FileData is both checksummed and sent.
 */
using Pharmacy.DataContract.File;
using System.IO;

namespace Pharmacy.Presentation.Module.Scan.Controllers.Params
{
    public class UploadFileParam
    {
        /// <summary>File Info Data Contract.</summary> 
        public FileInfoDataContract FileInfoDataContract { get; set; }

        /// <summary>File Data.</summary> 
        public Stream FileData { get; set; }
    }
}
