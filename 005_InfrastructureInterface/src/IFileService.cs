using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Message;
using Pharmacy.DataContract.File;
using Pharmacy.DataContract.TorsaTro;
using System.ServiceModel;

namespace Infrastructure.Interface
{
	/// <summary>
	/// Defines the service interface for file methods
	/// </summary>
	[ServiceContract]
	[Binding(BindingAttribute.BindingType.CyvivexServiceBindingStreaming)]
	public interface IFileService : IRequestResponseService
	{
		/// <summary>
		/// Uploads a new file and initialises any required data store entries.
		/// </summary>
		/// <param name="request">Request message with the fileUpload data contract</param>
		/// <returns>File Upload response</returns>
		[OperationContract]
		FileUploadMessageContractResponse Upload(FileUploadMessageContract request);

		/// <summary>
		/// Updates an existing file with new attributes
		/// </summary>
		/// <param name="request">Request message with the fileUpdate data contTract</param>
		/// <returns>Contract with the Uploaded file details</returns>
		[OperationContract]
		FileUpdateMessageContractResponse UpdateFile(FileUpdateMessageContract request);

		/// <summary>
		/// Retrieves list of all files the requested system has access to.
		/// </summary>
		/// <param name="request">Message with the request parameters</param>
		/// <returns>Contract with the list if files found and number of total files available</returns>
		[OperationContract]
		Response<FileSearchDataContractResponse> Search(Request<FileSearchParametersDataContract> request);

		/// <summary>
		/// Retrieves the bytes of the requested file
		/// </summary>
		/// <param name="request">Message with the file fileId to retrieve</param>
		/// <returns>Contract with the retrieved file's byte data</returns>
		[OperationContract]
		ReadFileDataMessageContractResponse ReadFileData(ReadFileDataMessageContract request);

		/// <summary>
		/// Deletes the requested file.
		/// </summary>
		/// <param name="request">fileId of the file to delete</param>
		/// <returns>Contract with the deleted file info</returns>
		[OperationContract]
		DeleteFileMessageContractResponse DeleteFile(DeleteFileMessageContract request);

		/// <summary>
		/// Deletes file association
		/// </summary>
		/// <param name="request">FileId of the file to delete, fileId or SystemId required</param>
		/// <returns>An empty data contract</returns>
		[OperationContract]
		Response<EmptyDataContract> DeleteFileAssociation(Request<FileAssociationDataContract> request);

		/// <summary>
		/// Gets TorsaTro document file
		/// </summary>
		/// <param name="request">Document link details</param>
		/// <returns>File content</returns>
		[OperationContract]
		Response<TorsaTroGetDocumentFileResponseDataContract> TorsaTroGetDocumentFile(Request<TorsaTroGetDocumentFileRequestDataContract> request);
	}
}
