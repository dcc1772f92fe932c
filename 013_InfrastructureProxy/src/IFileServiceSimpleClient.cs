using Pharmacy.DataContract.File;
using Pharmacy.DataContract.TorsaTro;

namespace Infrastructure.Proxy
{
    /// <summary>
    /// Client for the service
    /// </summary>
    /// <remarks>
    /// CodeSmart template version 1.0.5
    /// </remarks>
    public interface IFileServiceSimpleClient
    {
        /// <summary>
        /// Deletes the file.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns></returns>
        DeleteFileMessageContractResponse DeleteFile(DeleteFileMessageContract request);

        /// <summary>
        /// A method to dentoy the association of a file from a specific object
        /// </summary>
        /// <param name="request">Datacontract defining the parameters</param>
        void DeleteFileAssociation(FileAssociationDataContract request);

        /// <summary>
        /// Gets the file associated with a document unique Id from TorsaTro
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>TorsaTroGetDocumentFileResponseDataContract</returns>
        TorsaTroGetDocumentFileResponseDataContract TorsaTroGetDocumentFile(TorsaTroGetDocumentFileRequestDataContract request);

        /// <summary>
        /// Reads the file data.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>Returns ReadFileDataMessageContractResponse</returns>
        ReadFileDataMessageContractResponse ReadFileData(ReadFileDataMessageContract request);

        /// <summary>
        /// Gets FileSearchDataContractResponse
        /// </summary>
        /// <param name="request"></param>
        /// <returns> FileSearchDataContractResponse </returns>
        FileSearchDataContractResponse Search(FileSearchParametersDataContract request);

        /// <summary>
        /// Updates the file data.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>Returns FileUpdateMessageContractResponse</returns>
        FileUpdateMessageContractResponse UpdateFile(FileUpdateMessageContract request);

        /// <summary>
        /// Creates new file record.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>Returns FileUploadMessageContractResponse</returns>
        FileUploadMessageContractResponse Upload(FileUploadMessageContract request);
    }
}
