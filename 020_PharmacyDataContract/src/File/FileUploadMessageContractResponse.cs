/*
 * Upload reply carrying the guids of the stored image and its thumbnail; either may be null.
 */
using System;
using System.ServiceModel;

namespace Pharmacy.DataContract.File
{
    [MessageContract]
    public class FileUploadMessageContractResponse
    {
        [MessageBodyMember]
        public Guid? ThumbnailGuid { get; set; }

        [MessageBodyMember]
        public Guid? ImageGuid { get; set; }
    }
}
