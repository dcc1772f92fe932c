/*
 * Builds upload requests for images and documents and sends them to the file service.
 * GetImageForUpload wraps the bytes in a stream, takes a checksum of them and attaches transfer
 * info. That info asks the service for a thumbnail and a QR code scan. Image names are stored
 * without their extension, while documents keep the full name. The request-building helpers are
 * static and need no service client.
 */
using System;
using System.Drawing;
using System.IO;
using System.Text.RegularExpressions;
using Infrastructure.Common;
using Infrastructure.Proxy;
using Pharmacy.DataContract.File;
using Pharmacy.DataContract.File.Enum;

namespace Infrastructure.Image
{
    public class FileUpload : IFileUpload
    {
        private readonly Lazy<IFileServiceSimpleClient> _fileService;

        public FileUpload(Func<IFileServiceSimpleClient> fileServiceFactory)
        {
            _fileService = new Lazy<IFileServiceSimpleClient>(fileServiceFactory);
        }

        protected IFileServiceSimpleClient FileService
        {
            get { return _fileService.Value; }
        }

        public FileUploadMessageContractResponse UploadImage(IPartialFileInfo partialFileInfo, byte[] imgBytes)
        {
            return FileService.Upload(FileUpload.GetImageForUpload(partialFileInfo, imgBytes));
        }

        public static FileUploadMessageContract GetImageForUpload(IPartialFileInfo partialFileInfo, byte[] imgBytes)
        {
            var dataContract = new FileUploadMessageContract();
            var stream = new MemoryStream(imgBytes);

            var checksum = Utility.GetChecksum(stream);
            dataContract.FileTransfertInfoDataContract = FileUpload.GetImageFileTransfertInfoDataContract(partialFileInfo, checksum);

            dataContract.FileData = stream;
            return dataContract;
        }

        public static FileTransfertInfoDataContract GetImageFileTransfertInfoDataContract(IPartialFileInfo partialFileInfo, string checksum)
        {
            var fileType = FileUpload.GetFileType(partialFileInfo);
            // Example: Name "scan.jpg" with Extension ".jpg" is sent as "scan", while a document
            // "report.pdf" is sent as "report.pdf".
            var name = fileType == FileType.Image ? FileUpload.RemoveExtension(partialFileInfo.Name, partialFileInfo.Extension) : partialFileInfo.Name;

            return new FileTransfertInfoDataContract
            {
                Name = name,
                Extension = partialFileInfo.Extension,
                Type = fileType,
                CreateThumbnail = true,
                CreationDate = partialFileInfo.CreationTime,
                Checksum = checksum,
                ScanQrCode = true
            };
        }

        private static FileType GetFileType(IPartialFileInfo partialFileInfo)
        {
            // Image versus document is decided by extension alone; anything that is not a
            // supported image extension is sent as a document.
            if (ImageFileProcessor.IsImageFile(partialFileInfo) == true)
                return FileType.Image;

            return FileType.Document;
        }

        public static string RemoveExtension(string name, string extension)
        {
            // A null name or extension gives an empty name; the extension is stripped only at the
            // end of the name, and the match is case-sensitive.
            if (name == null || extension == null)
                return string.Empty;

            return Regex.Replace(name, extension + "$", string.Empty);
        }
    }
}
