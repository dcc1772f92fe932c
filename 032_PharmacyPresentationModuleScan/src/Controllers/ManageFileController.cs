/*
 * Sends file changes to a file service client: image and thumbnail updates, file uploads, file
 * deletion and removal of a file association. Each public method hands its parameter, a worker
 * method and the caller's callback to one of the QueueableController instances. These live in a
 * static list shared by every controller instance, so the service calls are made from those
 * queues. The client comes from a factory, is created on first use, and is then reused by that
 * controller instance.
 */
using Infrastructure.DataContract.Message;
using Infrastructure.Proxy;
using Pharmacy.Presentation.Controller;
using Pharmacy.Presentation.Module.Scan.Controllers.Params;
using System;
using system = System;
using System.Collections.Generic;
using Infrastructure.Common;
using Pharmacy.DataContract.File;
using Pharmacy.DataContract.File.Enum;

namespace Pharmacy.Presentation.Module.Scan.Controllers
{
    public interface IManageFileController
    {
        void UpdateImageData(UpdateFileDataParam updateFileDataDataParam,
                             Action<UpdateFileDataResult> callback);

        void DeleteFileAssociation(DeleteFileAssociationParam deleteFileAssociationParam,
                                   Action<DeleteFileAssociationResult> callback);

        void UploadFiles(UploadFileParam[] uploadFileParams, Action<UploadFileResult[]> callback);

        void DeleteImage(DeleteFileParam deleteFileParam, Action<DeleteFileResult> callback);
    }


    public class ManageFileController : IManageFileController
    {
        /// <summary>
        /// Index matters: 0 serves UpdateImageData, 1 UploadFiles and 2 DeleteImage. Index 3 is
        /// appended on the first DeleteFileAssociation call. Because the list is static, all
        /// ManageFileController instances share these queues.
        /// </summary>
        private static readonly List<QueueableController> QueueableControllers =
            QueueableController.InitList(
                                         "ManageFileController.UpdateImageData",
                                         "ManageFileController.UploadFile",
                                         "ManageFileController.DeleteImage");

        /// <summary>
        /// Lazy defers the factory call until FileService is first read, so constructing the
        /// controller creates no client. The created client is kept for the lifetime of the
        /// instance.
        /// </summary>
        private readonly system.Lazy<IFileServiceSimpleClient> _fileService;

        public ManageFileController(system.Func<IFileServiceSimpleClient> fileService)
        {
            _fileService = new system.Lazy<IFileServiceSimpleClient>(fileService);
        }

        protected IFileServiceSimpleClient FileService
        {
            get { return _fileService.Value; }
        }

        public void UpdateImageData(UpdateFileDataParam updateFileDataDataParam,
                                    Action<UpdateFileDataResult> callback)
        {
            QueueableControllers[0].Enqueue<UpdateFileDataParam, UpdateFileDataResult>
                                                                                       (updateFileDataDataParam,
                                                                                        UpdateImageData, callback);
        }

