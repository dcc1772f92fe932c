using Pharmacy.DataContract.File;

namespace Infrastructure.Image
{
	/// <summary>
	/// FileUpload for uploading image to server.
	/// </summary>
    public interface IFileUpload
    {        
        /// <summary>
        /// Used for both images and documents; returns the service response.
        /// </summary>
        FileUploadMessageContractResponse UploadImage(IPartialFileInfo partialFileInfo, byte[] imgBytes);
    }
}
