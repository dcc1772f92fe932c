/*
 * Fetches a stored file by id from the file service and checks its status. When the status is
 * Exists, it writes the data to a new temp file and passes that file's path to the success
 * callback. Any other status returns without calling the callback. The client comes from the
 * factory on first use.
 */
using Infrastructure.Proxy;
using Pharmacy.DataContract.File;
using Pharmacy.DataContract.File.Enum;
using System;
using System.IO;

namespace Infrastructure.Image
{
    public class FileDownloadTemp : IFileDownloadTemp
    {        
        private readonly Lazy<IFileServiceSimpleClient> _fileService;
        protected IFileServiceSimpleClient FileService { get { return _fileService.Value; } }

        public FileDownloadTemp(Func<IFileServiceSimpleClient> fileServiceFactory)
        {
            _fileService = new Lazy<IFileServiceSimpleClient>(fileServiceFactory);
        }

        public void GetFileById(Guid uniqueId, Action<String> success, String extension = null)
        {
            var response = FileService.ReadFileData(new ReadFileDataMessageContract {UniqueId = uniqueId});
            FileStatus status = response.FileTransfertInfoDataContract.Status;
            if (status != FileStatus.Exists)
                return;

            success(CaptureStreamToTempFile(response.FileData, extension));
        }

        protected virtual String CaptureStreamToTempFile(Stream fileData, String extension)
        {
            return TempFile.WithTempFile(fileData.CopyTo, extension);
        }
    }
}