        /// <summary>
        /// Sends the thumbnail first, then the full file, both under the same FileGuid. If the
        /// thumbnail update reports failure, the method returns null and the full file is never
        /// sent, so callers must handle a null result. When the thumbnail succeeds, the outcome of
        /// the full file update is found only in SaveFileDataMessageContractResponse; its Success
        /// is not checked here.
        /// </summary>
        private UpdateFileDataResult UpdateImageData(UpdateFileDataParam updateFileDataDataParam)
        {
            var thumbnailChecksum = Utility.GetChecksum(updateFileDataDataParam.ThumbnailData);
            var thumbnailMessage = new FileUpdateMessageContract
                                   {
                                       FileData = updateFileDataDataParam.ThumbnailData,
                                       FileModificationInfoDataContract =
                                           new FileModificationInfoDataContract
                                           {
                                               Checksum = thumbnailChecksum,
                                               FileGuid = updateFileDataDataParam.FileGuid,
                                               IsThumbnail = true
                                           }
                                   };
            var resultMessage = FileService.UpdateFile(thumbnailMessage);

            if (resultMessage.Success)
            {
                var fileChecksum = Utility.GetChecksum(updateFileDataDataParam.FileData);
                var fileMessage = new FileUpdateMessageContract
                                  {
                                      FileData = updateFileDataDataParam.FileData,
                                      FileModificationInfoDataContract =
                                          new FileModificationInfoDataContract
                                          {
                                              Checksum = fileChecksum,
                                              FileGuid = updateFileDataDataParam.FileGuid,
                                              IsThumbnail = false
                                          }
                                  };
                // The result returns the caller's own stream objects and guid alongside the
                // service response.
                var result = new UpdateFileDataResult
                             {
                                 SaveFileDataMessageContractResponse = FileService.UpdateFile(fileMessage),
                                 FileGuid = updateFileDataDataParam.FileGuid,
                                 FileData = updateFileDataDataParam.FileData,
                                 ThumbnailData = updateFileDataDataParam.ThumbnailData
                             };
                return result;
            }

            return null;
        }

        /// <summary>
        /// The work is done by DeleteFile on queue 2, which deletes whatever file the info points
        /// to, whether or not it is an image.
        /// </summary>
        public void DeleteImage(DeleteFileParam deleteFileParam, Action<DeleteFileResult> callback)
        {
            QueueableControllers[2].Enqueue<DeleteFileParam, DeleteFileResult>
                                                                               (deleteFileParam,
                                                                                DeleteFile, callback);
        }

        /// <summary>
        /// Only the UniqueId of the file info is sent. The whole contract comes back as
        /// DeletedFileInfoDataContract so the result identifies its file.
        /// </summary>
        private DeleteFileResult DeleteFile(DeleteFileParam deleteFileParam)
        {
            var deleteFileMessageContractResponse = FileService.DeleteFile
                                                                           (new DeleteFileMessageContract
                                                                            {
                                                                                UniqueId =
                                                                                    deleteFileParam.
                                                                                    FileInfoDataContract
                                                                                                   .UniqueId
                                                                            });
            return new DeleteFileResult
                   {
                       Success = deleteFileMessageContractResponse.Success,
                       DeletedFileInfoDataContract =
                           deleteFileParam.FileInfoDataContract
                   };
        }

        /// <summary>
        /// The whole array is queued as one item on queue 1 and processed in a single worker call.
        /// </summary>
        public void UploadFiles(UploadFileParam[] uploadFileParams, Action<UploadFileResult[]> callback)
        {
            QueueableControllers[1].Enqueue<UploadFileParam[], UploadFileResult[]>(uploadFileParams, UploadFiles,
                                                                                   callback);
        }

        /// <summary>
        /// Uploads the files one after another and builds one result per parameter, in the same
        /// order; an empty array yields an empty result. Every upload asks for a thumbnail, because
        /// createThumbnail is true for images and documents alike.
        /// </summary>
        private UploadFileResult[] UploadFiles(UploadFileParam[] uploadFileParams)
        {
            var answer = new List<UploadFileResult>();
            foreach (var uploadFileParam in uploadFileParams)
            {
                var checksum = Utility.GetChecksum(uploadFileParam.FileData);
                // FileType.Image selects the image transfer info, with QR scan on and no
                // extension. Every other type is sent as a document.
                var uploadFileMessageContract = new FileUploadMessageContract
                                                {
                                                    FileTransfertInfoDataContract = uploadFileParam
                                                                                    .FileInfoDataContract.Type == 
                                                                                    Pharmacy.DataContract.File.Enum.FileType.Image
                                                                                        ? GetImageFileTransfertInfoDataContract(
                                                                                             uploadFileParam
                                                                                                 .FileInfoDataContract,
                                                                                             checksum, true)
                                                                                        : GetDocumentFileTransfertInfoDataContract(
                                                                                             uploadFileParam
                                                                                                 .FileInfoDataContract,
                                                                                             checksum, true),
                                                    FileData = uploadFileParam.FileData
                                                };
                var uploadFileMessageContractResponse = FileService.Upload(uploadFileMessageContract);
                // Success means a response came back carrying a ThumbnailGuid. For example, a
                // response whose ThumbnailGuid is null counts as a failed upload, whatever else
                // the response holds.
                answer.Add(new UploadFileResult
                           {
                               Success =
                                   uploadFileMessageContractResponse != null &&
                                   uploadFileMessageContractResponse
                                       .ThumbnailGuid.HasValue,
                               FileName = uploadFileParam.FileInfoDataContract?.Name
                           });
            }

            return answer.ToArray();
        }

