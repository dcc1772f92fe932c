/*
 * Implements the file service contract on top of a credential-carrying channel. Every operation
 * hands the matching Channel method and its request to the base class Execute and returns whatever
 * Execute returns. The constructor only forwards the service call manager factory and the
 * credential provider to the base. EndPointAddress reads and writes the address of the base class
 * endpoint.
 */
using System;
using Infrastructure.Common.Interfaces;
using Infrastructure.Common.Service;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Message;
using Pharmacy.DataContract.File;
using Infrastructure.Interface;
using Pharmacy.DataContract.TorsaTro;

namespace Infrastructure.Proxy
{
    internal class FileServiceClient : CredentialChannel<IFileServiceClientChannel>, IEndPointAddress, IFileService, IRequestResponseService
    {
        public FileServiceClient(Func<IServiceCallManager> serviceCallManagerFactory, IServiceCredentialProvider serviceCredential)
            : base(serviceCallManagerFactory, serviceCredential)
        {
        }

        /// <summary>
        /// Exposes Endpoint.Address through IEndPointAddress, so code holding only that interface
        /// can read or change the address without knowing about the channel base class.
        /// </summary>
        public System.ServiceModel.EndpointAddress EndPointAddress { get { return Endpoint.Address; } set { Endpoint.Address = value; } }

        public DeleteFileMessageContractResponse DeleteFile(DeleteFileMessageContract request)
        {
            // Message-contract operations spell out the request and response types for Execute.
            // DeleteFileAssociation and TorsaTroGetDocumentFile leave those types to inference
            // from the Request<T> and Response<T> channel methods.
            return Execute<DeleteFileMessageContract, DeleteFileMessageContractResponse>(Channel.DeleteFile, request);
        }

        public Response<EmptyDataContract> DeleteFileAssociation(Request<FileAssociationDataContract> request)
        {
            return Execute(Channel.DeleteFileAssociation, request);
        }

        public Response<TorsaTroGetDocumentFileResponseDataContract> TorsaTroGetDocumentFile(Request<TorsaTroGetDocumentFileRequestDataContract> request)
        {
            return Execute(Channel.TorsaTroGetDocumentFile, request);
        }

        public ReadFileDataMessageContractResponse ReadFileData(ReadFileDataMessageContract request)
        {
            return Execute<ReadFileDataMessageContract, ReadFileDataMessageContractResponse>(Channel.ReadFileData, request);
        }

        public Response<FileSearchDataContractResponse> Search(Request<FileSearchParametersDataContract> request)
        {
            return Execute<Request<FileSearchParametersDataContract>, Response<FileSearchDataContractResponse>>(Channel.Search, request);
        }

        public FileUpdateMessageContractResponse UpdateFile(FileUpdateMessageContract request)
        {
            return Execute<FileUpdateMessageContract, FileUpdateMessageContractResponse>(Channel.UpdateFile, request);
        }

        /// <summary>
        /// EditorBrowsableState.Advanced lets editors hide Upload from completion lists unless
        /// advanced members are shown; the method is still callable as normal.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public FileUploadMessageContractResponse Upload(FileUploadMessageContract request)
        {
            return Execute<FileUploadMessageContract, FileUploadMessageContractResponse>(Channel.Upload, request);
        }
    }
}
