/*
 * Reads file data and searches files through a file service client. ReadFileData calls the service
 * directly on the caller's thread. Search hands its work and the caller's callback to a single
 * static QueueableController. The client factory is invoked on every call, and no client is
 * cached.
 */
using Pharmacy.Presentation.Controller;
using Pharmacy.Presentation.Module.Scan.Controllers.Params;
using System;
using System.Collections.Generic;
using Infrastructure.DataContract.Message;
using Infrastructure.Proxy;
using Pharmacy.DataContract.File;

namespace Pharmacy.Presentation.Module.Scan.Controllers
{
    public interface ISearchFileController
    {
        ReadFileDataResult ReadFileData(
            ReadFileDataParam readFileDataParam);

        void Search(FileSearchParametersDataContract fileSearchParametersDataContract,
                    Action<FileSearchDataContractResponse> callback);
    }

    internal class SearchFileController : ISearchFileController
    {
        /// <summary>
        /// Static, so every SearchFileController instance shares this one search queue.
        /// </summary>
        private static readonly List<QueueableController> QueueableControllers =
            QueueableController.InitList(
                                         "SearchFileController.Search");

        /// <summary>
        /// Kept as a factory, unlike ManageFileController's Lazy, so each call uses whatever client
        /// the factory returns.
        /// </summary>
        protected readonly Func<IFileServiceSimpleClient> FileService;

        public SearchFileController(Func<IFileServiceSimpleClient> fileService)
        {
            FileService = fileService;
        }

        /// <summary>
        /// Synchronous and not queued. FileInfoUniqueId is taken from the request's UniqueId, and
        /// FileInfo is passed through unchanged beside the service response.
        /// </summary>
        public ReadFileDataResult ReadFileData(
            ReadFileDataParam readFileDataParam)
        {
            return new ReadFileDataResult
                   {
                       FileInfoUniqueId = readFileDataParam.ReadFileDataMessageContract.UniqueId,
                       FileInfo = readFileDataParam.FileInfo,
                       ReadFileDataMessageContractResponse =
                           FileService.Invoke().ReadFileData(readFileDataParam.ReadFileDataMessageContract)
                   };
        }

        #region Searching

        public void Search(FileSearchParametersDataContract fileSearchParametersDataContract,
                           Action<FileSearchDataContractResponse> callback)
        {
            QueueableControllers[0].Enqueue<FileSearchParametersDataContract, FileSearchDataContractResponse>
                                                                                                              (fileSearchParametersDataContract,
                                                                                                               Search,
                                                                                                               callback);
        }

        /// <summary>
        /// Worker run by the queue. The parameters are wrapped in a Request and cast back to
        /// FileSearchParametersDataContract before the service Search call, and the service's
        /// response is returned as is.
        /// </summary>
        private FileSearchDataContractResponse Search(
            FileSearchParametersDataContract fileSearchParametersDataContract)
        {
            return
                FileService.Invoke()
                           .Search((FileSearchParametersDataContract)
                                   new Request<FileSearchParametersDataContract>
                                   {
                                       DataContract = fileSearchParametersDataContract
                                   });
        }

        #endregion
    }
}