        /// <summary>
        /// Document variant: Type is always Document, QR scan is off, and Extension comes from the
        /// name. For example, "scan.pdf" gives ".pdf", and a name without a dot gives an empty
        /// string.
        /// </summary>
        private FileTransfertInfoDataContract GetDocumentFileTransfertInfoDataContract(
            FileInfoDataContract partialFileInfo, string checksum, bool createThumbnail)
        {
            return new FileTransfertInfoDataContract
                   {
                       Name = partialFileInfo.Name,
                       Type = FileType.Document,
                       CreateThumbnail = createThumbnail,
                       CreationDate = partialFileInfo.CreationDate,
                       Checksum = checksum,
                       ScanQrCode = false,
                       Extension = system.IO.Path.GetExtension(partialFileInfo.Name)
                   };
        }

        /// <summary>
        /// Image variant: the same fields as the document one, except that Type is Image,
        /// ScanQrCode is true and no Extension is set.
        /// </summary>
        public FileTransfertInfoDataContract GetImageFileTransfertInfoDataContract(FileInfoDataContract partialFileInfo, string checksum, bool createThumbnail)
        {
            return new FileTransfertInfoDataContract
                   {
                       Name = partialFileInfo.Name,
                       Type = FileType.Image,
                       CreateThumbnail = createThumbnail,
                       CreationDate = partialFileInfo.CreationDate,
                       Checksum = checksum,
                       ScanQrCode = true
                   };
        }

        public void DeleteFileAssociation(DeleteFileAssociationParam deleteFileAssociationParam,
                                          Action<DeleteFileAssociationResult> callback)
        {
            // The fourth queue is not in the initial list, so it is added on first use. Later
            // calls see a Count of 4 and reuse it.
            if (QueueableControllers.Count < 4)
                QueueableControllers.Add(new QueueableController("ManageFileController.DeleteFileAssociation"));

            QueueableControllers[3].Enqueue<DeleteFileAssociationParam, DeleteFileAssociationResult>(
                                                                                                     deleteFileAssociationParam,
                                                                                                     DeleteFileAssociation
                                                                                                         , callback);
        }

        /// <summary>
        /// Public, so it can also be called directly and synchronously, outside queue 3. The result
        /// copies only identifiers from the parameter (UniqueId becomes ImageUniqueId) and carries
        /// no outcome of the service call.
        /// </summary>
        public DeleteFileAssociationResult DeleteFileAssociation(DeleteFileAssociationParam deleteFileAssociationParam)
        {
            FileService.DeleteFileAssociation(deleteFileAssociationParam.FileAssociationDataContract);
            return new DeleteFileAssociationResult
                   {
                       ImageUniqueId = deleteFileAssociationParam.UniqueId,
                       PatientId = deleteFileAssociationParam.PatientId,
                       PrescriptionId = deleteFileAssociationParam.PrescriptionId,
                       PrescriptionServiceId = deleteFileAssociationParam.PrescriptionServiceId,
                       ProfessionalServiceUniqueId = deleteFileAssociationParam.ProfessionalServiceUniqueId
                   };
        }
    }
}
